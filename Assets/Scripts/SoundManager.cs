using UnityEngine;

public class SoundManager : ManagerBase<SoundManager> {
	AudioSource source;

	public override void OnAwake () {
		source = gameObject.AddComponent<AudioSource>();
	}

	/// <summary>
	/// Plays every sound of that name in the packs under Resources/SoundPack, where Menu creates them.
	/// </summary>
	public void Play(string name)
	{
		foreach (SoundPack pack in Resources.LoadAll<SoundPack>("SoundPack"))
			foreach (Sound sound in pack.Sounds)
				if (sound.name == name)
					source.PlayOneShot(sound.clip, sound.volume);
	}
}
