/*
 * A ScriptableObject asset with the list of Sounds that SoundManager.Play searches by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class SoundPack : ScriptableObject {
	public List<Sound> Sounds = new List<Sound>();
}
