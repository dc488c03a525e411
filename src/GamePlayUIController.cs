/*
 * Drives the in-game screen flow by showing short animation overlays and moving the game on when
 * each one raises its end event. The start banner spawns the player and the first enemy and opens
 * the first turn. The turn banners set GameManager's state to PLAYER_TURN or ENEMY_TURN, and the
 * game-over banner reveals the result panel. Awake publishes the static instance, and Start wires
 * the end handlers and hides the result, popup, loading and whiteout objects. Leaving the result
 * screen goes through the whiteout animation, whose end loads the Menu scene, sometimes after an
 * offer to triple the earned money by watching a video.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Assets;

public class GamePlayUIController : MonoBehaviour
{
	public static GamePlayUIController instance;
	public AnimationController gameStart;
	public AnimationController yourTurn;
	public AnimationController enemyTurn;
	public AnimationController gameOver;
	public AnimationController tutorial;
	public Text textTurn;
	public Text textScore;
	public Text textKill;
	public Text textMoney;
	public GameObject menuHUD;
	public Result menuResult;
	public Popup bluePopup;
	public Popup yellowPopup;
	public Popup pinkOkPopup;
	public YNDialog tapjoyPopup;
	public GameObject loading;
	public AnimationController whiteout;

	private void Awake()
	{
		// Set in Awake, which Unity runs before any Start, so lookups through instance from Start
		// methods find this controller.
		GamePlayUIController.instance = this;
		ADGNativeAndroid.instance.HideBanner();
	}

	private void Start()
	{
		this.gameStart.evtAnimationEnd += this.StartAnimationEnd;
		this.yourTurn.evtAnimationEnd += this.YourTurnAnimationEnd;
		this.enemyTurn.evtAnimationEnd += this.EnemyTurnAnimationEnd;
		this.gameOver.evtAnimationEnd += this.GameOverAnimationEnd;
		// The tutorial's end hands control to HideTutorial, which starts the game through
		// GameManager.
		this.tutorial.evtAnimationEnd += delegate
		{
			this.HideTutorial();
		};
		// Runs when the result panel's animation finishes, after Result.OnAnimationEnd has
		// switched the state to RESULT.
		this.menuResult.evtOnAnimationEnd += delegate
		{
			GameManager.instance.TakeScreenshot();
			AdgBannerShow.instance.StartIDResult();
		};
		this.menuHUD.SetActive(true);
		this.menuResult.gameObject.SetActive(false);
		this.yellowPopup.gameObject.SetActive(false);
		this.loading.SetActive(false);
		this.whiteout.gameObject.SetActive(false);
		// Activating the whiteout is how this screen leaves for the Menu scene, because the scene
		// loads only once its animation ends.
		this.whiteout.evtAnimationEnd += delegate
		{
			Application.LoadLevel("Menu");
		};
	}

	public void StartGame()
	{
		SoundManager.instance.PlaySFX(SFX.SCREEN_SWITCH);
		this.gameStart.gameObject.SetActive(true);
	}

	/// <summary>
	/// The first enemy appears at GameManager's fixed start position before the first player turn;
	/// later enemies come from EnemyTurnAnimationEnd.
	/// </summary>
	public void StartAnimationEnd()
	{
		this.gameStart.gameObject.SetActive(false);
		GameManager.instance.player.gameObject.SetActive(true);
		GameManager.instance.AddEnemy(GameManager.instance.enemyStartPosition);
		this.StartPlayerTurn();
	}

	public void StartPlayerTurn()
	{
		// The counter is incremented here, so it counts player turns; StartEnemyTurn leaves it
		// unchanged.
		GameManager.instance.turn++;
		this.textTurn.text = GameManager.instance.turn.ToString();
		SoundManager.instance.PlaySFX(SFX.SCREEN_SWITCH);
		this.yourTurn.gameObject.SetActive(true);
	}

	public void YourTurnAnimationEnd()
	{
		this.yourTurn.gameObject.SetActive(false);
		// The state changes only after the banner has finished, so the player's turn begins after
		// the animation.
		GameManager.instance.state = GameState.PLAYER_TURN;
	}

	public void StartEnemyTurn()
	{
		SoundManager.instance.PlaySFX(SFX.SCREEN_SWITCH);
		this.enemyTurn.gameObject.SetActive(true);
	}

	public void EnemyTurnAnimationEnd()
	{
		this.enemyTurn.gameObject.SetActive(false);
		// Each enemy turn adds one more enemy before the state switches to ENEMY_TURN.
		GameManager.instance.AddEnemy();
		GameManager.instance.state = GameState.ENEMY_TURN;
	}

	public void GameOver()
	{
		SoundManager.instance.PlaySFX(SFX.SCREEN_SWITCH);
		this.gameOver.gameObject.SetActive(true);
	}

	public void GameOverAnimationEnd()
	{
		// Music stops and the game-over sound plays as the result panel replaces the banner;
		// SetText fills the panel from GameManager's final score, money, turn and kill counts.
		SoundManager.instance.StopMusic();
		SoundManager.instance.PlaySFX(SFX.SFX_GAMEOVER);
		this.gameOver.gameObject.SetActive(false);
		this.menuResult.gameObject.SetActive(true);
		this.menuResult.SetText();
	}

	public void SetTextTurn(int turn)
	{
		this.textTurn.text = turn.ToString();
	}

	public void SetTextScore(int score)
	{
		// "n0" adds group separators and no decimals, so 12345 shows as 12,345 under an English
		// culture.
		this.textScore.text = score.ToString("n0");
	}

	public void SetTextKill(int kill)
	{
		this.textKill.text = kill.ToString();
	}

	public void SetTextMoney(int money)
	{
		this.textMoney.text = money.ToString("n0");
	}

	public void ShowTutorial()
	{
		Debug.Log("Show Tutorial");
		this.tutorial.gameObject.SetActive(true);
	}

	public void HideTutorial()
	{
		Debug.Log("Hide tutotial");
		this.tutorial.gameObject.SetActive(false);
		// GameManager.StartGame runs before the state is set to START.
		GameManager.instance.StartGame();
		GameManager.instance.state = GameState.START;
	}

	public void BackToMainMenu()
	{
		// Only closes the banners unless the result panel has finished its animation, since
		// Result.OnAnimationEnd is what sets RESULT.
		if (GameManager.instance.state == GameState.RESULT)
		{
			SoundManager.instance.StopMusic();
			SoundManager.instance.PlaySFX(SFX.TAP);
			Attributes.isMenuMusic = false;
			// The reward offer appears only when ResultUtils has cycled to videoAds and the player
			// earned money; otherwise the screen whites out straight away.
			if (ResultUtils.WillSelection() == ResultUtils.RWARIAI.videoAds && GameManager.instance.money > 0)
			{
				if (Attributes.GetTrialState() != 0)
				{
					// The dialog shows the current money and three times that amount, for example
					// 1,200 and 3,600; confirming calls ShowVideoAds and declining calls
					// SkipVideoAds.
					this.tapjoyPopup.Show(GameManager.instance.money.ToString("n0"), (GameManager.instance.money * 3).ToString("n0"), this.ShowVideoAds, this.SkipVideoAds);
				}
				else
				{
					this.whiteout.gameObject.SetActive(true);
				}
			}
			else
			{
				this.whiteout.gameObject.SetActive(true);
			}
		}
		// Runs on every call, including when the state is not RESULT.
		ADGNativeAndroid.instance.HideBanner();
		ADGNativeAndroid.instance.CloseBanners();
	}

	public void ShowVideoAds()
	{
		if (Attributes.GetTrialState() != 0)
		{
			// The tripled amount is recorded before the ad plays, so money of 500 sets rewardMoney
			// to 1500.
			Attributes.tripleReward = true;
			GameManager.rewardMoney = GameManager.instance.money * 3;
			if (AdColonyController.instance.IsHaveAds())
			{
				// The completion callback starts the whiteout, so the scene change waits for the
				// ad to finish; the null check covers the whiteout having been destroyed by then.
				AdColonyController.instance.Play(delegate
				{
					if (this.whiteout != null)
					{
						this.whiteout.gameObject.SetActive(true);
					}
				});
			}
			else
			{
				// When AdColonyController has no ad, a PlayerPrefs flag is set and the Tapjoy
				// placement is shown; this branch does not start the whiteout itself.
				PlayerPrefs.SetInt("check_tapjoy", 1);
				TapjoyController.instance.ShowTapjoyPlacement();
			}
		}
	}

	public void SkipVideoAds()
	{
		this.whiteout.gameObject.SetActive(true);
	}

	public void ShowPinkPopup(string title, string content)
	{
		this.pinkOkPopup.Show(title, content);
	}

	public void ShowPinkPopup(string title, string content, Action callback)
	{
		this.pinkOkPopup.Show(title, content, callback);
	}

	public void ShowBluePopup(string title, string content)
	{
		this.bluePopup.Show(title, content);
	}

	public void ShowYellowPopup(string title, string content)
	{
		this.yellowPopup.Show(title, content);
	}

	public void ShowYellowPopup(string title, string content, Action action)
	{
		this.yellowPopup.Show(title, content, action);
	}
}
