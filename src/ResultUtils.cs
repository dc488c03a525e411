using UnityEngine;

public class ResultUtils
{
	public enum RWARIAI
	{
		nothing,
		interAds,
		videoAds
	}

	private static ResultUtils.RWARIAI selected;

	/// <summary>
	/// Steps the choice through nothing, interAds, videoAds and back again, so each kind comes up
	/// once every three calls. It is static, so the cycle carries across scenes.
	/// </summary>
	public static void StartCal()
	{
		if (ResultUtils.selected == ResultUtils.RWARIAI.nothing)
		{
			ResultUtils.selected = ResultUtils.RWARIAI.interAds;
		}
		else if (ResultUtils.selected == ResultUtils.RWARIAI.interAds)
		{
			ResultUtils.selected = ResultUtils.RWARIAI.videoAds;
		}
		else if (ResultUtils.selected == ResultUtils.RWARIAI.videoAds)
		{
			ResultUtils.selected = ResultUtils.RWARIAI.nothing;
		}
		else
		{
			ResultUtils.selected = ResultUtils.RWARIAI.nothing;
		}
	}

	public static void FinishCal()
	{
		ResultUtils.selected = ResultUtils.RWARIAI.nothing;
	}

	public static ResultUtils.RWARIAI WillSelection()
	{
		Debug.Log("Selected :" + ResultUtils.selected);
		return ResultUtils.selected;
	}
}
