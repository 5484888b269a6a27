/*
 * Backs the character creator. Each Change method steps an index by num with wrap-around and shows
 * the matching sprite on its base Image. Male and female keep separate skin and hair indices, so
 * switching gender brings back the last choice for that gender. Beard and top choices only change
 * for male characters.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class CreateCharacter : MonoBehaviour {

	public bool male = true;
	public GameObject playerBase, hairBase, beardBase, beardTop;
	/// <summary>
	/// Indices into the sprite lists below; each Change method keeps its index within 0 to Count -
	/// 1.
	/// </summary>
	public int i_mskin, i_fskin, i_mhair, i_fhair, i_beard, i_beardTop;
	public List<Sprite> maleSkins = new List<Sprite>();
	public List<Sprite> femaleSkins = new List<Sprite>();
	public List<Sprite> maleHairs = new List<Sprite>();
	public List<Sprite> femaleHairs = new List<Sprite>();
	public List<Sprite> beards = new List<Sprite> ();
	public List<Sprite> beardsTop = new List<Sprite>();


	// Use this for initialization
	void Start () {
	}

	public void ChangeGender(bool b_male)
	{
		male = b_male;
		if (!male)
		{
			// Greys the beard and moustache labels to 0.2 alpha for female characters; each keeps
			// its own RGB.
			GameObject.Find("SakalText").GetComponent<Text>().color = new Color(GameObject.Find("SakalText").GetComponent<Text>().color.r,GameObject.Find("SakalText").GetComponent<Text>().color.g,GameObject.Find("SakalText").GetComponent<Text>().color.b,0.2f);
			GameObject.Find("BiyikText").GetComponent<Text>().color = new Color(GameObject.Find("BiyikText").GetComponent<Text>().color.r,GameObject.Find("BiyikText").GetComponent<Text>().color.g,GameObject.Find("BiyikText").GetComponent<Text>().color.b,0.2f);
		}
		else
		{
			GameObject.Find("SakalText").GetComponent<Text>().color = new Color(GameObject.Find("SakalText").GetComponent<Text>().color.r,GameObject.Find("SakalText").GetComponent<Text>().color.g,GameObject.Find("SakalText").GetComponent<Text>().color.b, 1f);
			GameObject.Find("BiyikText").GetComponent<Text>().color = new Color(GameObject.Find("BiyikText").GetComponent<Text>().color.r,GameObject.Find("BiyikText").GetComponent<Text>().color.g,GameObject.Find("BiyikText").GetComponent<Text>().color.b, 1f);
		}
		// Passing 0 reapplies the current indices so every part matches the new gender; female
		// characters get element 0 of both beard lists.
		ChangeSkin (0);
		ChangeBeard (0);
		ChangeBeardTop (0);
		ChangeHair (0);
	}

	public void ChangeBeard(int num)
	{
		if (male)
		{
			i_beard += num;
			
			// Wraps around both ends: with 3 beards, index 2 plus 1 gives 0, and index 0 minus 1
			// gives 2. Each list needs at least one sprite.
			if (i_beard >= beards.Count)
				i_beard = 0;
			else if (i_beard < 0)
				i_beard = beards.Count - 1;
			
			beardBase.GetComponent<Image>().sprite = beards[i_beard];
		}
		else
		{
			// i_beard is left untouched here, so switching back to male restores the earlier
			// choice.
			beardBase.GetComponent<Image>().sprite = beards[0];
		}

	}

	public void ChangeBeardTop(int num)
	{
		if (male)
		{
			i_beardTop += num;
			
			if (i_beardTop >= beardsTop.Count)
				i_beardTop = 0;
			else if (i_beardTop < 0)
				i_beardTop = beardsTop.Count - 1;
			
			beardTop.GetComponent<Image>().sprite = beardsTop[i_beardTop];
		}
		else
		{
			beardTop.GetComponent<Image>().sprite = beardsTop[0];

		}
	}


	public void ChangeHair(int num){
		if (male){
			// An overshoot lands exactly on 0 or Count - 1 rather than taking a modulo; with 3
			// hairs, index 1 plus 5 gives 0.
			i_mhair += num;

			if (i_mhair >= maleHairs.Count)
				i_mhair = 0;
			else if (i_mhair < 0)
				i_mhair = maleHairs.Count - 1;

			hairBase.GetComponent<Image>().sprite = maleHairs[i_mhair];
		} else {
			i_fhair += num;
			
			if (i_fhair >= femaleHairs.Count)
				i_fhair = 0;
			else if (i_fhair < 0)
				i_fhair = femaleHairs.Count - 1;
			
			hairBase.GetComponent<Image>().sprite = femaleHairs[i_fhair];
		}
	}

	public void ChangeSkin(int num){
		if (male){
			i_mskin += num;
			
			if (i_mskin >= maleSkins.Count)
				i_mskin = 0;
			else if (i_mskin < 0)
				i_mskin = maleSkins.Count - 1;
			
			playerBase.GetComponent<Image>().sprite = maleSkins[i_mskin];
		}
		else{
			i_fskin += num;
			
			if (i_fskin >= femaleSkins.Count)
				i_fskin = 0;
			else if (i_fskin < 0)
				i_fskin = femaleSkins.Count - 1;
			
			playerBase.GetComponent<Image>().sprite = femaleSkins[i_fskin];
		}
	}
	
}
