using UnityEngine;

/// <summary>
/// Progress shared between the scenes, and the audio helper that SoundController uses.
/// </summary>
public static class GameConstants
{
	public static int levelNo;
	public static int LockFrom;

	public static AudioSource CreateAudioSource (AudioClip clip, GameObject gameObject)
	{
		AudioSource source = gameObject.AddComponent<AudioSource> ();
		source.clip = clip;
		return source;
	}
}
