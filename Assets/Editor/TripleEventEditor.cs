/*
 * Inspector for TripleEvent that draws its HideSection and PickupMessage fields, then hands over
 * to EventEditorBase for the shared fields.
 */
using UnityEngine;
using UnityEditor;

[CustomEditor(typeof(TripleEvent))]
public class TripleEventEditor : EventEditorBase {
	
    public override void OnInspectorGUI() {
		TripleEvent base_event = target as TripleEvent;
		base_event.HideSection = EditorGUILayout.ObjectField("Gizlenecek bölge : ", base_event.HideSection, typeof(GameObject), true) as GameObject;
		base_event.PickupMessage = EditorGUILayout.TextField("Obje Al Mesajı : ", base_event.PickupMessage);
		base.OnInspectorGUI();
	}
}
