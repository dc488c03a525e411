/*
 * Holds serializable ad timing settings: a random delay and lifetime drawn between each min and
 * max, and appear and vanish percentages turned into integer divisors, e.g. 30 gives (int)(100 /
 * 30) = 3, while 0 gives 0.
 */
using UnityEngine;
using System;

[Serializable]
public class AdsInfo
{
	public float timeToLiveMin = 0;
	public float timeToliveMax = 3.0f;

	public float delayMin = 0;
	public float delayMax = 2.0f;

	public float appearRate = 30; // percent
	public float vanishRate = 30; // percent

	public int GetAppeareRate()
	{
		if(appearRate == 0)
		{
			return 0;
		}
		return (int)(100 / appearRate);
	}

	public int GetVanishRate()
	{
		if(vanishRate == 0)
		{
			return 0;
		}
		return (int)(100 / vanishRate);
	}

	public float GetDelayTime()
	{
		return UnityEngine.Random.Range(delayMin, delayMax);
	}

	public float GetTimeToLive()
	{
		return UnityEngine.Random.Range(timeToLiveMin, timeToliveMax);
	}

	/// <summary>
	/// Steps a wrapping counter: below max it adds one, otherwise it returns 0, so max 2 yields 0,
	/// 1, 2, 0.
	/// </summary>
	public static int CountCircle(int current, int max)
	{
		if(current < max)
		{
			current ++;
		}
		else
		{
			current = 0;
		}

		return current;
	}
}
