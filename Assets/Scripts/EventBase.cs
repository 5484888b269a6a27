/*
 * Holds an event's data; EventManager shows its Title, Content and EventTime on the quest canvas.
 */
using UnityEngine;

public class EventBase : MonoBehaviour {
	public GameObject Target;
	public string Title;
	public string Content;
	public int EventTime;
	public float Distance;
	public bool WeAffect;
	public int Point;
	public Table Other;
	public float StunDuration;
	public bool TurnBack;
}
