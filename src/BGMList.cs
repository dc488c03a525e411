using UnityEngine;
using System;

/// <summary>
/// One music track of SoundManager's list.
/// </summary>
[Serializable]
public class BGMList
{
	public BGM name;
	public AudioClip music;
}
