/*
 * Runs a click-to-talk dialogue. A left click on this object within 8 units of the player spawns
 * the chat canvas, fills in the player's avatar from the static sprites and starts the exchange.
 * Lines then alternate between ITalks and TargetCharTalks at the same Index. Each line is typed
 * into Speech one character every 0.05 seconds through the AddPls and OkIAdding chain. Space
 * advances once a line is fully typed. Going past the last ITalks entry returns control and
 * destroys the chat canvas. The static gameObjectName marks which instance owns the current chat.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class ChatManager : MonoBehaviour {
	public static Sprite Player, Sac, SakalTop, Sakal;
	/// <summary>
	/// Shared by all instances: only the first click on the game's table copies the talk lists from
	/// Masalar; later clicks there raise a random event instead.
	/// </summary>
	static bool butfirst = true;
	public List<string> ITalks = new List<string>();
	public List<string> TargetCharTalks = new List<string>();
	public Sprite TargetCharAvatar;
	public string Name;
	public GameObject TalkPeople;
	public Text Speech;
	public int NextTalk;
	int index;
	public bool LineDone;
	public bool isDone;
	public bool NextOrder;
	int otherIndex = 0;
	public static string gameObjectName;
	public List<char> KeyList = new List<char>();
	public GameObject CanvasChatPanel;
	 
	/// <summary>
	/// A value past the last ITalks entry ends the chat: it records this object's name, gives
	/// control back to the player and destroys the chat canvas, leaving index unchanged. A negative
	/// value sets index to ITalks.Count.
	/// </summary>
	public int Index {
		get{
			return index;
		}
		set 
		{
			if (value > ITalks.Count - 1) 
			{
				gameObjectName = gameObject.name;
				GameManager.Instance.Player.CanControl = true;
				Destroy(GameObject.FindWithTag("CanvasChat"));
			} 
			else 
			{
				if (value < 0)
					index = ITalks.Count;
				else
					index = value;
			}
		}
	}
	// Use this for initialization 
	void Start () 
	{
		
			CanvasChatPanel = GameObject.Find("Manager").GetComponent<GameObjectManager> ().CanvasChatPanel;
		LineDone = false;
	}
	
	public void StartMap()
	{
		gameObjectName = gameObject.name;
		index = 0;
		KeyList.Clear();
		isDone = true;
	}

	public void IsClickedChild()
	{	
		if (EventManager.Instance.EventActive)
		{
			return;
		}
		if (GameManager.Instance.Player.CanControl == false)
		return;
		
		if (Input.GetMouseButtonDown (0)) 
		{
			Ray ray = Camera.main.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;

			if (Physics.Raycast (ray, out hit)) 
			{
				if (hit.transform.gameObject == gameObject) 
				{
						// Distance is measured from the hit object's first child, so the clicked
						// object needs at least one child.
						if (Vector3.Distance (hit.transform.GetChild (0).position, GameManager.Instance.Player.transform.position) <= 8f)
						{
							SoundManager.Instance.Play ("Pop");
							if (GetComponent<Table> () == GameManager.Instance.Table)
							{
								if (butfirst)
								{
									ITalks = GameObject.Find ("Masalar").GetComponent<ChatManager>().ITalks;
									TargetCharTalks = GameObject.Find ("Masalar").GetComponent<ChatManager>().TargetCharTalks;
									butfirst = false;
								}
								else
								{
									EventManager.Instance.RandomEvent ();
									return;
								}
							}
							// A chat only opens when no PanelChat exists, so clicks while one is
							// open do nothing more.
							if (!GameObject.Find("PanelChat"))
							{
								if(GameObject.FindWithTag("MessageCanvas"))
								{
									Destroy(GameObject.FindWithTag("MessageCanvas"));
								}
							GameManager.Instance.Player.CanControl = false;
							Instantiate(CanvasChatPanel, Vector3.zero, transform.rotation);
							Speech  = GameObject.Find("SpeechPanel").GetComponent<Text>();	
							TalkPeople  = GameObject.Find("TalkPeople2");
							Debug.Log("Nasıl olmaz ?");
							GameObject.Find("Skin").GetComponent<Image>().sprite = Player;
							GameObject.Find("Beard").GetComponent<Image>().sprite = Sakal;
							GameObject.Find("Hair").GetComponent<Image>().sprite = Sac;
							GameObject.Find("Mustage").GetComponent<Image>().sprite = SakalTop;
							
							TalkPeople.GetComponent<Image>().sprite = hit.transform.GetComponent<Table>().JammerPhoto;
							StartMap();
							}	
						
						}
						else
						{
							MessageManager.Instance.Error("Çok uzaktayım");
						}
				}
			}
		}
	}
	// Update is called once per frame
	void Update () {
		IsClickedChild ();
		if (Input.GetKeyDown (KeyCode.Space))
		{
			if (gameObjectName == gameObject.name)
			{
				if (LineDone == true)
				{
					otherIndex++;
					SoundManager.Instance.Play ("Pop");
					isDone = true;
					Speech.text = "";
					LineDone = false;
				}
			}
		}
		if (isDone)
		{
			// otherIndex counts lines within a pair: 0 types ITalks[Index], 1 types
			// TargetCharTalks[Index], and reaching 2 moves Index on and resets to 0. Starting at
			// Index 0 the order is ITalks[0], TargetCharTalks[0], ITalks[1], TargetCharTalks[1].
			if (otherIndex % 2 == 0)
			{
				if(otherIndex == 2 ) 
				{
					Index += 1;
					SoundManager.Instance.Play ("Pop");
					otherIndex = 0;
				}
				foreach (var i in WriteLine(ITalks[Index])) 
				{				
					KeyList.Add(i);
				}
				isDone = false;
				AddPls();
				TalkPeople.GetComponent<Image>().enabled = false;
			}
			else
			{
				if(otherIndex == 2) 
				{
					Index += 1;
					otherIndex = 0;
				}
				TalkPeople.GetComponent<Image>().enabled = true;
				TalkPeople.GetComponent<Image>().overrideSprite = TargetCharAvatar;
				
				foreach (var i in WriteLine(TargetCharTalks[Index])) 
				{
					KeyList.Add(i);
				}
				isDone = false;
				AddPls();
			}
		}
	}
	public void AddPls()
	{
		Invoke("OkIAdding", 0.05f);
	}
	public void OkIAdding()
	{
		// If Speech is missing, the chain stops without setting LineDone, so Space cannot advance
		// the chat.
		if (KeyList.Count > 0) 
		{
			if (Speech)
			{
				Speech.text += KeyList[0];
				KeyList.Remove(KeyList[0]);
				AddPls();
			}
		} 
		else 
		{
			LineDone = true;
		}
	}
	public IEnumerable<char> WriteLine(string fullWord) 
	{				
		for (int i = 0; i < fullWord.Length; i++)
		{
			yield return fullWord[i];
		}
	}
}
