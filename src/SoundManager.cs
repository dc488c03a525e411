/*
 * Plays background music and sound effects from clip tables assigned in the inspector, gated by
 * the Attributes BGM and SE flags. Access goes through an instance that is created lazily from the
 * SoundManager resource prefab and kept across scenes. Sound effects use the main source unless it
 * is busy, in which case a second source is created on demand and used instead.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SoundManager : MonoBehaviour {
	
	public AudioSource musicSource;
	public AudioSource seSource;
	
	private AudioSource secondarySE;

	private static SoundManager _instance;
	
	public SFXList[] sounds;
	public BGMList[] bgms;
	
	public static SoundManager instance{
		get{
			// Only the first access loads the prefab. Later calls reuse the instance unless it has
			// been destroyed.
			if(_instance == null){
				GameObject prefab = Resources.Load("SoundManager") as GameObject;
				GameObject audioObject = Instantiate(prefab); 
				_instance= audioObject.GetComponent<SoundManager>();
			}
			
			return _instance;
		}
	}

	// Use this for initialization
	void Start () {
		DontDestroyOnLoad(gameObject);
	}
	
	public AudioClip GetMusicClip(BGM name)
	{
		for(int i=0; i<bgms.Length; i++)
			if(bgms[i].name == name)
				return bgms[i].music;
		
		// Unmatched names fall back to the first entry, and an empty table throws here.
		return bgms[0].music;
	}
	
	public AudioClip GetSFXClip(SFX name)
	{
		for(int i=0; i<sounds.Length; i++)
			if(sounds[i].name == name)
				return sounds[i].sound;
		
		return sounds[0].sound;
	}
	
	public void PlayMusic(BGM bgmName)
	{
		Debug.Log ("Play BGM");
		if(Attributes.BGM==Attributes.ON)
		{
			ToggleMusic(false);
			musicSource.clip = GetMusicClip(bgmName);
			musicSource.Play();
		}
	}
	
	public void PlaySFX(SFX sfxName)
	{
		if(Attributes.SE==Attributes.ON)
		{
			ToggleSFX(false);
			GetSESource().clip = GetSFXClip(sfxName);
			GetSESource().Play();
		}
	}
	
	public void PlaySFX(SFX sfxName, float time)
	{
		if(Attributes.SE==Attributes.ON)
		{
			StartCoroutine(PlaySFX(sfxName, time, GetSESource()));
		}
	}
	
	private IEnumerator PlaySFX(SFX sfxName, float time, AudioSource source)
	{
		source.clip = GetSFXClip(sfxName);
		source.Play();
		// The clip is cut off after the given seconds, even if it is longer.
		yield return new WaitForSeconds(time);
		source.Stop();
	}
	
	public void StopMusic()
	{
		musicSource.Stop();
	}
	
	public void ToggleMusic(bool isMute)
	{
		musicSource.mute = isMute;
	}
	
	public void ToggleSFX(bool isMute)
	{
		seSource.mute = isMute;
		if(secondarySE != null)
			secondarySE.mute = isMute;
	}
	
	public void StopAllSFX()
	{
		seSource.Stop();
		if(secondarySE!=null)
			secondarySE.Stop();
	}
	
	private AudioSource GetSESource()
	{
		// A source holding the scene-switch clip is reused even while it is playing, so the next
		// effect replaces that clip.
		if ( seSource.clip == GetSFXClip(SFX.SCREEN_SWITCH) )
			return seSource;
		
		if ( !seSource.isPlaying)
			return seSource;
		
		if (secondarySE == null)
			secondarySE = new GameObject().AddComponent<AudioSource>();
		
		return secondarySE;
	}
}
