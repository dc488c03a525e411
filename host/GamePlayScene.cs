/*
 * Builds the gameplay scene: a player piece, an enemy prefab, a camera following the player, the
 * board with trigger boxes around its edge, the game, effect and recording managers, and the UI.
 * Piece builds either side from one pattern, and both sides share one highlighter prefab. Effects
 * are animated prefabs that send OnCollisionAnimationEnd when done. Banner adds a labelled
 * animation for each phase of a match.
 */
using Assets;
using UnityEngine;

public static partial class Scenes
{
	/// <summary>A piece: a body, its circle and a small trigger child named CenterPoint.</summary>
	static T Piece<T>(string name, int layer, GameObject highlighter) where T : MedaroidGameObject
	{
		// Pieces are world objects, so a plain GameObject is used here instead of Make, which
		// would add a RectTransform.
		var go = new GameObject(name);
		go.layer = layer;
		// Only the name "Player" gets the player tag; every other name gets the enemy tag.
		go.tag = name == "Player" ? Strings.TAG_PLAYER : Strings.TAG_ENEMY;
		T piece = go.AddComponent<T>();
		piece.hightlighterPrefab = highlighter;
		go.AddComponent<Rigidbody2D>();
		go.AddComponent<CircleCollider2D>();
		go.AddComponent<SpriteRenderer>();
		// Passing false to SetParent keeps the default local position, so the centre point sits on
		// the piece's own position.
		var center = new GameObject(Strings.NAME_CENTERPOINT);
		center.transform.SetParent(go.transform, false);
		CircleCollider2D point = center.AddComponent<CircleCollider2D>();
		// With a radius of 0.05 and isTrigger set, the centre point only registers overlaps and
		// never pushes other bodies.
		point.radius = 0.05f;
		point.isTrigger = true;
		return piece;
	}

	static GameObject Effect(string name)
	{
		return Runtime.Asset(() =>
		{
			// Animated makes the object inactive, so it is switched back on and instances start
			// playing; each effect lasts 0.3 s.
			GameObject fx = Animated<Effect>(name, null, 0.3f, "OnCollisionAnimationEnd").gameObject;
			fx.SetActive(true);
			return fx;
		});
	}

	static void GamePlay()
	{
		GameObject highlighter = Runtime.Asset(() =>
		{
			var go = new GameObject("Highlighter");
			go.AddComponent<SpriteRenderer>();
			go.AddComponent<MedaroidHightlight>();
			return go;
		});
		// The enemy prefab uses the layer named by Strings.LAYER_MEDAROID, while the player uses
		// the "Player" layer.
		GameObject enemy = Runtime.Asset(() => Piece<Enemy>(Strings.NAME_ENEMT, LayerMask.NameToLayer(Strings.LAYER_MEDAROID), highlighter).gameObject);

		PlayerController player = Piece<PlayerController>(Strings.NAME_PLAYER, LayerMask.NameToLayer("Player"), highlighter);
		player.gameObject.AddComponent<TouchDetection>();
		// The player starts at y = -2.8 and inactive until the game turns it on.
		player.transform.position = new Vector3(0, -2.8f, 0);
		player.gameObject.SetActive(false);

		var camera = new GameObject("Main Camera");
		camera.tag = "MainCamera";
		// The camera sits at z = -10 facing the pieces at z = 0; Flick converts world points
		// through Camera.main.
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<CameraController>().target = player.gameObject;

		// The board's trigger runs along its edge: a box on each side, just past the pieces' bounds.
		var board = new GameObject("Board");
		BoardController boardController = board.AddComponent<BoardController>();
		// The board rectangle starts at the origin and measures 4.4 by 8.4.
		boardController.board = new Rect(0, 0, 4.4f, 8.4f);
		// Side boxes are centred at x = ±3.25 with a width of 0.5, covering 3.0 to 3.5, and are 12
		// tall. Top and bottom boxes are centred at y = ±5.75 with a height of 0.5, covering 5.5
		// to 6.0, and are 7 wide.
		foreach (Vector2[] side in new[] { new[] { new Vector2(3.25f, 0), new Vector2(0.5f, 12) }, new[] { new Vector2(-3.25f, 0), new Vector2(0.5f, 12) },
			new[] { new Vector2(0, 5.75f), new Vector2(7, 0.5f) }, new[] { new Vector2(0, -5.75f), new Vector2(7, 0.5f) } })
		{
			BoxCollider2D edge = board.AddComponent<BoxCollider2D>();
			edge.isTrigger = true;
			edge.offset = side[0];
			edge.size = side[1];
		}

		GameManager manager = Make("GameManager").AddComponent<GameManager>();
		manager.enemyPrefabs = enemy;
		manager.player = player;
		manager.board = boardController;

		EffectManager effects = Make("EffectManager").AddComponent<EffectManager>();
		// Each effect prefab comes from its own Runtime.Asset call.
		effects.fxCollision = Effect("FxCollision");
		effects.fxPlayerDeath = Effect("FxPlayerDeath");
		effects.fxEnemyDeath = Effect("FxEnemyDeath");

		Make("LobiRecordController").AddComponent<LobiRecordController>();

		GamePlayUIController ui = Make("GamePlayUIController").AddComponent<GamePlayUIController>();
		// The tutorial banner runs 2 s; the other banners run 0.5 s.
		ui.tutorial = Banner("Tutorial", "TUTORIAL", 2f);
		ui.gameStart = Banner("StartBanner", "START", 0.5f);
		ui.yourTurn = Banner("YourTurnBanner", "YOUR TURN", 0.5f);
		ui.enemyTurn = Banner("EnemyTurnBanner", "ENEMY TURN", 0.5f);
		ui.gameOver = Banner("GameOverBanner", "GAME OVER", 0.5f);
		ui.menuHUD = Make("HUD");
		// The HUD labels all start at "0".
		ui.textTurn = Label("Turn", ui.menuHUD, "0");
		ui.textScore = Label("Score", ui.menuHUD, "0");
		ui.textKill = Label("Kill", ui.menuHUD, "0");
		ui.textMoney = Label("HUDMoney", ui.menuHUD, "0");

		// The result panel is inactive, animates for 1 s, and holds its labels and buttons as
		// children.
		Result result = ui.menuResult = Animated<Result>("Result", null, 1f);
		result.textScore = Label("ResultScore", result.gameObject);
		result.textHightScore = Label("ResultHighScore", result.gameObject);
		result.textMoney = Label("ResultMoney", result.gameObject);
		result.textTurn = Label("ResultTurn", result.gameObject);
		result.textKill = Label("ResultKill", result.gameObject);
		Press("Back", result.gameObject, ui.BackToMainMenu);
		// LobiRecordController.instance is read only when Share is clicked, not while the scene is
		// built.
		Press("Share", result.gameObject, () => LobiRecordController.instance.PostVideo());

		ui.bluePopup = Dialog<Popup>("BluePopup");
		ui.yellowPopup = Dialog<Popup>("YellowPopup");
		ui.pinkOkPopup = Dialog<Popup>("PinkPopup");
		// Dialog adds no OK button to a YNDialog, so its yes and no buttons are added here.
		YNDialog offer = ui.tapjoyPopup = Dialog<YNDialog>("TapjoyPopup");
		Press("TapjoyPopupYes", offer.gameObject, offer.OnYesButtonClick);
		Press("TapjoyPopupNo", offer.gameObject, offer.OnNoButtonClick);
		// The loading label starts active.
		ui.loading = Label("Loading", null, "Loading...").gameObject;
		ui.whiteout = Animated<AnimationController>("Whiteout", null, 0.5f);
	}

	static AnimationController Banner(string name, string text, float length)
	{
		AnimationController banner = Animated<AnimationController>(name, null, length);
		// The banner's text sits on the banner object itself, so it is shown and hidden with the
		// banner.
		banner.gameObject.AddComponent<UnityEngine.UI.Text>().text = text;
		return banner;
	}
}
