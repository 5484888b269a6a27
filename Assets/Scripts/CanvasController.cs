/*
 * Keeps the quest UI in step with public fields. Each frame copies Text and Title into the UI and
 * shows the canvas only while HasMission is set. A one-second repeating timer counts time down.
 */
using UnityEngine;
using UnityEngine.UI;

public class CanvasController : MonoBehaviour {

	public bool HasMission;
	public bool Mission;
	public string Text;
	public string Title;
	public int time;
	GameObject PanelText, PanelContentText;
	Canvas QuestCanvas;
	Text TitleText,TimerText;


	// Use this for initialization
	void Start () {
		// These objects must be active when Start runs, since GameObject.Find skips inactive ones.
		QuestCanvas = GameObject.Find ("QuestCanvas").GetComponent<Canvas> ();
		PanelText = GameObject.Find ("PanelTam/PanelText");
		PanelContentText = GameObject.Find ("PanelTextContent");
		TimerText = GameObject.Find ("TimerText").GetComponent<Text> ();
		TitleText = GameObject.Find ("Title").GetComponent<Text> ();
		PanelText.SetActive (false);
		InvokeRepeating ("Timer", 1, 1);

	}

	public void Timer()
	{
		// There is no lower bound, so time keeps counting below zero.
		time--;
		TimerText.text = time.ToString();
	}
	
	// Update is called once per frame
	void Update () {
		ShowHide ();
	}

	public void ShowHide()
	{
		PanelContentText.GetComponent<Text> ().text = Text;
		TitleText.text = Title;
		QuestCanvas.enabled = HasMission;
	}

	public void PanelShowHide()
	{
		PanelText.SetActive (!PanelText.activeSelf);
	}
}
