/*
 * Keeps game balance values that Enemy and other classes read through the singleton instance. At
 * Start the object is kept across scene loads, and the field defaults are overwritten with values
 * downloaded as JSON. Download and parsing run synchronously inside Start. Only a WebException is
 * caught, and in that case the defaults stay in place.
 */
using System;
using System.Net;
using System.Text;

using System.Collections;
using MiniJSON;

public class GameBalancerController : Singleton<GameBalancerController>
{
    public float playerAssistance;
    public int playerWeightRate = 2;
    public int enemyWeightRate = 1;
    
    /// <summary>
    /// Half-width of the random angle range that Enemy.Move draws from.
    /// </summary>
    public float moveAngle = 7f;
    /// <summary>
    /// Together with maxSpeedRangleEnemy, bounds the random multiplier in an enemy's push.
    /// </summary>
    public float minSpeedRangeEnemy = 1.5f;
    public float maxSpeedRangleEnemy = 1.6f;

    public float enemySpeedRate = 1.8f;
    public float playerSpeedRate = 2.5f;

    public float enemyLinearDrag = 2.5f;
    public float playerLinearDrag = 3.0f;

    public float enemyMinSpeed = 5.0f;
    public float enemyMaxSpeed = 10.0f;

    public float playerMinSpeed = 1.0f;
    public float playerMaxSpeed = 15.0f;

    /// <summary>
    /// Five entries, replaced by starValue1 to starValue5 from the JSON.
    /// </summary>
    public float[] starsValue = { 1f, 2f, 3f, 4f, 5f };

    // Use this for initialization
    private void Start()
    {
        DontDestroyOnLoad(gameObject);
        LoadSetting();
    }

    private void LoadSetting()
    {
        try
        {
            WebClient webClient = new WebClient();

            // Appending the current time as a query value makes each request URL differ.
            string url = "http://balance.example/res/BalanceTest.json" + "?junk=" + DateTime.Now;

            // DownloadData blocks until the whole response arrives.
            byte[] buffer = webClient.DownloadData(url);
            UTF8Encoding encoding = new UTF8Encoding();
            string result = encoding.GetString(buffer);

            Parser(result);
        }
        catch(WebException e)
        {
            UnityEngine.Debug.Log(e);
        }
    }

    private void Parser(string result)
    {
        if(result == null)
            return;
        UnityEngine.Debug.Log(result);
        // Input that is not a JSON object ends parsing with no field changed.
        var json = Json.Deserialize(result) as IDictionary;
        if (json == null) return;
        // Fields are set one after another, so if a key lookup or parse throws midway, earlier
        // fields keep the new values and later ones keep their old values.
        playerWeightRate = int.Parse(json["playerWeightRate"].ToString());
        enemyWeightRate = int.Parse(json["enemyWeightRate"].ToString());
        moveAngle = float.Parse(json["moveAngle"].ToString());
        minSpeedRangeEnemy = float.Parse(json["minSpeedRangeEnemy"].ToString());
        maxSpeedRangleEnemy = float.Parse(json["maxSpeedRangleEnemy"].ToString());
        enemySpeedRate = float.Parse(json["enemySpeedRate"].ToString());
        playerSpeedRate = float.Parse(json["playerSpeedRate"].ToString());
        enemyLinearDrag = float.Parse(json["enemyLinearDrag"].ToString());
        playerLinearDrag = float.Parse(json["playerLinearDrag"].ToString());
        enemyMinSpeed = float.Parse(json["enemyMinSpeed"].ToString());
        enemyMaxSpeed = float.Parse(json["enemyMaxSpeed"].ToString());
        playerMinSpeed = float.Parse(json["playerMinSpeed"].ToString());
        playerMaxSpeed = float.Parse(json["playerMaxSpeed"].ToString());

        playerAssistance = float.Parse(json["playerAssistance"].ToString());
        starsValue[0] = float.Parse(json["starValue1"].ToString());
        starsValue[1] = float.Parse(json["starValue2"].ToString());
        starsValue[2] = float.Parse(json["starValue3"].ToString());
        starsValue[3] = float.Parse(json["starValue4"].ToString());
        starsValue[4] = float.Parse(json["starValue5"].ToString());

        UnityEngine.Debug.Log("Parser finish");
    }
}
