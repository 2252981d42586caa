/*
 * Plays all game audio from one object that Awake keeps across scene loads. The required
 * AudioSource on this object carries the background music, set in Start, and every one-shot
 * effect. inGameLoopAudioSource plays a single heartbeat, ECG, towel or steamer clip at a time.
 * Each play method does nothing when its clip is unassigned. Mute and isSound act only on the main
 * source, never on inGameLoopAudioSource.
 */
using UnityEngine;

/// <summary>
/// Unity adds an AudioSource when this component is attached, so the GetComponent calls below find
/// one.
/// </summary>
[RequireComponent (typeof (AudioSource))]
public class SoundManager : Singleton<SoundManager>
{
	public AudioSource inGameLoopAudioSource;
	public bool isMultipleSounds;
	public AudioClip buttonClickSound;
	public AudioClip biteSound;
	public AudioClip tapButtonSound;
	public AudioClip cameraSound;
	public AudioClip finalSound;
	public AudioClip deleteSound;
	public AudioClip alarmSound;
	public AudioClip yummySound;
	public AudioClip boySound;
	public AudioClip eatingSound;
	public AudioClip ringSound;
	public AudioClip heartBeatSound;
	public AudioClip ecgSound;
	public AudioClip towelSound;
	public AudioClip steamerSound;
	
	public AudioClip menuBGSound;
	public AudioClip dressUpSound;
	public AudioClip foodMakingSound;
	public AudioClip servingSound;
	public AudioClip gameBGSound;
	public AudioClip endGameBGSound;
	
	public bool isSound = true;

	void Awake ()
	{
		DontDestroyOnLoad(gameObject);
	}

	void Start ()
	{
		if(!isSound)
		{	
			GetComponent<AudioSource>().mute = true;
		}
		else
		{
			GetComponent<AudioSource>().mute = false;
		}

		// Menu music is assigned and played at once, while gameBGSound is only assigned and starts
		// through the isPlaying check below.
		if(isMultipleSounds)
		{
			PlayMenuBackgroundSound(menuBGSound);
		}
		else
		{
			PlayBackgroundSound();
		}

		if(!GetComponent<AudioSource>().isPlaying)
			GetComponent<AudioSource>().Play();
	}

	public void  PlayHeartBeatSound()
	{
		// Stopping first means starting any loop clip replaces the one already playing; if the new
		// clip is unassigned, the source is left silent.
		StopInGameLoop();
		if(heartBeatSound!=null)
		{
			inGameLoopAudioSource.clip = heartBeatSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void  PlayECGSound()
	{
		StopInGameLoop();
		if(ecgSound !=null)
		{
			inGameLoopAudioSource.clip = ecgSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void  PlayTowelSound()
	{
		StopInGameLoop();
		if(towelSound !=null)
		{
			inGameLoopAudioSource.clip = towelSound;
			inGameLoopAudioSource.Play();
		}
	}
	
	public void  PlaySteamerSound()
	{
		StopInGameLoop();
		if(steamerSound!=null)
		{
			inGameLoopAudioSource.clip = steamerSound;
			inGameLoopAudioSource.Play();
		}
	}

	public void  StopInGameLoop()
	{
		inGameLoopAudioSource.Stop();
	}

	public void  PlayBackgroundSound()
	{
		// Only assigns the clip; the caller must start playback itself, as Start does.
		if(gameBGSound !=null)
		{
		 GetComponent<AudioSource>().clip = gameBGSound ;
		}
	}
	
	public void  PlayEndGameSound()
	{
		// Like PlayBackgroundSound, this swaps the clip without calling Play.
		if(endGameBGSound !=null)
		{
		 GetComponent<AudioSource>().clip = endGameBGSound ;
		}
	}
		
	public void  PlayMenuBackgroundSound(AudioClip clip)
	{
		if(clip !=null)
		{
			GetComponent<AudioSource>().clip = clip ;
			GetComponent<AudioSource>().Play();
		}
	}

	public void  PlayButtonSound()
	{
		if(buttonClickSound!=null)
		{
		 // PlayOneShot layers the effect over the current music without changing the source's
		 // clip.
		 GetComponent<AudioSource>().PlayOneShot( buttonClickSound);
		}
	}

	public void  PlayRingSound()
	{
		if(ringSound!=null)
		{
		 GetComponent<AudioSource>().PlayOneShot(ringSound);
		}
	}

	public void  PlayToastEatingSound()
	{
		if(biteSound!=null)
		{
		 GetComponent<AudioSource>().PlayOneShot(biteSound);
		}
	}	
	public void  PlayTapButtonSound()
	{
		if(tapButtonSound!=null)
		{
		 GetComponent<AudioSource>().PlayOneShot(tapButtonSound);
		}
	}
	
	public void  PlayCameraSound()
	{
		if(cameraSound!=null)
		{
	
		 GetComponent<AudioSource>().PlayOneShot(cameraSound);
		}
	}
	
	public void  PlayFinalSound()
	{
		if(finalSound!=null)
		{
		 GetComponent<AudioSource>().PlayOneShot(finalSound);
		}
	}
	
	public void  PlayDeleteSound()
	{
		if(deleteSound!=null)
		{
		 GetComponent<AudioSource>().PlayOneShot(deleteSound);
		}
	}
	
	public void  PlayAlarmSound()
	{
		if(alarmSound!=null)
		{
		 GetComponent<AudioSource>().PlayOneShot(alarmSound);
		}
	}

	public void PlayYummySound ()
	{
		if(yummySound!=null)
		{
		 GetComponent<AudioSource>().PlayOneShot(yummySound);
		}
	}

	public void  PlayBoySound()
	{
		if (boySound != null) {
			GetComponent<AudioSource> ().PlayOneShot (boySound);
				}
	}
	
	public void  PlayMuteSound()
	{
		// Keeps isSound in step with the mute flag, so a later Start call would apply the same
		// state.
		isSound = false;
		GetComponent<AudioSource>().mute = true;
	}
	
	public void  PlayUnMuteSound()
	{
		isSound = true;
		GetComponent<AudioSource>().mute = false;
	}
}
