/*
 * Declares a serializable Addressables reference that holds only AudioClip assets.
 */
using System;
using UnityEngine;
using UnityEngine.AddressableAssets;

[Serializable]
public class AssetReferenceAudioClip : AssetReferenceT<AudioClip>
{
    /// <summary>
    /// The base reference keeps the asset GUID.
    /// </summary>
    public AssetReferenceAudioClip(string guid) : base(guid) { }
}
