/*
 * Drives the collection, gacha, settings and reminder flows through Game's text commands, then
 * checks the printed screen text and what Attributes reports. Every test starts from
 * Play.SignedIn, so the player has signed up and Random is seeded, which makes draws repeatable.
 * SignedIn(money) adds coins on top of that. The weight test reaches into the live GachaController
 * by reflection to call its draw directly. The settings test starts a second Game over the same
 * data folder to see what a restart keeps.
 */
using System.Collections;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

public class CollectionTests
{
	/// <summary>
	/// Zero or less skips AddMoney, so the balance stays at what sign-up left.
	/// </summary>
	static Game SignedIn(int money)
	{
		Game game = Play.SignedIn();
		if (money > 0) game.Call("Attributes", "AddMoney", money);
		return game;
	}

	/// <summary>The collection's button for a character: rows of two, Left#k and Right#k.</summary>
	static string Item(int id) { return (id % 2 == 1 ? "Left#" : "Right#") + (id + 1) / 2; }

	[Fact]
	public void ADrawUnlocksACharacterThatTheCollectionSetsAsTheNextPiece()
	{
		Game game = SignedIn(30000);
		// After this one draw, GetMoney reads 0, so the draw took exactly the balance the test set
		// up.
		Assert.Contains("button GachaPopupYes", game.Run("tap Gacha", "wait 0.1", "tap Draw", "show"));
		string drawn = game.Run("tap GachaPopupYes", "wait 2.1", "show");
		string name = Play.Text(drawn, "GachaName");
		// Accepts Robo 002 up to Robo 100, but not Robo 001, which the player owns from the start.
		Assert.Matches("^Robo 0(0[2-9]|[1-9][0-9])|Robo 100$", name);
		Assert.Contains("image GachaMark: NEW", drawn);
		Assert.Equal(0, game.Call("Attributes", "GetMoney"));

		// With the balance at zero, a second Draw opens the shop popup in place of the
		// confirmation popup.
		string again = game.Run("wait 4", "tap DrawAgain", "wait 0.1", "tap Draw", "show");
		Assert.Contains("button ShopPopupYes", again);
		Assert.DoesNotContain("GachaPopupYes", again);

		string collection = game.Run("tap GachaBack", "wait 0.1", "tap Collection", "wait 0.1", "show");
		// Of the 100 pictures, 98 are locked: the starting character and the one just drawn are
		// not.
		Assert.Equal(100, Regex.Matches(collection, "image Picture: ").Count);
		Assert.Equal(98, Regex.Matches(collection, "image Picture: Locked").Count);
		Assert.Contains("image Picture: " + name, collection);
		Assert.Contains("text SelectedName: Robo 001", collection);
		// Substring(5) drops "Robo ", so "Robo 037" parses to 37, and Item(37) gives Left#19, the
		// left button of row 19.
		int id = int.Parse(name.Substring(5));
		string chosen = game.Run("tap " + Item(id), "tap SetPiece", "show");
		Assert.Contains("text SelectedName: " + name, chosen);
		Assert.Contains("text SetMessage: " + name + "をセットしました", chosen);
		game.Run("tap SetOK");
		// Once the drawn character is set, the player's piece line in the Game scene carries its
		// name.
		Assert.Matches("piece Player .* " + name, game.Run("tap CollectionBack", "wait 0.1", "tap Game", "wait 3", "show"));
	}

	[Fact]
	public void TheCollectionScrollsAndOffersTheGachaForALockedCharacter()
	{
		Game game = SignedIn(0);
		// The container starts at 3820. ScrollRight moves it 600 to 3220, and ScrollLeft lands on
		// 3805, not back at 3820.
		Assert.Contains("scroll Container: 3820", game.Run("tap Collection", "wait 0.1", "show"));
		Assert.Contains("scroll Container: 3220", game.Run("tap ScrollRight", "wait 1", "show"));
		Assert.Contains("scroll Container: 3805", game.Run("tap ScrollLeft", "wait 1", "show"));
		// Item(2) is Right#1. Character 2 is still locked here, so tapping it asks whether to get
		// it.
		Assert.Contains("text GetNewText", game.Run("tap " + Item(2), "wait 0.1", "show"));
		Assert.DoesNotContain("GetNewText", game.Run("tap GetNewNo", "wait 0.1", "show"));
		Assert.Contains("scene: Gacha", game.Run("tap " + Item(2), "wait 0.1", "tap GetNewYes", "wait 0.1", "show"));
		Assert.Contains("scene: Medaroid", game.Run("tap GachaBack", "wait 0.1", "show"));
	}

	[Fact]
	public void EachCharacterIsDrawnInProportionToItsWeight()
	{
		Game game = SignedIn(30000);
		// Drawing once through the screens brings up the gacha scene, so Find returns a live
		// GachaController.
		game.Run("tap Gacha", "wait 0.1", "tap Draw", "tap GachaPopupYes", "wait 2.1");
		object gacha = game.Find("GachaController");
		// With these flags the lookups find only non-public instance members; otherwise GetField
		// and GetMethod return null.
		const BindingFlags own = BindingFlags.Instance | BindingFlags.NonPublic;
		var weights = (float[])gacha.GetType().GetField("arrayPercent", own).GetValue(gacha);
		float total = weights.Sum();
		MethodInfo draw = gacha.GetType().GetMethod("RandomController", own);
		var counts = new int[100];
		const int draws = 30000;
		for (int i = 0; i < draws; i++)
		{
			draw.Invoke(gacha, null);
			// index holds the 0-based pick of the last draw.
			counts[(int)gacha.GetType().GetField("index", own).GetValue(gacha)]++;
		}
		for (int i = 0; i < 100; i++)
		{
			// With a weight of 1 out of a total of 100, 300 draws are expected. The bound 5·√300 ≈
			// 87 then accepts 214 to 386.
			double expected = draws * weights[i] / total;
			Assert.True(Math.Abs(counts[i] - expected) < 5 * Math.Sqrt(expected), $"character {i + 1}: {counts[i]} draws, {expected:F0} expected");
		}
	}

	[Fact]
	public void OfferWallCoinsArePaidThroughThePopupOnTheMenuAndTheGachaMenu()
	{
		Game game = SignedIn(0);
		// With no pending award, the shop shows no purple popup.
		Assert.DoesNotContain("PurplePopup", game.Run("tap Shop", "wait 0.2", "show"));
		game.Call("TapjoyUnity.Tapjoy", "AwardCurrency", 5000);
		// The award appears with a thousands separator, and OK adds it to the balance.
		Assert.Equal("5,000", Play.Text(game.Run("tap Shop", "wait 0.2", "show"), "PurplePopupText"));
		Assert.Contains("text Money: 5,000", game.Run("tap PurplePopupOK", "show"));

		game.Call("TapjoyUnity.Tapjoy", "AwardCurrency", 700);
		// On the gacha side, Draw then ShopPopupYes shows the pending award in the pink popup.
		Assert.Equal("700", Play.Text(game.Run("tap Gacha", "wait 0.1", "tap Draw", "tap ShopPopupYes", "wait 0.2", "show"), "PinkPopupText"));
		Assert.Contains("text GachaMoney: 5,700", game.Run("tap PinkPopupOK", "show"));
	}
}

public class SettingTests
{
	[Fact]
	public void SettingsApplyAtOnceAndAreKeptAfterARestart()
	{
		Game game = Play.SignedIn();
		string before = game.Run("tap Settings", "wait 0.1", "show");
		// A fresh sign-up has all four toggles on.
		foreach (string toggle in new[] { "Notification", "VideoRecorder", "BGM", "SE" }) Assert.Contains("toggle " + toggle + ": on", before);
		string after = game.Run("toggle BGM", "toggle SE", "toggle VideoRecorder", "show");
		// Turning BGM off mutes the menu music but leaves it playing.
		Assert.Contains("audio Music: BGM_MENU playing muted", after);
		Assert.Matches("audio SE: .* muted", after);
		Assert.Equal(0, game.Get("Attributes", "videoRecord"));

		// A new Game over the same folder reloads every static, so only what was saved there
		// carries over.
		var again = new Game(game.Data);
		string kept = again.Launch("wait 3", "tap Settings", "wait 0.1", "show");
		Assert.Contains("toggle BGM: off", kept);
		Assert.Contains("toggle SE: off", kept);
		Assert.Contains("toggle VideoRecorder: off", kept);
		Assert.Contains("toggle Notification: on", kept);
		Assert.DoesNotContain("audio Music: BGM_MENU playing", kept);
		// Turning BGM back on after the restart starts the menu music.
		Assert.Contains("audio Music: BGM_MENU playing", again.Run("toggle BGM", "show"));
	}

	[Fact]
	public void RemindersComeSixTwelveAndTwentyFourHoursAfterStartAndFortyEightAndSeventyTwoAfterQuit()
	{
		Game game = Play.SignedIn();
		game.Run("tap Settings", "wait 0.1");
		// Turning reminders off cancels them, id 5 among them.
		Assert.Contains(".cancelNotification(5)", game.Run("toggle Notification"));
		string on = game.Run("toggle Notification");
		// Delays count from launch, so each start-time reminder is due hours·3600 − start seconds
		// from now.
		int start = (int)(float)game.Call("UnityEngine.Time", "get_realtimeSinceStartup");
		foreach (int hours in new[] { 6, 12, 24 })
		{
			int id = hours == 6 ? 1 : hours == 12 ? 2 : 3;
			// A reminder is set only if its hour is 8 or later. With a launch at 01:59, the 6-hour
			// one falls at 07:59 and is skipped.
			if (DateTime.Now.AddSeconds(-start).AddHours(hours).Hour >= 8)
				Assert.Contains($".setNotification({id}, {hours * 3600 - start}, ", on);
			else
				Assert.DoesNotContain($".setNotification({id}, ", on);
		}
		string quit = game.Run("quit");
		// On quit, ids 4 and 5 are due 172800 and 259200 seconds later, which is 48 and 72 hours.
		Assert.Contains(".setNotification(4, 172800, ", quit);
		Assert.Contains(".setNotification(5, 259200, ", quit);
	}
}
