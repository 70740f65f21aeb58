// Stand-in for the Unity engine, its AssetDatabase and Addressables: only the members used here.
using System.Collections.Generic;
using UnityEditor;
using UnityEngine;
using UnityEngine.ResourceManagement.AsyncOperations;
using UnityEngine.ResourceManagement.ResourceProviders;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public class Object { public string name { get; set; } }
    public class AudioClip : Object { }
    public class GameObject : Object { }
    public class TextAsset : Object
    {
        public TextAsset(string text) { this.text = text; }
        public string text { get; }
    }
    public static class Debug
    {
        public static void LogWarning(object message) => System.Console.WriteLine(message);
    }
}

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }
    public struct Scene { public string name { get; internal set; } }
}

namespace UnityEditor
{
    public class SceneAsset : Object { }
    public static class AssetDatabase
    {
        static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();
        static readonly Dictionary<string, string> guids = new Dictionary<string, string>();
        static readonly Dictionary<string, string> paths = new Dictionary<string, string>();

        public static void CreateAsset(Object asset, string path)
        {
            asset.name = System.IO.Path.GetFileNameWithoutExtension(path);
            assets[path] = asset;
            guids[path] = System.Guid.NewGuid().ToString("N");
            paths[guids[path]] = path;
        }
        public static string AssetPathToGUID(string path) => guids.GetValueOrDefault(path, "");
        public static string GUIDToAssetPath(string guid) => paths.GetValueOrDefault(guid, "");
        public static T LoadAssetAtPath<T>(string path) where T : Object => assets.GetValueOrDefault(path) as T;
    }
}

namespace UnityEngine.AddressableAssets
{
    public class AssetReference
    {
        public AssetReference(string guid) { AssetGUID = guid; }
        public string AssetGUID { get; }
    }
    public class AssetReferenceT<TObject> : AssetReference
    {
        public AssetReferenceT(string guid) : base(guid) { }
    }
    public class AssetReferenceGameObject : AssetReferenceT<GameObject>
    {
        public AssetReferenceGameObject(string guid) : base(guid) { }
    }

    // A key is an asset's path, as default addresses are, or an AssetReference for its GUID.
    public static class Addressables
    {
        public static AsyncOperationHandle<TObject> LoadAssetAsync<TObject>(object key) where TObject : Object
        {
            return new AsyncOperationHandle<TObject> { Result = AssetDatabase.LoadAssetAtPath<TObject>(PathOf(key)) };
        }
        /// <summary>
        /// This stub ignores loadMode, activateOnLoad and priority and only looks the scene up,
        /// whereas Addressables uses loadMode to decide whether the scene replaces the loaded ones
        /// or is added to them.
        /// </summary>
        public static AsyncOperationHandle<SceneInstance> LoadSceneAsync(object key, LoadSceneMode loadMode, bool activateOnLoad, int priority)
        {
            SceneAsset scene = AssetDatabase.LoadAssetAtPath<SceneAsset>(PathOf(key));
            return new AsyncOperationHandle<SceneInstance> { Result = scene == null ? null : new SceneInstance { Scene = new Scene { name = scene.name } } };
        }
        static string PathOf(object key) => key is AssetReference reference ? AssetDatabase.GUIDToAssetPath(reference.AssetGUID) : (string)key;
    }
}

namespace UnityEngine.ResourceManagement.AsyncOperations
{
    public enum AsyncOperationStatus { Succeeded, Failed }
    /// <summary>
    /// The handle is a class in this stub, whereas Addressables declares
    /// AsyncOperationHandle&lt;TObject&gt; as a struct.
    /// </summary>
    public class AsyncOperationHandle<TObject>
    {
        public TObject Result { get; internal init; }
        public AsyncOperationStatus Status => Result == null ? AsyncOperationStatus.Failed : AsyncOperationStatus.Succeeded;
        // Loading has already ended, so a handler runs as soon as it is added.
        public event System.Action<AsyncOperationHandle<TObject>> Completed { add { value(this); } remove { } }
        public TObject WaitForCompletion() => Result;
    }
}

namespace UnityEngine.ResourceManagement.ResourceProviders
{
    public class SceneInstance { public Scene Scene { get; internal set; } }
}
