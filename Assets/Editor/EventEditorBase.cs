/*
 * Custom inspector for EventBase that draws one control per field, writes each result straight
 * back to the target and then marks it dirty so Unity saves the change. Derived editors such as
 * TripleEventEditor draw their own fields first and then call this method.
 */
using UnityEngine;
using UnityEditor;

[CustomEditor(typeof(EventBase))]
public class EventEditorBase : Editor {
	
    public override void OnInspectorGUI() {
		EventBase base_event = target as EventBase;
		base_event.Target = EditorGUILayout.ObjectField("Hedef : ", base_event.Target, typeof(GameObject), true) as GameObject;
		
		base_event.Title = EditorGUILayout.TextField("Başlık : ", base_event.Title);
		EditorGUILayout.LabelField("Görev Açıklaması");
		base_event.Content = EditorGUILayout.TextArea(base_event.Content);
		base_event.EventTime = EditorGUILayout.IntField("Süre : ", base_event.EventTime);
		base_event.Distance = EditorGUILayout.FloatField("Uzaklık : ", base_event.Distance);
		base_event.WeAffect = EditorGUILayout.Toggle("Bize Etki?", base_event.WeAffect);
		
		// WeAffect decides whether Point or Other is shown; the hidden one keeps its stored value.
		if (base_event.WeAffect) {
			base_event.Point = EditorGUILayout.IntField("Puan : ", base_event.Point);
		} else {
			base_event.Other = EditorGUILayout.ObjectField("Diğer Masa : ", base_event.Other, typeof(Table), true) as Table;
		}
		base_event.StunDuration = EditorGUILayout.FloatField("Stun Süresi : ", base_event.StunDuration);
		base_event.TurnBack = EditorGUILayout.Toggle("Geri Dön?", base_event.TurnBack);
		EditorUtility.SetDirty(target);
	}
}
