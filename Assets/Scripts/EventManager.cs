using UnityEngine;

public class EventManager : ManagerBase<EventManager> {
	public bool EventActive;
	CanvasController questCanvas;

	/// <summary>
	/// Shows one of the scene's events, picked at random, on the quest canvas until its time is up.
	/// </summary>
	public void RandomEvent()
	{
		EventBase[] events = FindObjectsOfType<EventBase>();
		EventBase chosen = events[Random.Range(0, events.Length)];
		questCanvas = FindObjectOfType<CanvasController>();
		questCanvas.Title = chosen.Title;
		questCanvas.Text = chosen.Content;
		questCanvas.time = chosen.EventTime;
		questCanvas.HasMission = true;
		EventActive = true;
	}

	void Update ()
	{
		if (EventActive && questCanvas.time <= 0)
		{
			questCanvas.HasMission = false;
			EventActive = false;
		}
	}
}
