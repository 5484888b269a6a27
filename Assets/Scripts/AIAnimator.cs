/*
 * Sets this object's Animator playback speed and the AnimNum float parameter once, at start.
 */
using UnityEngine;

public class AIAnimator : MonoBehaviour {

	public int animIndex = 0;
	public float speedFactor = 1.0f;

	private Animator animator;

	// Use this for initialization
	void Start () {
		animator = GetComponent<Animator>();
		// Later changes to speedFactor or animIndex are not reapplied.
		animator.speed = speedFactor;
		animator.SetFloat("AnimNum", animIndex);
	}
}
