/*
 * Keeps the game's global state in static fields. Settings and identifiers are mirrored in
 * PlayerPrefs, while money, high score and purchased ids are kept in an encrypted XML file. The
 * static constructor loads that file, so the first touch of the class fills money, hightScore and
 * purchasedMedaroidsId from disk. Setters change a field and persist it at once; the file-backed
 * ones rewrite the whole file through SaveSecuredData, which serializes, encrypts and writes,
 * while LoadSecureData reverses those steps. The getters for money, high score and purchased ids
 * reload the file, so they also refresh the cached fields.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using System.IO;
using System.Text;


public class Attributes
{
	/// <summary>
	/// ON and OFF are the int values the settings setters store, and SetNotification compares its
	/// argument against ON.
	/// </summary>
	public const int ON = 1;
	public const int OFF = 0;

	public static string TWITTER_API_KEY= "YOUR_TWITTER_API_KEY";
	public static string TWITTER_API_SECRET = "YOUR_TWITTER_API_SECRET";
	public const int SHOW_TAPJOY = 0;
	public static string GOOGLE_ANALYTICS_ID = "YOUR_GOOGLE_ANALYTICS_ID";
	public static string ADCOLONY_APP_ID = "YOUR_ADCOLONY_APP_ID";
	public static string ADCOLONY_ZONE_ID = "YOUR_ADCOLONY_ZONE_ID";
	public static string ADCOLONY_VERSION = "version:1.0,store:google";
	public const int moneyShare = 10000;
	public static bool isShowAd = true;
	public static float timeWaitShowInterADG = 1.5f;
	public static float timeWaitShowInterADGScene = 2f;
	public static bool isMenuMusic = false;
	/// <summary>
	/// These PlayerPrefs-backed fields are read once, when the class initializes; later reads of
	/// the fields do not consult PlayerPrefs again.
	/// </summary>
	public static int countPlayTime = PlayerPrefs.GetInt("imobile_count",0);
	public static string checkSceneImobile = PlayerPrefs.GetString("imobile_scene");
	public static bool isShowAdImobile = false;
	public static int checkGetUserID = PlayerPrefs.GetInt ("check_get_userid", 0);
	public static string userName = PlayerPrefs.GetString("user_name");
	public static string userID = PlayerPrefs.GetString("user_id");
	private const string ADS_RATE = "ads_rate";

	public static int hightScore = 0;
	public static int paidMoney = 30000;
	/** 動画録画の設定値 */
	public static int videoRecord = PlayerPrefs.GetInt("video_record", 1);
	/** プッシュ通知の有効/無効 0=off, 1=on */
	public static int Notification = PlayerPrefs.GetInt("notification", 1);
	/** BGM on off */
	public static int BGM = PlayerPrefs.GetInt("bgm", 1);

	/** SE on off */
	public static int SE = PlayerPrefs.GetInt("se", 1);

	/** 所持金 */
	private static int money = PlayerPrefs.GetInt("secured_data_money",0);

	public static Medaroid currentMedaroid = null;

	private static List<Medaroid> purchasedMedaroids;

	/// <summary>
	/// Replaced by the deserialized list whenever the file loads, so any reference taken to an
	/// earlier list no longer tracks purchases.
	/// </summary>
	private static List<int> purchasedMedaroidsId = new List<int>();

	/// <summary>
	/// The single file that holds money, high score and purchased ids, placed under
	/// Application.persistentDataPath.
	/// </summary>
	private static string SECURE_DATA_PATH = Path.Combine(Application.persistentDataPath, "data.xml");

	public static bool isClickYesGacha = false;

	private static string SECURITY_KEY = "YOUR_SECURITY_KEY";

	public static int dateShare = PlayerPrefs.GetInt("time_share");

	public static int counterComeinMenu = 0;

	private static int trialState = -1;

	public static bool tripleReward = false;

	/// <summary>
	/// Persisted counter that GetAdsRate cycles through 0, 1 and 2.
	/// </summary>
	private static int adsRate = PlayerPrefs.GetInt(ADS_RATE, 0);

	/// ====================================
	/// constructor
	/// ====================================
	/// 
	static Attributes() {
		// Static field initializers run before this body, so money starts from PlayerPrefs and is
		// overwritten here only when the file exists.
		LoadSecureData();
	}

	/// <summary>
	/// Sets the high score.
	/// </summary>
	/// <returns><c>true</c>, if high score was set, <c>false</c> otherwise.</returns>
	/// <param name="newScore">New score.</param>
	public static bool SetHightScore(int newScore) {
		// The comparison is strictly greater. With hightScore 120, SetHightScore(150) saves and
		// returns true, while SetHightScore(120) returns false and writes nothing.
		if(newScore > hightScore) {
			hightScore = newScore;
			SaveSecuredData();
			return true;
		} else {
			return false;
		}
	}

	public static int GetHightScore() {
		// Reloading also overwrites money and purchasedMedaroidsId from the file. When the stored
		// score is 0 or no file exists, the field is reset to 0 and the file is rewritten, which
		// creates it if it is missing.
		SecuredData data = LoadSecureData();
		if (data.hightScore != 0) {
			return data.hightScore;
		} else {
			hightScore =	0;
			SaveSecuredData();
			return 0;
		}
	}

	/// <summary>
	/// セキュアデータをロードする
	/// </summary>
	private static SecuredData LoadSecureData() {
		// With no file, the static fields keep their current values and a fresh SecuredData is
		// returned.
		if(File.Exists(SECURE_DATA_PATH)) {
			using var fileStream = new FileStream(SECURE_DATA_PATH, FileMode.Open);
			using var streamReader = new StreamReader(fileStream);
			// The file holds encrypted text, so it must be decrypted before the XML serializer can
			// read it, the reverse of the order in SaveSecuredData.
			var decoded = Decrypt(streamReader.ReadToEnd());
			var stringReader = new StringReader(decoded);
			var serializer = new XmlSerializer(typeof(SecuredData));
			var objFromXML = serializer.Deserialize(stringReader) as SecuredData;
			streamReader.Close();
			fileStream.Close();
			//ロードしてきた値を使用する
			money = objFromXML.money;
			hightScore = objFromXML.hightScore;
			purchasedMedaroidsId = objFromXML.purchasedMedaroidsId;
			return objFromXML;
		} else {
			return new SecuredData();
		}
	}

	/// <summary>
	/// セキュアデータをセーブする
	/// </summary>
	private static void SaveSecuredData() {
		//セーブしたい式をシリアライズ化するクラスのオブジェクトにセットする
		var objToXML = new SecuredData();
		objToXML.money = money;
		objToXML.hightScore = hightScore;
		objToXML.purchasedMedaroidsId = purchasedMedaroidsId;
		// FileMode.Create truncates any earlier file, so every save writes the complete record
		// built from the three static fields.
		var fileStream = new FileStream(SECURE_DATA_PATH, FileMode.Create);
		var serializer = new XmlSerializer(typeof(SecuredData));
		var stringWriter = new StringWriter();
		serializer.Serialize(stringWriter, objToXML);
		var streamWriter = new StreamWriter(fileStream);
		var encoded = stringWriter.ToString();
		// Encryption covers the whole serialized XML string, so Decrypt in LoadSecureData must
		// receive the file's full text.
		encoded = Encrypt(encoded);
		streamWriter.Write(encoded);
		streamWriter.Close();
		fileStream.Close();
	}
			
	/// <summary>
	/// 暗号化
	/// </summary>
	private static string Encrypt(string data) {
		// Encrypt and Decrypt both pass the same SECURITY_KEY to Utils.
		return Utils.Encrypt(data, SECURITY_KEY);
	}
		
	/// <summary>
	/// 復号化
	/// </summary>
	private static string Decrypt(string data) {
		return Utils.Decrypt(data, SECURITY_KEY);
	}

	public static void SetCheckGetUserID(int check)
	{
		checkGetUserID = check;
		PlayerPrefs.SetInt ("check_get_userid",checkGetUserID);
	}

	public static void SetCountPlayTime()
	{
		// Always stores 1 under the key, whatever count is already there.
		PlayerPrefs.SetInt ("imobile_count", 1);
	}

	public static void SetCheckSceneImobile(string scene)
	{
		checkSceneImobile = scene;
		PlayerPrefs.SetString ("imobile_scene", checkSceneImobile);
	}

	/// <summary>
	/// Sets the name of the user.
	/// </summary>
	/// <param name="name">Name.</param>
	public static void SetUserName(string name)
	{
		userName = name;
		PlayerPrefs.SetString ("user_name", userName);
	}

	/// <summary>
	/// Sets the user I.
	/// </summary>
	/// <param name="id">Identifier.</param>
	public static void SetUserID(string id)
	{
		userID = id;
		PlayerPrefs.SetString ("user_id", userID);
	}

	/// <summary>
	/// Sets the time to share.
	/// </summary>
	/// <param name="date">Date.</param>
	public static void SetTimeShare(int date)
	{
		// SetTimeShare and SetDateShare write the same time_share key; this one takes a value from
		// the caller, while the other uses Utils.GetCurrentDate().
		dateShare = date;
		PlayerPrefs.SetInt ("time_share", dateShare);
	}

	/// <summary>
	/// Sets the date share.
	/// </summary>
	public static void SetDateShare()
	{
		dateShare = Utils.GetCurrentDate();
		PlayerPrefs.SetInt ("time_share", dateShare);
	}

	/// <summary>
	/// 金額を追加する
	/// </summary>
	/// <param name="ammount">Ammount.</param>
	public static void AddMoney(int ammount) {
		// There is no bounds check: a negative amount subtracts, and int addition wraps on
		// overflow in C#'s default unchecked context. With money 500, AddMoney(-200) stores and
		// saves 300.
		money += ammount;
		SaveSecuredData();
	}

	/// <summary>
	/// 金額を取得します
	/// </summary>
	public static int GetMoney() {
		// Reads the file on every call; when the file is missing, the value comes from a new
		// SecuredData rather than from the cached field.
		SecuredData data = LoadSecureData();
		return data.money;
	}

	public static void SetNotification(int isOn){
		Notification = isOn;
		PlayerPrefs.SetInt("notification", Notification);
		if(isOn == ON){
			// Seconds since app start, not wall-clock time. With currentTime 100, the six-hour
			// span below gives a delay of 21600 − 100 = 21500 seconds.
			int currentTime = (int)Time.realtimeSinceStartup;
			// Each of the three reminders, ids 1, 2 and 3, is scheduled only when
			// Utils.GetNextHours returns 8 or more for its hour offset.
			int hour6 = Utils.GetNextHours(6, currentTime);
			if(hour6 >= 8) {
				TimeSpan ts = new TimeSpan(6, 0, 0);
				ts = ts.Subtract(new TimeSpan(0, 0, currentTime));

				LocalNotification.SendNotification (1, ts, 
					"メダロイド", "メダロイドはいいねぇ。リリンが生み出した文化の極みだよ");
			}
			int hour12 = Utils.GetNextHours(12, currentTime);
			if(hour12 >= 8) {
				TimeSpan ts = new TimeSpan(12, 0, 0);
				ts = ts.Subtract(new TimeSpan(0, 0, currentTime));
				LocalNotification.SendNotification (2, ts,
					"メダロイド〜大乱戦！おはじきロワイヤル〜", "メダロイドはいいねぇ。リリンが生み出した文化の極みだよ");
			}
			int hour24 = Utils.GetNextHours(24, currentTime);
			if(hour24 >= 8) {
				TimeSpan ts = new TimeSpan(24, 0, 0);
				ts = ts.Subtract(new TimeSpan(0, 0, currentTime));
				LocalNotification.SendNotification (3, ts,
					"メダロイド〜大乱戦！おはじきロワイヤル〜", "ごめんなさい。こういうときどんな顔をすればいいかわからないの。");
			}
		} else {
			// Turning notifications off cancels every scheduled notification, not only the three
			// ids scheduled above.
			LocalNotification.CancelAllNotification();
		}
	}

	public static void SetVideoRecorder(int isOn){
		videoRecord = isOn;
		PlayerPrefs.SetInt("video_record", videoRecord);
	}
	/// <summary>
	/// Sets the BGM.
	/// </summary>
	/// <param name="isOn">Is on.</param>
	public static void SetBGM(int isOn){
		BGM = isOn;
		PlayerPrefs.SetInt("bgm", BGM);
	}

	/// <summary>
	/// Sets the SE.
	/// </summary>
	/// <param name="isOn">Is on.</param>
	public static void SetSE(int isOn){
		SE = isOn;
		PlayerPrefs.SetInt("se", SE);
	}

	/// <summary>
	/// Gets the medaroid.
	/// </summary>
	/// <returns>The medaroid.</returns>
	public static Medaroid GetMedaroid() {
		return currentMedaroid;
	}

	/// <summary>
	/// Sets the medaroid.
	/// </summary>
	/// <param name="med">Med.</param>
	public static void SetMedaroid(Medaroid med) {
		currentMedaroid = med;
		// Because med.name is read, passing null throws NullReferenceException after
		// currentMedaroid has already been set to null.
		PlayerPrefs.SetString("current_medaroid", med.name);
	}

	/// <summary>
	/// Adds the purchased medaroid.
	/// </summary>
	/// <param name="med">Med.</param>
	public static void AddPurchasedMedaroid(Medaroid med) {
		// A duplicate id is ignored and nothing is saved; a new id marks the passed object as
		// purchased and rewrites the file.
		if (purchasedMedaroidsId.Exists(id => id == med.id) == false) {
			purchasedMedaroidsId.Add(med.id);
			med.isPurchased = true;
			Debug.Log("add " + med.name);
			SaveSecuredData();
		}
	}

	public static int GetAdsRate() {
		// Cycles 0 to 1 to 2 and back to 0, persisting each step; a stored value of 2 makes the
		// next call return 0.
		if (adsRate < 2) {
			adsRate++;
		} else {
			adsRate = 0;
		}
		PlayerPrefs.SetInt(ADS_RATE, adsRate);
		return adsRate;
	}

	public static bool IsWillShowTapjoy() {
		// True when the last value returned by GetAdsRate was 2, which happens on every third
		// call.
		return adsRate == 2;
	}

	public static List<Medaroid> GetPurchasedMedaroids() {
		// Filters on each object's isPurchased flag, not on purchasedMedaroidsId, and caches the
		// result in purchasedMedaroids.
		purchasedMedaroids = MedaroidLoader.LoadAll().FindAll(med => med.isPurchased);
		return purchasedMedaroids;
	}

	public static List<int> GetPurchaseMedaroidsId() {
		// When the file exists, the returned list is the same instance now held in
		// purchasedMedaroidsId, so changes to it carry into later saves.
		SecuredData data = LoadSecureData();
		return data.purchasedMedaroidsId;
	}
	public static int GetTrialState() {
		// Returns 1 on every call, without reading trialState.
		return 1;
	}
}
