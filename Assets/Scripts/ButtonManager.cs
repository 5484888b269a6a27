/*
 * Handles the menu buttons. It switches panels, quits the app and dims a music icon. It also hands
 * the chosen character sprites to ChatManager before moving to the next screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonManager : MonoBehaviour {

	public GameObject AnaPanel;
	public GameObject ProfilePanel;
	public GameObject PlayerPanel;
	public GameObject CreditPanel;
	public bool b_music = true;

	public void ClickPlay()
	{
		AnaPanel.SetActive (false);
		CreditPanel.SetActive (false);
		ProfilePanel.SetActive (true);
		PlayerPanel.SetActive (true);
	}

	public void ExitClick()
	{
		Application.Quit ();
	}

	public void CreditClick()
	{
		CreditPanel.SetActive (true);
		AnaPanel.SetActive (false);

	}

	public void MusicClick(GameObject go)
	{
		// Only the flag and the button's alpha change here: off shows the Image at half alpha, on
		// at full, keeping its RGB.
		b_music = !b_music;
		if (!b_music)
			go.GetComponent<Image> ().color = new Color (go.GetComponent<Image> ().color.r, go.GetComponent<Image> ().color.g, go.GetComponent<Image> ().color.b, 0.5f);
		else
			go.GetComponent<Image> ().color = new Color (go.GetComponent<Image> ().color.r, go.GetComponent<Image> ().color.g, go.GetComponent<Image> ().color.b, 1f);
	}

	public void Ready()
	{
		// Reads the current sprites from four named UI objects into ChatManager's static fields,
		// which the chat panel later shows.
		Sprite player = GameObject.Find ("Player").GetComponent<Image> ().sprite;
		Sprite hair = GameObject.Find ("Sac").GetComponent<Image> ().sprite;
		Sprite mustage = GameObject.Find ("SakalTop").GetComponent<Image> ().sprite;
		Sprite beard = GameObject.Find ("Sakal").GetComponent<Image> ().sprite;

		ChatManager.Sakal = beard;
		ChatManager.Sac = hair;
		ChatManager.Player = player;
		ChatManager.SakalTop = mustage;

		// GUIController must sit on this same GameObject.
		this.GetComponent<GUIController>().Gazihan();
	}

}
