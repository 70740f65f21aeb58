using UnityEngine.AddressableAssets;
using UnityEngine.ResourceManagement.AsyncOperations;
using System;
using System.Collections.Generic;
using UnityEngine.SceneManagement;
using UnityEngine;
using static UnityEngine.AddressableAssets.Addressables;
using UnityEngine.ResourceManagement.ResourceProviders;
#if UNITY_EDITOR
using UnityEditor;
#endif

namespace SelviNia.AddressableUtilities
{
    public static class AddressablesHelper
    {
        /// <summary>
        /// Only null is rejected, so any non-null reference counts as valid even if no asset is
        /// assigned to it.
        /// </summary>
        public static bool IsAddressableValid(AssetReference addressable)
        {
            if (addressable == null)
            {
                return false;
            }
            return true;
        }

        public static AudioClip EditModeLoadAudioclip(AssetReference assetRef)
        {
#if UNITY_EDITOR
            if (IsAddressableValid(assetRef))
            {
                return AssetDatabase.LoadAssetAtPath<AudioClip>(AssetDatabase.GUIDToAssetPath(assetRef.AssetGUID));
            }
#endif
            return null;
        }

        public static TextAsset EditModeLoadTextAsset(string path)
        {
#if UNITY_EDITOR
            return AssetDatabase.LoadAssetAtPath<TextAsset>(path);
#else
            return null;
#endif
        }


        public static void AysncLoadingTextAsset(string path, System.Action<string> onCompleted, System.Action<string> onFailed)
        {
            // Completed fires once loading ends, whether it succeeded or failed, and the lambda
            // captures the path so the handler gets it.
            LoadAssetAsync<TextAsset>(path).Completed += (AsyncOperationHandle<TextAsset> asyncOperationHandle) =>
            {
                AsyncOperationHandle_Completed(asyncOperationHandle, path, onCompleted, onFailed);
            };
        }

        static void AsyncOperationHandle_Completed(AsyncOperationHandle<TextAsset> asyncOperationHandle, string path, System.Action<string> onCompleted, System.Action<string> onFailed)
        {
            // The asset text is read only when the status is Succeeded, so onCompleted runs only
            // after a successful load; otherwise a warning is logged and onFailed gets the path.
            if (asyncOperationHandle.Status == AsyncOperationStatus.Succeeded)
            {
                onCompleted?.Invoke(asyncOperationHandle.Result.text);
            }
            else
            {
                Debug.LogWarning("Loading Loca Failed");
                onFailed?.Invoke(path);
            }
        }
        /// <summary>
        /// Use sparingly
        /// </summary>
        public static GameObject SyncLoadingGameObject(AssetReferenceGameObject assetReferenceGameObject)
        {
            // WaitForCompletion blocks the calling thread until the asset is loaded. The handle is
            // not released here, so the asset stays loaded.
            AsyncOperationHandle<GameObject> handle = LoadAssetAsync<GameObject>(assetReferenceGameObject);
            handle.WaitForCompletion();
            return handle.Result;
        }
        public static void SyncLoadingTextAsset(string path, System.Action<string> onCompleted, System.Action<string> onFailed)
        {
            AsyncOperationHandle<TextAsset> handle = LoadAssetAsync<TextAsset>(path);
            handle.WaitForCompletion();
            // This checks Result rather than Status. A null result skips onCompleted, logs a
            // warning and calls onFailed with the path.
            if (handle.Result != null)
            {
                onCompleted?.Invoke(handle.Result.text);
            }
            else
            {
                Debug.LogWarning("Could not load loca trying to load via AssetDatabase");
                onFailed?.Invoke(path);
            }
        }
        
        static List<AudioClip> AsyncLoadAudioClips(List<AssetReference> assetReferences, ref List<AudioClip> audioClips, Action onCompleted)
        {
            for (int i = 0; i < assetReferences.Count; i++)
            {
            }
            return audioClips;
        }
        public static void AsyncLoadAudioClip(AssetReference assetReference, System.Action<AudioClip> onCompleted)
        {
            // onCompleted receives Result whatever the status, so it may be given null when the
            // load fails.
            LoadAssetAsync<AudioClip>(assetReference).Completed += (AsyncOperationHandle<AudioClip> asyncOperationHandle) =>
            {
                onCompleted(asyncOperationHandle.Result);
            };
        }

        public static AsyncOperationHandle<SceneInstance> AsyncLoadScene(AssetReference assetReference, LoadSceneMode sceneMode, System.Action onCompleted)
        {
            // Passing true activates the scene as soon as it loads, and 100 is the loading
            // priority. The handle is returned so the caller can later unload the scene with it.
            AsyncOperationHandle<SceneInstance> sceneLoadHandle = LoadSceneAsync(assetReference, sceneMode, true, 100);
            sceneLoadHandle.Completed += (AsyncOperationHandle<SceneInstance> scene) =>
            {
                onCompleted?.Invoke();
            };
            return sceneLoadHandle;
        }
        public static AsyncOperationHandle<SceneInstance> AsyncLoadScene(string path, LoadSceneMode sceneMode, System.Action onCompleted)
        {
            // This does the same as the AssetReference overload, but looks the scene up by its
            // address string.
            AsyncOperationHandle<SceneInstance> sceneLoadHandle = LoadSceneAsync(path, sceneMode, true, 100);
            sceneLoadHandle.Completed += (AsyncOperationHandle<SceneInstance> scene) =>
            {
                onCompleted?.Invoke();
            };
            return sceneLoadHandle;
        }

    }
}
