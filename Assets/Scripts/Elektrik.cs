/*
 * Shows the bo Image's GameObject two seconds after this object starts.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

public class Elektrik : MonoBehaviour {

	// Use this for initialization
	void Start () {
		StartCoroutine (Started ());
	}

	public Image bo;
	IEnumerator Started()
	{
		// WaitForSeconds uses scaled time, so a Time.timeScale of zero delays this indefinitely.
		yield return new WaitForSeconds (2);
		bo.gameObject.SetActive (true);
	}
}
