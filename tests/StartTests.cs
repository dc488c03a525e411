/*
 * Checks where a launch lands, with and without a saved sign-up, and how sign-up refuses names. It
 * also checks that the menu pays a pending reward once. A second Game over the same folder stands
 * in for a restart.
 */
using Xunit;

public class StartTests
{
	[Fact]
	public void LaunchGoesToLoginWhenSignedOutAndToMenuWhenSignedIn()
	{
		var game = new Game();
		string log = game.Launch("wait 3", "show");
		Assert.Contains("Parser finish", log);
		Assert.Contains("cancelNotification", log);
		Assert.Contains("Tapjoy: connected", log);
		Assert.Contains("AdtechStudio: launch", log);
		Assert.Contains("scene: Login", log);
		Assert.Contains("audio Music: BGM_MENU playing", log);
		game.Run("type NameInput Alice", "tap Login", "wait 2");

		// The sign-up saved by the first launch sends a new launch straight to the menu.
		Assert.Contains("scene: Menu", new Game(game.Data).Launch("wait 3", "show"));
	}

	[Fact]
	public void SignUpRefusesEmptySymbolAndTakenNamesAndRanksANewOne()
	{
		var game = new Game();
		game.Launch("wait 3");
		string empty = game.Run("tap Login", "wait 0.1", "show");
		// The screen prints a line break as backslash-n, which is why the expected text escapes
		// it.
		Assert.Contains("text ErrorText: 名前が空白です\\n入力してください", empty);
		Assert.DoesNotContain("ErrorText", game.Run("tap ErrorOK", "show"));
		Assert.Contains("text ErrorText: 使用できない\\n記号が含まれています", game.Run("type NameInput a@b", "tap Login", "wait 0.1", "show"));
		game.Run("tap ErrorOK");
		Assert.Contains("button Login", game.Run("show"));

		string log = game.Run("type NameInput Alice", "tap Login", "wait 2", "show");
		Assert.Contains("Lobi: ranking top_score got 0", log);
		Assert.Contains("scene: Menu", log);
		string uid = (string)game.Get("Attributes", "userID");
		// userID is 32 lowercase hex digits and is written to prefs.json.
		Assert.Matches("^[0-9a-f]{32}$", uid);
		Assert.Contains(uid, File.ReadAllText(Path.Combine(game.Data, "prefs.json")));

		// Signing up again with a name already used keeps the player on Login with an error.
		string taken = game.Run("scene Login", "type NameInput Alice", "tap Login", "wait 1", "show");
		Assert.Contains("text ErrorText: その名前は既に\\n使われています", taken);
		Assert.Contains("scene: Login", taken);
	}

	[Fact]
	public void MenuPaysARewardLeftByTheLastMatchOnceAndOpensTheCommunity()
	{
		var game = new Game();
		game.Launch("wait 3", "scene Menu", "wait 0.1");
		// Setting rewardMoney by hand stands for money left by a last match. The menu pays it on
		// OK and then clears it.
		game.Set("GameManager", "rewardMoney", 600);
		string offer = game.Run("scene Menu", "wait 0.1", "show");
		Assert.Contains("text PurplePopupText: 600", offer);
		Assert.Contains("text Money: 0", offer);
		Assert.Contains("text Money: 600", game.Run("tap PurplePopupOK", "show"));
		string again = game.Run("scene Menu", "wait 0.1", "show");
		Assert.DoesNotContain("PurplePopup", again);
		Assert.Contains("text Money: 600", again);
		// Community opens an outside page through startActivity.
		Assert.Contains("startActivity", game.Run("tap Community"));
	}
}
