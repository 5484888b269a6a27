/*
 * Custom inspector for ChatManager that edits ITalks and TargetCharTalks as index-matched pairs of
 * text areas, with a delete button per pair and a button that adds an empty pair.
 */
using UnityEditor;
using UnityEngine;

[CustomEditor(typeof(ChatManager))]
public class ChatManagerEditor : Editor {
	public string Name;
	
	public override void OnInspectorGUI() {
		ChatManager cm = (ChatManager)target;
		
		GUILayout.BeginVertical();
		// The count comes from TargetCharTalks alone, so ITalks must be at least as long.
		for (int i = 0; i < cm.TargetCharTalks.Count; i++) {
			GUILayout.Box( "Konuşma #" + i);
			GUILayout.Label("Kullanıcı Der");
			cm.ITalks[i] = GUILayout.TextArea(cm.ITalks[i]);
			GUILayout.Label("Yapay Zeka Cevaplar");
			cm.TargetCharTalks[i] = GUILayout.TextArea(cm.TargetCharTalks[i]);
			if (GUILayout.Button("Sil")) {
				cm.TargetCharTalks.RemoveAt(i);
				cm.ITalks.RemoveAt(i);
			}
		}

		if (cm.TargetCharTalks.Count > 0) {
			GUILayout.Space(20);
		}
		
		GUILayout.EndVertical();
		EditorGUILayout.BeginHorizontal();
		if (GUILayout.Button("Yeni diyalog")) {	
			cm.ITalks.Add(string.Empty);
			cm.TargetCharTalks.Add(string.Empty);
		}
		EditorGUILayout.EndHorizontal();
		EditorUtility.SetDirty(target);
	}
}
