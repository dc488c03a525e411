/*
 * Checks that Attributes' money, high score and unlocks survive a second Game over the same data
 * folder. It also checks that the saved file is not plain text, and that MedaroidLoader builds a
 * full roster.
 */
using System.Collections;
using Xunit;

public class SaveDataTests
{
	[Fact]
	public void MoneyHighScoreAndUnlocksSurviveAReloadOfTheEncryptedFile()
	{
		var first = new Game();
		first.Call("Attributes", "AddMoney", 1234);
		// SetHightScore keeps 500 and refuses 300, returning false for a lower score.
		Assert.True((bool)first.Call("Attributes", "SetHightScore", 500));
		Assert.False((bool)first.Call("Attributes", "SetHightScore", 300));
		var roster = (IList)first.Call("MedaroidLoader", "LoadAll");
		// roster[5] has id 6. Together with id 1, owned from the start, the purchased list reads 1
		// and 6 after the reload.
		first.Call("Attributes", "AddPurchasedMedaroid", roster[5]);

		var again = new Game(first.Data);
		Assert.Equal(1234, again.Call("Attributes", "GetMoney"));
		Assert.Equal(500, again.Call("Attributes", "GetHightScore"));
		Assert.Equal(new[] { 6 }, (IEnumerable<int>)again.Call("Attributes", "GetPurchaseMedaroidsId"));
		var reloaded = (IList)again.Call("MedaroidLoader", "LoadAll");
		Assert.True((bool)Game.Field(reloaded[5], "isPurchased"));
		Assert.Equal(new[] { 1, 6 }, ((IList)again.Call("Attributes", "GetPurchasedMedaroids")).Cast<object>().Select(m => (int)Game.Field(m, "id")));

		string file = File.ReadAllText(Path.Combine(first.Data, "data.xml"));
		// The file holds no '<' and no plain 1234, so the XML is stored in encoded form.
		Assert.DoesNotContain("<", file);
		Assert.DoesNotContain("1234", file);
	}

	[Fact]
	public void TheRosterHasAHundredCharactersTheFirstOwnedEachWithASprite()
	{
		var game = new Game();
		var roster = ((IList)game.Call("MedaroidLoader", "LoadAll")).Cast<object>().ToList();
		Assert.Equal(100, roster.Count);
		Assert.Equal(100, roster.Select(m => Game.Field(m, "id")).Distinct().Count());
		Assert.Equal(100, roster.Select(m => Game.Field(m, "name")).Distinct().Count());
		Assert.Equal(new[] { true }.Concat(Enumerable.Repeat(false, 99)), roster.Select(m => (bool)Game.Field(m, "isPurchased")));
		foreach (var m in roster)
		{
			Assert.NotNull(game.Call("MedaroidLoader", "GetSprite", Game.Field(m, "name")));
			// Every price falls between 100 and 5000.
			Assert.InRange((int)Game.Field(m, "money"), 100, 5000);
		}
		Assert.Equal(roster[0], game.Call("Attributes", "GetMedaroid"));
	}
}
