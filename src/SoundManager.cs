/*
 * Plays all game audio through one persistent object: Awake keeps the first instance as the static
 * instance, destroys later duplicates, and creates every AudioSource it needs on the same
 * GameObject. Effects go through small pools (three end-game, six Go, five Pass sources) that pick
 * the first idle source, while UI clicks, two looping background tracks and the unlock sounds each
 * have a dedicated source. Clips and volumes come from the AudioInfo arrays indexed by the
 * caller's ID, so each ID must be within its array.
 */
using UnityEngine;
using System.Collections.Generic;
public class SoundManager : MonoBehaviour 
{
	[HideInInspector]
	public AudioSource efxSource;
	[HideInInspector]
	public AudioSource musicSource;
	/// <summary>
	/// Clip and volume tables indexed by the IDs passed to the play methods; AllEffectSound needs
	/// at least 24 entries because UnlockMan uses index 23.
	/// </summary>
	public AudioInfo[] EndGameEffectSound;
	public AudioInfo[] AllEffectSound;
	public AudioInfo[] BgMusic;
	
	[HideInInspector]
	public AudioSource UIAudioSource;
	[HideInInspector]
	public AudioSource BgAudioSource;
	[HideInInspector]
	public AudioSource BgAudioSource2;
	[HideInInspector]
	public AudioSource UnlockManAudio;
	[HideInInspector]
	public AudioSource Unlock0;
	[HideInInspector]
	public AudioSource Unlock1;
	
	[HideInInspector]
	public float AudioVolumn = 0.7f;
	[HideInInspector]
	public float lowPitchRange = .95f;
	[HideInInspector]
	public float highPitchRange = 1.05f;
	
	[HideInInspector]
	public static SoundManager instance = null;
	
	[HideInInspector]
	public List<AudioSource> EndGameSource = new List<AudioSource>();  
	[HideInInspector]
	public List<AudioSource> GoSource = new List<AudioSource>();
	[HideInInspector]
	public List<AudioSource> PassSource = new List<AudioSource>(); 
	void Awake ()  
	{
		if (instance == null)
		{
			instance = this;  
		}
		else if (instance != this)
		{
			Destroy (gameObject);
		}
		DontDestroyOnLoad (gameObject);
		// Pools are built only when their list is empty, so sources already in the list are kept
		// as they are; every created source uses linear rolloff.
		if(EndGameSource == null || EndGameSource.Count == 0)
		{
			AudioSource Source0 = gameObject.AddComponent<AudioSource>();    
			EndGameSource.Add(Source0);
			AudioSource Source1 = gameObject.AddComponent<AudioSource>(); 
			EndGameSource.Add(Source1);
			AudioSource Source2 = gameObject.AddComponent<AudioSource>(); 
			EndGameSource.Add(Source2);
			Source0.rolloffMode = AudioRolloffMode.Linear;
			Source0.volume = AudioVolumn;
			Source1.rolloffMode = AudioRolloffMode.Linear;
			Source1.volume = AudioVolumn;
			Source2.rolloffMode = AudioRolloffMode.Linear;
			Source2.volume = AudioVolumn;
		}
		
		if(GoSource == null || GoSource.Count == 0)
		{
			AudioSource Source1 = gameObject.AddComponent<AudioSource>();    
			GoSource.Add(Source1);
			AudioSource Source2 = gameObject.AddComponent<AudioSource>(); 
			GoSource.Add(Source2);
			AudioSource Source3 = gameObject.AddComponent<AudioSource>(); 
			GoSource.Add(Source3);
			AudioSource Source4 = gameObject.AddComponent<AudioSource>();    
			GoSource.Add(Source4);
			AudioSource Source5 = gameObject.AddComponent<AudioSource>(); 
			GoSource.Add(Source5);
			AudioSource Source6 = gameObject.AddComponent<AudioSource>(); 
			GoSource.Add(Source6);
			Source1.rolloffMode = AudioRolloffMode.Linear;
			Source1.volume = AudioVolumn;
			Source2.rolloffMode = AudioRolloffMode.Linear;
			Source2.volume = AudioVolumn;
			Source3.rolloffMode = AudioRolloffMode.Linear;
			Source3.volume = AudioVolumn;
			Source4.rolloffMode = AudioRolloffMode.Linear;
			Source4.volume = AudioVolumn;
			Source5.rolloffMode = AudioRolloffMode.Linear;
			Source5.volume = AudioVolumn;
			Source6.rolloffMode = AudioRolloffMode.Linear;
			Source6.volume = AudioVolumn;
		}
		if(PassSource == null || PassSource.Count == 0)
		{
			AudioSource Source0 = gameObject.AddComponent<AudioSource>();    
			PassSource.Add(Source0);
			AudioSource Source1 = gameObject.AddComponent<AudioSource>(); 
			PassSource.Add(Source1);
			AudioSource Source2 = gameObject.AddComponent<AudioSource>(); 
			PassSource.Add(Source2);
			AudioSource Source3 = gameObject.AddComponent<AudioSource>();    
			PassSource.Add(Source3);
			AudioSource Source4 = gameObject.AddComponent<AudioSource>(); 
			PassSource.Add(Source4);
			Source0.rolloffMode = AudioRolloffMode.Linear;
			Source0.volume = AudioVolumn;
			Source1.rolloffMode = AudioRolloffMode.Linear;
			Source1.volume = AudioVolumn;
			Source2.rolloffMode = AudioRolloffMode.Linear;
			Source2.volume = AudioVolumn;
			Source3.rolloffMode = AudioRolloffMode.Linear;
			Source3.volume = AudioVolumn;
			Source4.rolloffMode = AudioRolloffMode.Linear;
			Source4.volume = AudioVolumn;
		}
		// Single sources follow the same rule and are created only when not already set. The two
		// background sources and Unlock0 loop; UnlockManAudio and Unlock1 play once.
		if(UIAudioSource == null)
		{
			UIAudioSource = gameObject.AddComponent<AudioSource>();
			UIAudioSource.rolloffMode = AudioRolloffMode.Linear;
			UIAudioSource.volume = AudioVolumn;
		}
		if(BgAudioSource == null)
		{
			BgAudioSource = gameObject.AddComponent<AudioSource>();
			BgAudioSource.loop = true;
			BgAudioSource.rolloffMode = AudioRolloffMode.Linear;
			BgAudioSource.volume = AudioVolumn;
		}
		
		if(BgAudioSource2 == null)
		{
			BgAudioSource2 = gameObject.AddComponent<AudioSource>();
			BgAudioSource2.loop = true;
			BgAudioSource2.rolloffMode = AudioRolloffMode.Linear;
			BgAudioSource2.volume = AudioVolumn;
		}
		if(UnlockManAudio == null)
		{
			UnlockManAudio = gameObject.AddComponent<AudioSource>();
			UnlockManAudio.loop = false;
			UnlockManAudio.rolloffMode = AudioRolloffMode.Linear;
			UnlockManAudio.volume = AudioVolumn;
		}
		if(Unlock0 == null)
		{
			Unlock0 = gameObject.AddComponent<AudioSource>();
			Unlock0.loop = true;
			Unlock0.rolloffMode = AudioRolloffMode.Linear;
			Unlock0.volume = AudioVolumn;
		}
		if(Unlock1 == null)
		{
			Unlock1 = gameObject.AddComponent<AudioSource>();
			Unlock1.loop = false;
			Unlock1.rolloffMode = AudioRolloffMode.Linear;
			Unlock1.volume = AudioVolumn;
		}
	}
	
	public void PlayEndGameAudio(int ID)
	{
		// Uses the first idle source; if all three are busy, the sound is dropped.
		foreach(AudioSource Source in EndGameSource)
		{
			if(Source.isPlaying == false)
			{
				Source.clip = EndGameEffectSound[ID].audioClip;
				Source.volume = EndGameEffectSound[ID].audioVolume; 
				Source.Play();
				break;
			}
		}
	}
	
	public void PlayPass(int ID)
	{
		// Same first-idle rule over the five Pass sources, with clips from AllEffectSound; a fully
		// busy pool drops the sound.
		foreach(AudioSource Source in PassSource)
		{
			if(Source.isPlaying == false)
			{
				Source.clip = AllEffectSound[ID].audioClip;
				Source.volume = AllEffectSound[ID].audioVolume; 
				Source.Play();
				break;
			}
		}
	}
	public void PlayGo(int ID)
	{
		int count = 0;
		foreach(AudioSource Source in GoSource)
		{
			if(Source.isPlaying == false)
			{
				Source.clip = AllEffectSound[ID].audioClip;
				Source.volume = AllEffectSound[ID].audioVolume; 
				Source.Play();
				count ++;
				break;
			}
		}
		// Unlike the other pools, a fully busy Go pool doesn't drop the sound: GoSource[0] is
		// restarted with the new clip, cutting off what it was playing.
		if(count == 0)
		{
			GoSource[0].clip = AllEffectSound[ID].audioClip;
			GoSource[0].volume = AllEffectSound[ID].audioVolume; 
			GoSource[0].Play();
		}
	}
	public void SetBgStop()
	{
		BgAudioSource.Stop();
	}
	public void SetBg2Stop()
	{
		BgAudioSource2.Stop();
		// Ending the second track brings the first back to full volume, undoing the mute set by
		// SetBgAudio2.
		BgAudioSource.volume = 1;
	}
	/// <summary>
	/// OpenUnlockUI mutes the main background track and CloseUnlockUI restores it at a fixed 0.3
	/// rather than its earlier volume.
	/// </summary>
	public void OpenUnlockUI()
	{
		BgAudioSource.volume = 0;
	}
	public void CloseUnlockUI()
	{
		BgAudioSource.volume = 0.3f;
	}
	public void SetBgAudioByResources(string Type)
	{
		// The clip is loaded from Resources under GameBg/ by name and always played at volume 1,
		// unlike SetBgAudio, which uses the table volume.
		BgAudioSource.clip = Resources.Load<AudioClip>("GameBg/" + Type);
		BgAudioSource.volume = 1;
		BgAudioSource.Play();
	}
	public void SetBgAudio(int Type)
	{
		BgAudioSource.clip = BgMusic[Type].audioClip;
		BgAudioSource.volume = BgMusic[Type].audioVolume; 
		BgAudioSource.Play();
	}
	public void SetBgAudio2(int Type)
	{
		// Only one background track is audible at a time: the first is muted, not stopped, so it
		// keeps playing silently until SetBg2Stop raises its volume.
		BgAudioSource.volume = 0;
		BgAudioSource2.clip = BgMusic[Type].audioClip;
		BgAudioSource2.volume = BgMusic[Type].audioVolume; 
		BgAudioSource2.Play();
	}
	public void UnlockMan()
	{
		UnlockManAudio.clip = AllEffectSound[23].audioClip;
		UnlockManAudio.volume = AllEffectSound[23].audioVolume;
		UnlockManAudio.Play();
	}
	
	public void UIClickAudio(int AudioID)
	{
		// One shared source: a new click restarts it with the new clip, cutting off the previous
		// one.
		UIAudioSource.clip = AllEffectSound[AudioID].audioClip;
		UIAudioSource.volume = AllEffectSound[AudioID].audioVolume;
		UIAudioSource.Play();
	}

	// Use this for initialization
	void Start () 
	{
	
	}
	public void PlayNewUnlock0(int ID)
	{
		// Works as a toggle: Unlock0 loops, so a call while it plays stops it instead of starting
		// the new clip.
		if(Unlock0.isPlaying == false)
		{
			Unlock0.clip = AllEffectSound[ID].audioClip;
			Unlock0.volume = AllEffectSound[ID].audioVolume; 
			Unlock0.Play();
		}
		else
			Unlock0.Stop();
	}
	public void PlayNewUnlock1(int ID)
	{
		// A call while Unlock1 is still playing is ignored.
		if(Unlock1.isPlaying == false)
		{
			Unlock1.clip = AllEffectSound[ID].audioClip;
			Unlock1.volume = AllEffectSound[ID].audioVolume; 
			Unlock1.Play();
		}
	}
	public void StopNewUnlockManAudio()
	{
		// Stops both unlock sources; UnlockManAudio is left playing.
		Unlock0.Stop();
		Unlock1.Stop();
	}
	// Update is called once per frame
	void Update () 
	{
	}
}
