using UnityEngine;

public class Table : MonoBehaviour {
	public Sprite JammerPhoto;

	void Awake () {
		// The number is read from the name as MouseEnter reads it.
		if (int.Parse(gameObject.name.Split('a')[2]) == GameManager.Instance.TableID)
			GameManager.Instance.Table = this;
	}
}
