/*
 * Shows the final score, best score, money, turns and kills; when its animation ends it sets the
 * state to RESULT and raises evtOnAnimationEnd.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class Result : MonoBehaviour
{
	public static Result instance;

	private AdgenerationController adGen;

	public Text textScore;

	public Text textHightScore;

	public Text textMoney;

	public Text textTurn;

	public Text textKill;

	public GameObject[] objHighScore;

	public bool isHiscore;

	public Action evtOnAnimationEnd;

	public bool isShowTapjoy;

	private void Awake()
	{
		Result.instance = this;
		if (Attributes.isShowAd)
		{
			// When ads are enabled, each result panel's Awake advances ResultUtils one step
			// through its cycle.
			ResultUtils.StartCal();
		}
	}

	private void Start()
	{
		this.isHiscore = GameManager.instance.highScore;
		// Passes GameManager's highScore flag to the Animator's HighScore parameter.
		base.GetComponent<Animator>().SetBool("HighScore", this.isHiscore);
	}

	public void SetText()
	{
		this.textScore.text = GameManager.instance.score.ToString("n0");
		this.textHightScore.text = Attributes.GetHightScore().ToString("n0");
		this.textMoney.text = GameManager.instance.money.ToString("n0");
		this.textTurn.text = GameManager.instance.turn.ToString();
		this.textKill.text = GameManager.instance.kill.ToString();
	}

	public void OnAnimationEnd()
	{
		// Setting RESULT here is what lets GamePlayUIController.BackToMainMenu go on.
		GameManager.instance.state = GameState.RESULT;
		if (this.evtOnAnimationEnd != null)
		{
			this.evtOnAnimationEnd();
		}
	}
}
