/*
 * Extends EventBase with a section object and a pickup message string.
 */
using UnityEngine;

public class TripleEvent : EventBase {
	public GameObject HideSection;
	public string PickupMessage;
}
