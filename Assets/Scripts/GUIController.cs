/*
 * Steps through the start screens. StartClicked opens the character panel and Gazihan opens
 * GazihanPanel. HareketBilgileriSet shows HareketBilgileri, parks the camera and turns on table
 * selection.
 */
using UnityEngine;
using UnityEngine.UI;

public class GUIController : MonoBehaviour {
	
	public GameObject GamePanel, CharacterCustom, GazihanPanel, HareketBilgileri;
	// Use this for initialization
	void Start () 
	{
		// These objects must be active at scene start, since GameObject.Find skips inactive ones;
		// three are then hidden.
		GazihanPanel = GameObject.Find ("GazihanPanel");
		HareketBilgileri = GameObject.Find ("HareketBilgileri");
		GamePanel = GameObject.Find ("GamePanel");
		CharacterCustom = GameObject.Find ("CharacterPanel");
		GazihanPanel.SetActive (false);
		HareketBilgileri.SetActive (false);
		CharacterCustom.SetActive (false);
	}
	
	public void StartClicked()
	{
		GamePanel.SetActive (false);
		CharacterCustom.SetActive (true);
	}
	
	public void Gazihan()
	{
		GazihanPanel.SetActive (true);
		CharacterCustom.SetActive (false);
	}

	public void HareketBilgileriSet()
	{
		GazihanPanel.SetActive (false);
		HareketBilgileri.SetActive (true);
		// The Animator is turned off first so it no longer drives the camera transform set below.
		GameObject.Find ("Main Camera").GetComponent<Animator>().enabled = false;
		GameObject.Find ("Main Camera").transform.position = new Vector3(-37.5f,15.3f,-46.7f);
		GameObject.Find("Main Camera").transform.eulerAngles = new Vector3(45,0,2);
		GameObject.Find ("Main Camera").GetComponent<CameraController> ().enabled = true;
		// Lets MouseEnter react to hovering and clicking.
		MouseEnter.Touch = true;

	}
}
