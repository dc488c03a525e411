/*
 * Plays whole matches with Play's helpers, which read piece positions off the screen and flick,
 * and checks the result screen, the kept high score and the money. RewardTests builds on the same
 * flow to check the money offered after a result and for sharing. One test seeds Random with its
 * own value, then moves pieces by hand to stage a knock-out. A second Game over the same data
 * folder checks that the money earned persists.
 */
using System.Globalization;
using System.Text.RegularExpressions;
using Xunit;

public class MatchTests
{
	[Fact]
	public void AMatchCountsKnockOutsEndsInTheResultAndKeepsTheBestScore()
	{
		Game game = Play.SignedIn();
		string result = Play.Match(game, kill: true);
		// The tutorial shows on the first match. The count at the second match proves it shows
		// only once per launch.
		Assert.Contains("Show Tutorial", game.Output);
		Assert.Contains("scene: GamePlay", result);
		int kills = Play.Amount(result, "ResultKill"), money = Play.Amount(result, "ResultMoney"), score = Play.Amount(result, "ResultScore");
		Assert.True(kills >= 1 && money > 0 && score > 0, result);
		Assert.Equal(Play.Text(result, "Kill"), Play.Text(result, "ResultKill"));
		Assert.Equal(Play.Text(result, "Score"), Play.Text(result, "ResultScore"));
		// A first score is also the high score.
		Assert.Equal(score, Play.Amount(result, "ResultHighScore"));
		Assert.Equal(money, game.Call("Attributes", "GetMoney"));
		// The ranking log line shows the score was submitted.
		Assert.Contains("Lobi: ranking top_score got " + score, game.Output);

		game.Run("tap Back", "wait 1");
		string lower = Play.Match(game, kill: false);
		Assert.Single(Regex.Matches(game.Output, "Show Tutorial"));
		// A match with no knock-out scores 0 and leaves the high score unchanged.
		Assert.Equal("0", Play.Text(lower, "ResultScore"));
		Assert.Equal(score, Play.Amount(lower, "ResultHighScore"));
		Assert.Contains("text Money: " + money.ToString("n0"), new Game(game.Data).Launch("wait 3", "show"));
		Assert.DoesNotContain("Exception", game.Output);
	}

	/// <summary>
	/// Seeded so that the player's piece lasts until four enemies are on the board. The first of them
	/// then knocks it off the bottom edge, so the result comes up while the other three still take
	/// their turns.
	/// </summary>
	[Fact]
	public void BackLeavesTheResultWhenThePlayerIsKnockedOutWithEnemiesStillToMove()
	{
		Game game = Play.SignedIn();
		// Seed 37 replaces SignedIn's seed 3 before the match starts.
		game.Call("UnityEngine.Random", "InitState", 37);
		game.Run("tap Game", "wait 0.1");
		object manager = game.Get("GameManager", "instance");
		var enemies = (System.Collections.IEnumerable)Game.Field(manager, "enemies");
		// Each pass waits for the player's turn, flicks toward the centre, then waits for the
		// enemies' turn. It stops once four enemies exist.
		do
		{
			Assert.True(Play.Turn(game));
			Play.Flick(game, 0, 0);
			while (Game.Field(manager, "state").ToString() != "ENEMY_TURN") game.Run("wait 0.1");
		}
		while (enemies.Cast<object>().Count() < 4);
		var order = enemies.Cast<object>().ToList();
		game.Run("wait 0.1");
		// The player is placed just above the bottom edge, with the first enemy above it and the
		// other three at x −2, 0 and 2 near the top.
		Play.Place(Game.Field(manager, "player"), 0, -5.1f);
		Play.Place(order[0], 0, -3.8f);
		for (int i = 1; i < 4; i++) Play.Place(order[i], 2 * i - 4, 4.5f);
		string turn = game.Run("wait 6");
		// Only two enemy moves are logged before recording stops.
		Assert.Equal(2, Regex.Matches(turn.Substring(0, turn.IndexOf("LobiRec: stopped")), "enemy speed").Count);
		Assert.Contains("GM: enemies 4", turn);
		Assert.Contains("scene: Menu", game.Run("tap Back", "wait 1", "show"));
	}

	/// <summary>
	/// After a touch that ended away from the piece, a slow swipe (0.2 a frame) that reaches the piece
	/// on its first move flicks it at the swipe's own speed.
	/// </summary>
	[Fact]
	public void ASwipeFlicksThePieceAtItsOwnSpeed()
	{
		Game game = Play.SignedIn();
		game.Run("tap Game", "wait 0.1");
		Assert.True(Play.Turn(game));
		// The first swipe, from (2,4) to (2.5,4), ends away from the piece.
		var p = Play.Pieces(game.Run("flick 2 4 2.5 4", "show"), "Player")[0];
		// The second swipe runs vertically from 0.6 below the piece to 0.4 above it.
		string flick = game.Run(string.Format(CultureInfo.InvariantCulture, "flick {0} {1} {0} {2}", p.x, p.y - 0.6f, p.y + 0.4f));
		Assert.InRange(float.Parse(Regex.Match(flick, @"player speed (\S+)").Groups[1].Value, CultureInfo.InvariantCulture), 9f, 11f);
	}
}

public class RewardTests
{
	/// <summary>A launch's first result offers nothing; its second, with money earned, offers the video.</summary>
	static (Game game, int before, int money, string offer) SecondResult()
	{
		Game game = Play.SignedIn();
		Play.Match(game, kill: false);
		Assert.Contains("scene: Menu", game.Run("tap Back", "wait 1", "show"));
		int before = (int)game.Call("Attributes", "GetMoney");
		string result = Play.Match(game, kill: true);
		return (game, before, Play.Amount(result, "ResultMoney"), game.Run("tap Back", "wait 0.1", "show"));
	}

	[Fact]
	public void YesToTheVideoOnTheSecondResultPaysThreeTimesTheMatchMoney()
	{
		var (game, before, money, offer) = SecondResult();
		Assert.True(money > 0);
		Assert.Equal(money.ToString("n0"), Play.Text(offer, "TapjoyPopupTitle"));
		// The offer is triple the match money, so 1,200 shows as 3,600.
		Assert.Equal((money * 3).ToString("n0"), Play.Text(offer, "TapjoyPopupText"));
		string menu = game.Run("tap TapjoyPopupYes", "wait 1", "show");
		Assert.Contains("scene: Menu", menu);
		Assert.Equal((money * 3).ToString("n0"), Play.Text(menu, "PurplePopupText"));
		// The triple takes the place of the match money; the balance grows by money·3 alone.
		Assert.Equal(before + money * 3, Play.Amount(game.Run("tap PurplePopupOK", "show"), "Money"));
	}

	[Fact]
	public void NoToTheVideoKeepsTheMatchMoney()
	{
		var (game, before, money, offer) = SecondResult();
		string menu = game.Run("tap TapjoyPopupNo", "wait 1", "show");
		Assert.Contains("scene: Menu", menu);
		Assert.DoesNotContain("PurplePopup", menu);
		Assert.Equal(before + money, Play.Amount(menu, "Money"));
	}

	[Fact]
	public void SharingThePlayVideoPaysTenThousandOnceADayAndNeedsRecording()
	{
		Game game = Play.SignedIn();
		Play.Match(game, kill: false);
		string first = game.Run("tap Share", "wait 0.1", "show");
		Assert.Contains("10,000", Play.Text(first, "PinkPopupText"));
		string again = game.Run("tap PinkPopupOK", "tap Share", "wait 0.1", "show");
		// A second share gets a message but no popup amount.
		Assert.Equal("シェアに成功しました", Play.Text(again, "PinkPopupText"));
		// The balance shows 10,000 only once, so the second share paid nothing.
		Assert.Contains("text Money: 10,000", game.Run("tap PinkPopupOK", "tap Back", "wait 1", "show"));

		game.Call("Attributes", "SetVideoRecorder", 0);
		Play.Match(game, kill: false);
		// With recording off, Share shows the blue popup's message instead of paying.
		Assert.Equal("動画をシェアするには設定画面から録画設定をオンにしてください", Play.Text(game.Run("tap Share", "wait 0.1", "show"), "BluePopupText"));
	}
}
