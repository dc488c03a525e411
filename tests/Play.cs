using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>Plays matches as a player would: reads the pieces off the screen and flicks.</summary>
static class Play
{
	/// <summary>A first launch that signs up, with the stand-in's Random seeded.</summary>
	public static Game SignedIn()
	{
		var game = new Game();
		game.Launch("wait 3", "type NameInput Alice", "tap Login", "wait 2");
		game.Call("UnityEngine.Random", "InitState", 3);
		return game;
	}

	static float Number(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public static List<(float x, float y)> Pieces(string screen, string name)
	{
		return Regex.Matches(screen, "piece " + Regex.Escape(name) + @" \((\S+), (\S+)\)")
			.Select(m => (Number(m.Groups[1].Value), Number(m.Groups[2].Value))).ToList();
	}

	public static string Text(string screen, string name)
	{
		return Regex.Match(screen, "text " + name + ": (.*)").Groups[1].Value;
	}

	public static int Amount(string screen, string name)
	{
		return int.Parse(Text(screen, name), NumberStyles.AllowThousands, CultureInfo.InvariantCulture);
	}

	/// <summary>Sets a piece down at rest, as a board is laid out before a turn.</summary>
	public static void Place(object piece, float x, float y)
	{
		object transform = piece.GetType().GetProperty("transform").GetValue(piece), body = Game.Field(piece, "controller");
		var position = transform.GetType().GetProperty("position");
		position.SetValue(transform, Activator.CreateInstance(position.PropertyType, x, y, 0f));
		body.GetType().GetField("velocity").SetValue(body, Activator.CreateInstance(body.GetType().GetField("velocity").FieldType));
	}

	static object Manager(Game game) { return game.Get("GameManager", "instance"); }

	/// <summary>Waits until the player may flick (true) or the result is up (false).</summary>
	public static bool Turn(Game game)
	{
		for (int i = 0; i < 200; i++)
		{
			string state = Game.Field(Manager(game), "state").ToString();
			if (state == "RESULT") return false;
			if (state == "PLAYER_TURN" && (bool)Game.Field(Manager(game), "waitForInput")) return true;
			game.Run("wait 0.5");
		}
		throw new TimeoutException("no turn");
	}

	/// <summary>A swipe through the player's piece toward the point.</summary>
	public static void Flick(Game game, float x, float y)
	{
		var p = Pieces(game.Run("show"), "Player")[0];
		float dx = x - p.x, dy = y - p.y, length = MathF.Sqrt(dx * dx + dy * dy);
		dx /= length;
		dy /= length;
		game.Run(string.Format(CultureInfo.InvariantCulture, "flick {0} {1} {2} {3}", p.x - dx * 1.2f, p.y - dy * 1.2f, p.x + dx * 1.3f, p.y + dy * 1.3f));
	}

	/// <summary>
	/// From the menu, one match: flicks at the nearest enemy until one is knocked out (when kill is
	/// set), then off the board's nearest edge. Returns the result screen.
	/// </summary>
	public static string Match(Game game, bool kill)
	{
		if (game.Run("tap Game", "wait 0.1").Contains("no button")) throw new InvalidOperationException("not on the menu");
		while (Turn(game))
		{
			string screen = game.Run("show");
			var p = Pieces(screen, "Player")[0];
			if (kill && Text(screen, "Kill") == "0")
			{
				var enemy = Pieces(screen, "Enemy(Clone)").OrderBy(e => Math.Abs(e.x - p.x) + Math.Abs(e.y - p.y)).First();
				Flick(game, enemy.x, enemy.y);
			}
			else if (3 - Math.Abs(p.x) < 5.5 - Math.Abs(p.y))
				Flick(game, p.x + Math.Sign(p.x + 0.01f) * 10, p.y);
			else
				Flick(game, p.x, p.y + Math.Sign(p.y + 0.01f) * 10);
		}
		return game.Run("show");
	}
}
