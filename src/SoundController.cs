/*
 * Holds shared sound effects for other scripts to play. For each clip assigned in the Inspector,
 * Start builds an AudioSource on this object through GameConstants.CreateAudioSource. The public
 * sources are what the other scripts call Play on.
 */
using UnityEngine;

public class SoundController : MonoBehaviour 
{
	void Start()
	{
		// ---------------------------------------------------------------------
		// Sounds for Click
		// ---------------------------------------------------------------------
		if(ButtonAudioClip!=null)
		{
			ButtonAudioSource = GameConstants.CreateAudioSource(ButtonAudioClip,this.gameObject);
		}

		if(BaooowAudioClip!=null)
		{
			BaooowAudioSource = GameConstants.CreateAudioSource(BaooowAudioClip,this.gameObject);
		}

		if(TickAudioClip!=null)
		{
			TickAudioSource = GameConstants.CreateAudioSource(TickAudioClip,this.gameObject);
		}

		if(CollectAudioClip!=null)
		{
			CollectAudioSource = GameConstants.CreateAudioSource(CollectAudioClip,this.gameObject);
		}

		if(BlastAudioClip!=null)
		{
			BlastAudioSource = GameConstants.CreateAudioSource(BlastAudioClip,this.gameObject);
			// The blast source is lowered to 60% volume right after it is created.
			BlastAudioSource.volume = 0.6f;
		}
	}

	// ---------------------------------------------------------------------
	// Sounds for Click
	// ---------------------------------------------------------------------
	public AudioSource ButtonAudioSource;
	/// <summary>
	/// A source stays null when its clip is unset, so callers test the source before calling Play.
	/// </summary>
	public AudioClip ButtonAudioClip;
	public AudioSource BaooowAudioSource;
	public AudioClip BaooowAudioClip;
	public AudioSource TickAudioSource;
	public AudioClip TickAudioClip;
	public AudioSource CollectAudioSource;
	public AudioClip CollectAudioClip;
	public AudioSource BlastAudioSource;
	public AudioClip BlastAudioClip;

}
