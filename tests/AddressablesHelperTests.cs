/*
 * Each test registers its own assets in the shared static AssetDatabase under a path no other test
 * uses (J1.wav, J3.wav, J4.txt and so on), so no test sees another's assets. Add hands back the
 * GUID that references are built from. LoadText turns callback calls into "completed …" or "failed
 * …" strings, so one equality check proves which callback ran, with what argument, and in what
 * order.
 */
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
        /// <summary>
        /// The GUID is new on every call, so registering a path a second time would give it a
        /// different GUID.
        /// </summary>
        static string Add(UnityEngine.Object asset, string path)
        {
            AssetDatabase.CreateAsset(asset, path);
            return AssetDatabase.AssetPathToGUID(path);
        }

        /// <summary>
        /// The loader takes (path, onCompleted, onFailed), so both text helpers fit as method
        /// groups; a loader that called both callbacks, or neither, would break the expected
        /// one-entry lists.
        /// </summary>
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
            AsyncLoadAudioClip(new AssetReferenceAudioClip(Add(clip, "J1.wav")), loaded.Add);
            // "missing" is no known GUID, so it maps to an empty path and no asset; the helper is
            // still expected to call back, passing null.
            AsyncLoadAudioClip(new AssetReferenceAudioClip("missing"), loaded.Add);
            Assert.Equal(new[] { clip, null }, loaded);
        }

        [Fact]
        public void IsAddressableValid_RefusesOnlyNull()
        {
            Assert.False(IsAddressableValid(null));
            // A reference to an unknown GUID still counts as valid, so the check is about null
            // only, not whether the asset exists.
            Assert.True(IsAddressableValid(new AssetReference("missing")));
        }

        [Fact]
        public void EditModeLoadAudioclip_GivesTheClipOfTheReference_OrNullForNull()
        {
            AudioClip clip = new AudioClip();
            Assert.Same(clip, EditModeLoadAudioclip(new AssetReferenceAudioClip(Add(clip, "J3.wav"))));
            Assert.Null(EditModeLoadAudioclip(null));
        }

        [Fact]
        public void EditModeLoadTextAsset_GivesTheTextAssetAtItsPath()
        {
            TextAsset text = new TextAsset("J4");
            Add(text, "J4.txt");
            Assert.Same(text, EditModeLoadTextAsset("J4.txt"));
        }

        [Fact]
        public void AysncLoadingTextAsset_GivesTheText_OrCallsOnFailedWithThePath()
        {
            Add(new TextAsset("async"), "J5.txt");
            Assert.Equal(new[] { "completed async" }, LoadText(AysncLoadingTextAsset, "J5.txt"));
            // none.txt is never registered, so the failure entry must carry the path exactly as it
            // was requested.
            Assert.Equal(new[] { "failed none.txt" }, LoadText(AysncLoadingTextAsset, "none.txt"));
        }

        [Fact]
        public void SyncLoadingTextAsset_GivesTheText_OrCallsOnFailedWithThePath()
        {
            Add(new TextAsset("sync"), "J6.txt");
            Assert.Equal(new[] { "completed sync" }, LoadText(SyncLoadingTextAsset, "J6.txt"));
            Assert.Equal(new[] { "failed none.txt" }, LoadText(SyncLoadingTextAsset, "none.txt"));
        }

        [Fact]
        public void SyncLoadingGameObject_GivesThePrefab()
        {
            GameObject prefab = new GameObject();
            Assert.Same(prefab, SyncLoadingGameObject(new AssetReferenceGameObject(Add(prefab, "J7.prefab"))));
        }

        [Fact]
        public void AsyncLoadScene_ByReferenceAndByAddress_RunsOnCompletedAndReturnsTheHandle()
        {
            string guid = Add(new SceneAsset(), "J9.unity");
            int completed = 0;
            var byReference = AsyncLoadScene(new AssetReference(guid), LoadSceneMode.Additive, () => completed++);
            var byAddress = AsyncLoadScene("J9.unity", LoadSceneMode.Single, () => completed++);
            // The count reaches 2 without any waiting because each stub handle is already finished
            // when the helper gets it.
            Assert.Equal(2, completed);
            // The scene name comes from the file name, so J9.unity gives J9 whether the key was
            // the GUID reference or the path.
            Assert.Equal("J9", byReference.Result.Scene.name);
            Assert.Equal("J9", byAddress.Result.Scene.name);
        }
    }
}
