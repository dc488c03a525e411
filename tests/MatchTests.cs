using Xunit;

public class MatchTests
{
	static Game SignedIn()
	{
		var game = new Game();
		game.Launch("wait 3", "type NameInput Alice", "tap Login", "wait 2");
		game.Call("UnityEngine.Random", "InitState", 3);
		return game;
	}

	[Fact]
	public void AMatchCountsKnockOutsEndsInTheResultAndKeepsTheBestScore()
	{
		Game game = SignedIn();
		string first = game.Run("tap Game", "wait 0.5", "show");
		Assert.Contains("text Tutorial: TUTORIAL", first);
		string result = Play.Match(game, kill: true);
		Assert.Contains("scene: GamePlay", result);
		int kills = Play.Amount(result, "ResultKill"), money = Play.Amount(result, "ResultMoney"), score = Play.Amount(result, "ResultScore");
		Assert.True(kills >= 1 && money > 0 && score > 0, result);
		Assert.Equal(Play.Text(result, "Kill"), Play.Text(result, "ResultKill"));
		Assert.Equal(Play.Text(result, "Score"), Play.Text(result, "ResultScore"));
		Assert.Equal(score, Play.Amount(result, "ResultHighScore"));
		Assert.Equal(money, game.Call("Attributes", "GetMoney"));
		Assert.Contains("Lobi: ranking top_score got " + score, game.Output);

		string second = game.Run("tap Back", "wait 1", "tap Game", "wait 0.5", "show");
		Assert.DoesNotContain("Tutorial", second);
		string lower = Play.Match(game, kill: false);
		Assert.Equal("0", Play.Text(lower, "ResultScore"));
		Assert.Equal(score, Play.Amount(lower, "ResultHighScore"));
		Assert.Contains("text Money: " + money.ToString("n0"), new Game(game.Data).Launch("wait 3", "show"));
		Assert.DoesNotContain("Exception", game.Output);
	}
}
