/*
 * Keeps a static ad choice that lasts across scenes and cycles on each StartCal through nothing,
 * interAds, videoAds and back to nothing; FinishCal resets it.
 */
using UnityEngine;

public class ResultUtils
{
	public enum RWARIAI
	{
		nothing,
		interAds,
		videoAds
	}

	private static RWARIAI selected;

	public static void StartCal()
	{
		if (selected == RWARIAI.nothing)
		{
			selected = RWARIAI.interAds;
		}
		else if (selected == RWARIAI.interAds)
		{
			selected = RWARIAI.videoAds;
		}
		else if (selected == RWARIAI.videoAds)
		{
			selected = RWARIAI.nothing;
		}
		else
		{
			// Only values outside the three named ones reach this branch.
			selected = RWARIAI.nothing;
		}
	}

	public static void FinishCal()
	{
		selected = RWARIAI.nothing;
	}

	public static RWARIAI WillSelection()
	{
		Debug.Log("Selected :" + selected);
		return selected;
	}
}
