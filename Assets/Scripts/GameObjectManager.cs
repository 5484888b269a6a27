/*
 * Holds the chat panel prefab that ChatManager reads from the object named Manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameObjectManager : MonoBehaviour {
	public GameObject CanvasChatPanel;
}
