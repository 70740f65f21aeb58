/*
 * Registers four assets by path, wraps three of their GUIDs in references, and hands the helpers
 * either a path or a reference, so both kinds of key reach the same stored objects. CreateAsset
 * names each asset after its file, so the printed names read Click, Player and Level. Scene
 * results are read straight from Result because the stub handles are filled in when they are
 * created.
 */
#:project ../src/SelviNia.AddressableUtilities.csproj
// Does the game's part: puts content into the stand-in's AssetDatabase, then calls each helper.
using UnityEditor;
using UnityEngine;
using UnityEngine.AddressableAssets;
using UnityEngine.SceneManagement;
using static SelviNia.AddressableUtilities.AddressablesHelper;

AssetDatabase.CreateAsset(new TextAsset("Hello, world"), "Assets/en.txt");
AssetDatabase.CreateAsset(new AudioClip(), "Assets/Click.wav");
AssetDatabase.CreateAsset(new GameObject(), "Assets/Player.prefab");
AssetDatabase.CreateAsset(new SceneAsset(), "Assets/Level.unity");
// GUIDs exist only once CreateAsset has run, so these lookups must come after it; an unregistered
// path would give an empty GUID and a reference that finds nothing.
var clip = new AssetReferenceAudioClip(AssetDatabase.AssetPathToGUID("Assets/Click.wav"));
var prefab = new AssetReferenceGameObject(AssetDatabase.AssetPathToGUID("Assets/Player.prefab"));
var scene = new AssetReference(AssetDatabase.AssetPathToGUID("Assets/Level.unity"));
Action<string> print = Console.WriteLine, failed = path => print("failed: " + path);

print($"valid: {IsAddressableValid(clip)}, null valid: {IsAddressableValid(null)}");
print($"edit mode: {EditModeLoadAudioclip(clip).name}, {EditModeLoadTextAsset("Assets/en.txt").text}");
AysncLoadingTextAsset("Assets/en.txt", print, failed);
SyncLoadingTextAsset("Assets/en.txt", print, failed);
print("prefab: " + SyncLoadingGameObject(prefab).name);
AsyncLoadAudioClip(clip, loaded => print("clip: " + loaded.name));
print("scene: " + AsyncLoadScene(scene, LoadSceneMode.Additive, null).Result.Scene.name);
print("scene: " + AsyncLoadScene("Assets/Level.unity", LoadSceneMode.Single, null).Result.Scene.name);
// Assets/fr.txt was never created, so this load finds no asset and should end in failed, printing
// "failed: Assets/fr.txt".
AysncLoadingTextAsset("Assets/fr.txt", print, failed);
