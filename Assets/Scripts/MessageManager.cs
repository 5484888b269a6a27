using UnityEngine;
using UnityEngine.UI;

public class MessageManager : ManagerBase<MessageManager> {
	/// <summary>
	/// Prefab of the message canvas, tagged "MessageCanvas", holding a Text.
	/// </summary>
	public GameObject MessageCanvas;

	public void Error(string text)
	{
		// A new message replaces the one on show.
		Destroy(GameObject.FindWithTag("MessageCanvas"));
		GameObject canvas = Instantiate(MessageCanvas);
		canvas.GetComponentInChildren<Text>().text = text;
	}
}
