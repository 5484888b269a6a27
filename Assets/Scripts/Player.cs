using UnityEngine;

public class Player : MonoBehaviour {
	public bool CanControl = true;

	void Awake () {
		// The GameManager comes over from the menu, so the player hands itself to it.
		GameManager.Instance.Player = this;
	}
}
