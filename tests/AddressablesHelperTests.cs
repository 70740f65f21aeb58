using System;
using System.Collections.Generic;
using UnityEditor;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using Xunit;
using static SelviNia.AddressableUtilities.AddressablesHelper;

namespace Tests
{
    public class AddressablesHelperTests
    {
        static string Add(UnityEngine.Object asset, string path)
        {
            AssetDatabase.CreateAsset(asset, path);
            return AssetDatabase.AssetPathToGUID(path);
        }

        static List<string> LoadText(Action<string, Action<string>, Action<string>> loader, string path)
        {
            List<string> calls = new List<string>();
            loader(path, text => calls.Add("completed " + text), failed => calls.Add("failed " + failed));
            return calls;
        }

        [Fact]
        public void AsyncLoadAudioClip_GivesTheClipOfAnAssetReferenceAudioClip_OrNull()
        {
            AudioClip clip = new AudioClip();
            List<AudioClip> loaded = new List<AudioClip>();
            AsyncLoadAudioClip(new AssetReferenceAudioClip(Add(clip, "Assets/J1.wav")), loaded.Add);
            AsyncLoadAudioClip(new AssetReferenceAudioClip("missing"), loaded.Add);
            Assert.Equal(new[] { clip, null }, loaded);
        }

        [Fact]
        public void IsAddressableValid_RefusesOnlyNull()
        {
            Assert.False(IsAddressableValid(null));
            Assert.True(IsAddressableValid(new AssetReference("missing")));
        }

        [Fact]
        public void EditModeLoadAudioclip_GivesTheClipOfTheReference_OrNullForNull()
        {
            AudioClip clip = new AudioClip();
            Assert.Same(clip, EditModeLoadAudioclip(new AssetReferenceAudioClip(Add(clip, "Assets/J3.wav"))));
            Assert.Null(EditModeLoadAudioclip(null));
        }

        [Fact]
        public void EditModeLoadTextAsset_GivesTheTextAssetAtItsPath()
        {
            TextAsset text = new TextAsset("J4");
            Add(text, "Assets/J4.txt");
            Assert.Same(text, EditModeLoadTextAsset("Assets/J4.txt"));
        }

        [Fact]
        public void AysncLoadingTextAsset_GivesTheText()
        {
            Add(new TextAsset("async"), "Assets/J5.txt");
            Assert.Equal(new[] { "completed async" }, LoadText(AysncLoadingTextAsset, "Assets/J5.txt"));
        }

        [Fact]
        public void SyncLoadingTextAsset_GivesTheText()
        {
            Add(new TextAsset("sync"), "Assets/J6.txt");
            Assert.Equal(new[] { "completed sync" }, LoadText(SyncLoadingTextAsset, "Assets/J6.txt"));
        }

        [Fact]
        public void SyncLoadingGameObject_GivesThePrefab()
        {
            GameObject prefab = new GameObject();
            Assert.Same(prefab, SyncLoadingGameObject(new AssetReferenceGameObject(Add(prefab, "Assets/J7.prefab"))));
        }

        [Fact]
        public void AsyncLoadScene_ByReferenceAndByAddress_RunsOnCompletedAndReturnsTheHandle()
        {
            string guid = Add(new SceneAsset(), "Assets/J9.unity");
            int completed = 0;
            var byReference = AsyncLoadScene(new AssetReference(guid), LoadSceneMode.Additive, () => completed++);
            var byAddress = AsyncLoadScene("Assets/J9.unity", LoadSceneMode.Single, () => completed++);
            Assert.Equal(2, completed);
            Assert.Equal("J9", byReference.Result.Scene.name);
            Assert.Equal("J9", byAddress.Result.Scene.name);
        }
    }
}
