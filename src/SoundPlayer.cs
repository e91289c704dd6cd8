/*
 * Loads every clip under the Resources folder Sounds into a name-keyed dictionary and plays clips
 * by looking up their name there. One-shot clips go through oneShotSoundsSource. A looping clip
 * either uses the shared loopSoundSource or, when given a postfix, a child object with its own
 * AudioSource kept in loopObjectsList under that postfix. A nonzero delay stores the clip and
 * counts the delay down in Update, then calls PlayLoopSound again with no delay.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Collections;

[RequireComponent(typeof(AudioSource))]
public class SoundPlayer : MonoBehaviour
{
	public static SoundPlayer Instance;
	public AudioSource oneShotSoundsSource;
	public AudioSource loopSoundSource;

	public AudioSource[] sources;
	
	private Dictionary<string, AudioClip> sounds = new Dictionary<string, AudioClip>();
	private SortedList<string, GameObject> loopObjectsList = new SortedList<string, GameObject>();
	private float delayedLoopPlay;
	private AudioClip delayedLoopClip;
	private AudioClip delayedClip;
	private bool canStop;
	
	void Awake()
	{
		Instance = this;
		GetAllSounds();
	}
	
	void Start()
	{
	}
	
	void Update()
	{
		if(delayedLoopPlay > 0 && canStop)
		{
			delayedLoopPlay -= Time.deltaTime;
			if(delayedLoopPlay <= 0)
			{
				delayedLoopPlay = 0;
				PlayLoopSound(delayedLoopClip);
			}
		}
	}
	
	private void GetAllSounds()
	{
		UnityEngine.Object[] arrObj = Resources.LoadAll("Sounds");
		if(arrObj.Length > 0)
		{
			foreach(UnityEngine.Object obj in arrObj)
			{
				AudioClip audioClip = (AudioClip)obj;
				// Every asset under Sounds must be an AudioClip with a unique name, since both the
				// cast and Dictionary.Add throw otherwise.
				sounds.Add(audioClip.name, audioClip);
			}
		}
		else
		{
			Debug.LogWarning("Can't find sounds in dir _assets/Resources/Sounds_!");
		}
	}
	
	public void PlaySound(AudioClip clip)
	{
		if(clip)
		{
			if(sounds.ContainsKey(clip.name))
			{
				oneShotSoundsSource.PlayOneShot(sounds[clip.name]);
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : " + clip.name);
			}
		}
		else
		{
			Debug.LogWarning("Audioclip not attached to script");	
		}
	}
	
	public void PlayLoopSound(AudioClip clip, float delay = 0, string postfix = "")
	{
		if(clip)
		{
			if(sounds.ContainsKey(clip.name))
			{
				if(delay == 0)
				{
					if(postfix == string.Empty)
					{
						// The shared loop is not restarted or swapped while it is playing;
						// StopLoopSound with no postfix must run first.
						if(!loopSoundSource.isPlaying)
						{
							loopSoundSource.clip = sounds[clip.name];
							loopSoundSource.loop = true;
							loopSoundSource.Play();
						}
					}
					else
					{
						CreateLoopObject(clip, postfix);
					}
				}
				else
				{
					// Only one delayed loop is held, and a second delayed call replaces the
					// pending clip and delay. The delayed clip later plays on loopSoundSource,
					// because the postfix is not kept.
					delayedLoopPlay = delay;
					delayedLoopClip = clip;
					canStop = true;
				}
			}
			else
			{
				Debug.LogWarning("Can't find audioclip with name : " + clip.name);
			}
		}
		else
		{
			Debug.LogWarning("Audioclip not attached to script");	
		}
	}
	
	private void CreateLoopObject(AudioClip clip, string postfix)
	{
		GameObject obj = new GameObject();
		obj.transform.parent = transform;
		obj.AddComponent<AudioSource>();
		obj.name = "LoopSoundObject_" + postfix;
		obj.GetComponent<AudioSource>().clip = sounds[clip.name];
		obj.GetComponent<AudioSource>().loop = true;
		obj.GetComponent<AudioSource>().Play();
		
		// SortedList.Add throws if the postfix is already in use, so each postfix must be stopped
		// before it is reused.
		loopObjectsList.Add(postfix, obj);
	}
	
	public void StopLoopSound(string postfix = "")
	{
		if(postfix == string.Empty)
		{
			loopSoundSource.Stop();
			loopSoundSource.loop = false;
			loopSoundSource.clip  = null;
			// Also cancels a pending delayed loop so it cannot start after the stop.
			StopDelayedSound();
		}
		else
		{
			if(loopObjectsList.ContainsKey(postfix))
			{
				Destroy(loopObjectsList[postfix].gameObject);	
				loopObjectsList.Remove(postfix);
			}
		}
	}
	
	private void StopDelayedSound()
	{
		if(canStop)
		{
			canStop = false;
			delayedLoopPlay = 0;
			delayedLoopClip = null;
		}
	}

	public void MuteSounds(bool flag)
	{
		foreach(AudioSource source in sources)
		{
			source.mute = flag;
		}
	}
	
	public void SetLoopPitch(float value)
	{
		loopSoundSource.pitch = value;
	}
	
	public void SetLoopVolume(float value)
	{
		loopSoundSource.volume = value;
		if(loopObjectsList.Count > 0)
		{
			foreach(GameObject loopObject in loopObjectsList.Values)
			{
				loopObject.GetComponent<AudioSource>().volume = value;
			}
		}
	}
}
