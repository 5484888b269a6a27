/*
 * Menu command that creates a SoundPack ScriptableObject, writes it as a new asset in the
 * Resources SoundPack folder and saves assets.
 */
using UnityEditor;
using UnityEngine;

public class Menu {
    [MenuItem("Managers/Create SoundPack")]
    public static void CreateSoundPack() {
        SoundPack sp = ScriptableObject.CreateInstance<SoundPack>();
        var packName = "SoundPack";
        AssetDatabase.CreateAsset(sp, "Assets\\Resources\\" + packName  + "\\Yeni " + packName + ".asset");
        AssetDatabase.SaveAssets();
    }
}
