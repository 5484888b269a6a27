/*
 * GuitarEvent gets TripleEvent's inspector, inherited unchanged.
 */
using UnityEngine;
using UnityEditor;

[CustomEditor(typeof(GuitarEvent))]
public class GuitarEventEditor : TripleEventEditor {

}
