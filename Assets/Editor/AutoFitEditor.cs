/*
 * Two editor menu commands act on the selected RectTransform: one moves its anchors onto its
 * current corners and clears the offsets, the other just clears the offsets, snapping its edges
 * onto the anchors.
 */
using UnityEngine;
using UnityEditor;

public class AutoFitEditor : MonoBehaviour {
    // ctrl+1
    [MenuItem("NORRAREL/Köşeler Papuca %1")]
    static void KoselerPapuca() {
		
		RectTransform trans = Selection.activeTransform as RectTransform;
		RectTransform trans_parent = trans == null ? null : trans.parent as RectTransform;
		if (trans == null || trans_parent == null) {
			return;
		}
		Vector2 new_anchor_min,new_anchor_max;
		// Offsets are pixels and anchors are fractions of the parent, so anchorMin.x 0.5 with
		// offsetMin.x -20 in a 200-wide parent gives 0.5 - 0.1 = 0.4.
		new_anchor_min = new Vector2(
			trans.anchorMin.x + trans.offsetMin.x / trans_parent.rect.width,
			trans.anchorMin.y + trans.offsetMin.y / trans_parent.rect.height
			);
		new_anchor_max = new Vector2(
			trans.anchorMax.x + trans.offsetMax.x / trans_parent.rect.width,
			trans.anchorMax.y + trans.offsetMax.y / trans_parent.rect.height
			);
		trans.anchorMin = new_anchor_min;
		trans.anchorMax = new_anchor_max;
		trans.offsetMax = trans.offsetMin = Vector2.zero;
    }

    // ctrl+2
    [MenuItem("NORRAREL/Papuçlar Köşeye %2")]
    static void PapuclarKoseye() {
		RectTransform trans = Selection.activeTransform as RectTransform;
		if (trans == null) {
			return;
		}
		trans.offsetMax = trans.offsetMin = Vector2.zero;
    }

}
