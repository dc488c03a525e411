/*
 * Runs a turn-based match through a state machine read every frame in Update. In PLAYER_TURN it
 * polls touch input until waitForInput turns false or no enemies remain, then, after 1 s, hands
 * over to the enemy turn through the UI. In ENEMY_TURN it starts MoveAllEnemies once, which moves
 * the enemies one by one and then calls StartPlayerTurn. GAMEOVER runs GameOver a single time and
 * parks in WAITING. Enemies sit in a linked list, and each Enemy keeps its own node, so KnockOut
 * can remove itself and adjust the move cursor.
 */
using System;
using Kayac.Lobi.SDK;

using UnityEngine;
using LobiMiniJSON;

using System.Collections;
using System.Collections.Generic;

public class GameManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake; other classes reach the manager through it.
    /// </summary>
    public static GameManager instance = null;
    
    // GA

    private GoogleAnalyticsV3 googleAnalytics;

    // END GA

    // gameplay

    public GameState state;

    public GameObject enemyPrefabs;

    public PlayerController player;

    public bool highScore = false;

    public Enemy currentEnemy = null;

    /// <summary>
    /// Cursor of MoveAllEnemies; Enemy.KnockOut advances it when the knocked-out enemy sits on it.
    /// </summary>
    public LinkedListNode<Enemy> currentEnemyNode = null;

    public int currentEnemyIndex = 0;

    /// <summary>
    /// Set by the first TakeScreenshot call, after which further calls start nothing.
    /// </summary>
    private bool isPost = false;

    public BoardController board;

    /// <summary>
    /// Static so that Enemy.Move can check it; Start resets it to false.
    /// </summary>
    public static bool isGameOver = false;

    public Medaroid[] medaroids;

    public bool isEnemyTurn = false;

    public int turn = 0;
    public int score = 0;
    public int money = 0;
    public int kill = 0;

    
    public static Texture2D screenshotTexture;
    public static int rewardMoney;

    /// <summary>
    /// While true in PLAYER_TURN, Update polls touch input each frame; once false, the turn ends.
    /// </summary>
    public bool waitForInput = true;

    /// <summary>
    /// The order of this list is the order in which enemies move.
    /// </summary>
    public LinkedList<Enemy> enemies = new LinkedList<Enemy>();

    public Vector2 enemyStartPosition = new Vector2(0, 2.8f);


    public static bool isDirectPlayPlacementCalled;

    // Use this for initialization
    void Awake()
    {
        instance = this;

        // GA
        googleAnalytics = GoogleAnalyticsV3.getInstance();
        // END GA
    }

    void Start()
    {
        Select(player);

        isGameOver = false;
        this.medaroids = MedaroidLoader.LoadAll().ToArray();
        if (Attributes.currentMedaroid != null)
        {
            player.SetPlayerMedaroid(Attributes.currentMedaroid);
        }

        // Applies on the first run only: the flag is written at once, so later launches skip the
        // tutorial and call StartGame.
        if (PlayerPrefs.GetInt("show_tutorial", 0) == 0)
        {
            state = GameState.TUTORIAL;
            PlayerPrefs.SetInt("show_tutorial", 1);
            GamePlayUIController.instance.ShowTutorial();
        }
        else
        {
            StartGame();
            state = GameState.START;
        }

        LobiRecordController.instance.StartRecord();

    }

    void Update()
    {
        switch (state)
        {
            case GameState.PLAYER_TURN:
                {
                    // With no enemies left, the turn ends without waiting for input.
                    if (enemies.Count == 0)
                    {
                        waitForInput = false;
                    }

                    if (waitForInput)
                    {
                        CheckInput();
                    }
                    else
                    {
                        Debug.Log("Finish player turn");
                        // DoAfter1s sets WAITING at once, so this branch fires once per turn
                        // instead of every frame.
                        DoAfter1s(FinishPlayerTurn);
                    }

                    break;
                }

            case GameState.ENEMY_TURN:
                {
                    // The coroutine sets isEnemyTurn before its first yield, so later frames do
                    // not start a second one.
                    if (!isEnemyTurn)
                    {
                        StartCoroutine(MoveAllEnemies());
                    }
                    break;
                }

            case GameState.GAMEOVER:
                {
                    isGameOver = true;
                    GameOver();
                    // Leaving GAMEOVER in the same frame makes GameOver run once.
                    state = GameState.WAITING;
                    break;
                }

            case GameState.WAITING:
                break;

            default:
                break;
        }
    }

    public void StartPlayerTurn()
    {
        if (!player.isDead)
        {
            waitForInput = true;
            GamePlayUIController.instance.StartPlayerTurn();
        }
    }

    public void StartGame()
    {
        GamePlayUIController.instance.StartGame();
    }

    public void FinishPlayerTurn()
    {
        if (!player.isDead)
        {
            StartEnemiesTurn();
        }
    }

    public void StartEnemiesTurn()
    {
        if (!player.isDead)
        {
            GamePlayUIController.instance.StartEnemyTurn();
        }
    }

    /// <summary>
    /// Waits 1 s, moves each enemy in list order 1 s apart, then waits 1 s more, so three enemies
    /// take 5 s. It then hands control back through StartPlayerTurn.
    /// </summary>
    private IEnumerator MoveAllEnemies()
    {
        isEnemyTurn = true;
        yield return new WaitForSeconds(1.0f);
        if (this.enemies.Count > 0)
        {
            currentEnemyNode = this.enemies.First;
            while (currentEnemyNode != null) 
            {
                currentEnemy = currentEnemyNode.Value;
                currentEnemy.Move();
                this.currentEnemyNode = currentEnemyNode.Next;
                yield return new WaitForSeconds(1.0f);
            }
        }

        yield return new WaitForSeconds(1.0f);

        Debug.Log("GM: enemies " + enemies.Count);

        // Once the player is dead, the game-over path owns the state.
        if (!player.isDead)
            state = GameState.WAITING;
        isEnemyTurn = false;
        // StartPlayerTurn does nothing when the player is dead.
        StartPlayerTurn();
    }

    /// <summary>
    /// Named as a string in GameOver's SendRanking calls, together with this GameObject's name.
    /// Status 0 only logs; 100, 102 and every other code show a popup whose close quits the
    /// application.
    /// </summary>
    void SendRankingCallback(string message)
    {
        UnityEngine.Debug.Log("SendRanking: " + message);
        var xParsedJson  = Json.Deserialize(message) as Dictionary<string, object>;
        // status_code must arrive as a JSON string for the cast and int.Parse to succeed.
        var result = int.Parse((string) xParsedJson["status_code"]);

        if (result == 0)
        {
            UnityEngine.Debug.Log("LOBI: Send ranking ok!!!");
        }
        else if (result == 100) //Network is offline
        {
            Debug.Log("Error" + state);
            GamePlayUIController.instance.ShowYellowPopup("メンテナンス", "ネットワークの問題が発生しています。確認してください", () =>
            {
                Application.Quit();
            });
            
        }
        else if (result == 102) //response data is invalid
        {
            Debug.Log("Error: " + state);
            GamePlayUIController.instance.ShowYellowPopup("メンテナンス", "ネットワークの問題が発生しています。確認してください", () =>
            {
                Application.Quit();
            });
        }
        else
        {
            GamePlayUIController.instance.ShowYellowPopup("メンテナンス", "ただいまメンテナンスを行っております。申し訳ございませんが、メンテナンス終了までお待ち下さい。", () =>
            {
                Application.Quit();
            });
        }
    }

    public void TakeScreenshot()
    {
        if (!isPost)
        {
            StartCoroutine(TakeScreenshotCoroutine());
            isPost = true;
        }
    }

    /// <summary>
    /// Waiting for end of frame lets the frame finish rendering before ReadPixels copies the full
    /// screen into the static RGB24 texture; Apply then commits the pixels.
    /// </summary>
    IEnumerator TakeScreenshotCoroutine()
    {
        yield return new WaitForEndOfFrame();
        int width = Screen.width;
        int height = Screen.height;

        screenshotTexture = new Texture2D(width, height, TextureFormat.RGB24, false);
        screenshotTexture.ReadPixels(new Rect(0, 0, width, height), 0, 0);
        screenshotTexture.Apply();
    }

    void GetRankingCallback(string message)
    {
        UnityEngine.Debug.Log(message);
        var xParsedJson = Json.Deserialize(message) as Dictionary<string, object>;
        var result = int.Parse((string)xParsedJson["status_code"]);
        UnityEngine.Debug.Log("GET RANKING CALLBACK " + result);
    }

    void CheckInput()
    {
        TouchDetection control = TouchDetection.instance;
        control.CheckTouchInput();
    }

    public void AddEnemy()
    {
        this.AddEnemy(board.GetFreeSpace());
    }

    public void AddEnemy(Vector2 pos)
    {
        var enemy = Instantiate(enemyPrefabs, pos, Quaternion.identity) as GameObject;

        var enemyMedaroid = enemy.GetComponent<Enemy>();

        // The int overload of Random.Range excludes its maximum, so any index from 0 to Length - 1
        // can be picked.
        enemyMedaroid.SetMedaroid(medaroids[UnityEngine.Random.Range(0, medaroids.Length)]);

        enemies.AddLast(enemyMedaroid);

        // The node is stored so Enemy.KnockOut can remove this enemy from the list and compare it
        // with currentEnemyNode.
        enemyMedaroid.node = enemies.Last;
    }

    /// <summary>
    /// Reports whether motion has settled: it returns false if any awake enemy moves faster than
    /// 0.01, skips sleeping enemies, and otherwise lets the player's sleep state decide.
    /// </summary>
    bool CheckTurnEnd()
    {
        foreach (var enemy in enemies)
        {
            if (!enemy.GetComponent<Rigidbody2D>().IsSleeping())
            {
                var relative = enemy.GetComponent<Rigidbody2D>().velocity;
                if (relative.magnitude > 0.01f)
                {
                    return false;
                }
            }
        }
        return player.GetComponent<Rigidbody2D>().IsSleeping();
    }

    /// <summary>
    /// Stops recording, shows the result screen after 1 s, banks the run's money, logs four
    /// analytics events and stores the high score. When signed in, it also sends four rankings,
    /// which answer through SendRankingCallback.
    /// </summary>
    private void GameOver()
    {
        LobiRecordController.instance.StopRecord();
        DoAfter1s(GamePlayUIController.instance.GameOver);
        Attributes.AddMoney(money);

        googleAnalytics.LogEvent("Gameplay", "撃破数", "Enemy died=", kill);
        googleAnalytics.LogEvent("Gameplay", "獲得スコア", "Score=", score);
        googleAnalytics.LogEvent("Gameplay", "獲得マニー", "Money=", money);
        googleAnalytics.LogEvent("Gameplay", "ターン数", "Turn=", turn);

        // highScore takes the result of SetHightScore, and the label then shows the stored best.
        highScore = Attributes.SetHightScore(score);
        GamePlayUIController.instance.menuResult.textHightScore.text = Attributes.GetHightScore().ToString();

        if (LobiCoreBridge.IsSignedIn())
        {
            UnityEngine.Debug.Log("LOBI: Send ranking: score:" + score + "|money:" + money + "|kills:" + kill + "|turns:" + turn);
            LobiRankingAPIBridge.SendRanking(name, "SendRankingCallback", "top_score", score);
            LobiRankingAPIBridge.SendRanking(name, "SendRankingCallback", "money", money);
            LobiRankingAPIBridge.SendRanking(name, "SendRankingCallback", "kill", kill);
            LobiRankingAPIBridge.SendRanking(name, "SendRankingCallback", "turn", turn);
        }
    }


    #region Utils

    private void Select(MedaroidGameObject medaroid)
    {
        medaroid.Select();
    }

    private void DoAfter1s(Action action)
    {
        Debug.Log("Do after 1s");
        StartCoroutine(StartAfter1s(action));
    }

    /// <summary>
    /// WAITING is set before the wait, so Update stops dispatching the previous state in the
    /// meantime.
    /// </summary>
    private IEnumerator StartAfter1s(Action action)
    {
        state = GameState.WAITING;
        yield return new WaitForSeconds(1f);
        action();
    }

    #endregion

    public void CheckDateShare()
    {
        GamePlayUIController.instance.loading.SetActive(false);
        // The share reward is granted once per date; the money and the date are saved only when
        // the popup's close action runs.
        if (Attributes.dateShare != Utils.GetCurrentDate())
        {
            // add money
            GamePlayUIController.instance.ShowPinkPopup("成功",
                            "<color=#ff00ffff><size=50>10,000</size></color>\n" + "マニーＧＥTしました", () =>
                            {
                                Attributes.AddMoney(Attributes.moneyShare);
                                Attributes.SetDateShare();
                            });
        }
        else
        {
            GamePlayUIController.instance.ShowPinkPopup("成功", "シェアに成功しました");
        }
    }
}
