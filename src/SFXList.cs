using UnityEngine;
using System;

/// <summary>
/// One sound effect of SoundManager's list.
/// </summary>
[Serializable]
public class SFXList
{
	public SFX name;
	public AudioClip sound;
}
