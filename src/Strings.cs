/// <summary>
/// Holds the game's shared text constants: animation, tag, layer and scene names, data keys, audio
/// clip names, share and notification texts, popup and login messages, event labels, ad slot ids
/// and ad layout names. EMAIL_BODY is a static field rather than a constant. It is built once at
/// type initialization, so the date, user name and user id it embeds are the values from that
/// moment, not from when an email is composed. The two share-result templates take the score
/// through placeholder {0} for string.Format.
/// </summary>
public class Strings
{
	public const string FIRST_PLAY = "CountPlay";

	public const string ANIM_CLOSELOGIN = "CloseLogin";
	public const string ANIM_CLOSEMENU = "CloseMenu";
	public const string ANIM_CLOSEMENUGACHA = "GachaMenuClose";
	public const string ANIM_CLOSEGETGOLD = "CloseGetGold";
	public const string ANIM_HIGHSCORE = "HighScore";
	
	public const string TAG_ENEMY = "Medaroid";
	public const string TAG_PLAYER = "Player";
	public const string TAG_MEDROID_KNOCKOUT_POINT = "MedaroidCenterPoint";
	
	
	public const string LAYER_MEDAROID = "Medaroid";

	public const string SCEN_GAMEPLAY = "GamePlay";
	public const string SCEN_MENU = "Menu";
	public const string SCEN_SETTING = "Setting";
	public const string SCEN_GACHA = "Gacha";
	public const string SCEN_MEDAROID = "Medaroid";
	public const string SCEN_LOGIN = "Login";
	public const string SCEN_SHOP = "Shop";
	public const string SCEN_HELP = "Help";

	public const string DATA_CHECK_GET_USERID = "check_get_userid";
	public const string DATA_CHECK_TAPJOY = "check_tapjoy";
	public const string DATA_MONEY = "secured_data_money";
	public const string DATA_BGM = "bgm";
	public const string DATA_SE = "se";
	public const string DATA_NOTIFICATION = "notification";
	public const string DATA_VIDEO_RECORD = "video_record";
	public const string DATA_CURRENT_MEDAROID = "current_medaroid";
	public const string DATA_USER_NAME = "user_name";
	public const string DATA_USER_ID = "user_id";
	public const string DATA_COUNT_PLAY_TIME = "imobile_count";
	public const string DATA_SCENE_IMOBILE = "imobile_scene" ;
	public const string DATA_SHOW_TUTORIAL = "show_tutorial";
	public const string DATA_DATE_SHARE = "time_share";
	// Song Titles

	public const string DATA_BGM_MENU = "BGM4";
	public const string DATA_BGM_GACHA_MENU = "BGM2";
	public const string DATA_BGM_GACHA_ACTIVE = "BGM6";
	public const string DATA_BGM_GAMEPLAY = "BGM3";
	public const string DATA_BGM_GAMEOVER = "BGM5";
	
	// Sound Effect

	public const string DATA_SE_TAP = "SE4";
	public const string DATA_SE_COLLISTION = "SE6";
	public const string DATA_SE_FALLOUT = "SE3";
	public const string DATA_SE_SCENE_SWITCH = "SE5";
	
	public static string EMAIL_BODY = "■問題発生日時 \n" + System.DateTime.Now +
	"\n■ご質問内容 \nここに内容をご記入ください。\n\n\n\n\n\n\n以下の情報はシステムで利用するため、編集しないようお願い致します。"+
	"\n------------------------------\n■ユーザー名 \n"+Attributes.userName+" \n■ユーザーID \n"+Attributes.userID+" \n■バージョン \n"+UnityEngine.Application.version+" \n■端末情報 \n" + UnityEngine.SystemInfo.deviceModel+ 
	"\n■OS \n" + UnityEngine.SystemInfo.operatingSystem;
	public const string EMAIL_ADDRESS = "support@games.example";
	public const string EMAIL_SUBJECT = "【メダロイド】お問い合わせ";
	
	public const string FB_MENU_CONTENT = "#メダロイド #おはじき #これは流行る #ハマる #アツい #ヤバい #間違いない \n【iPhone】https://goo.gl/RMHkjj \n【Android】https://goo.gl/PvXZei";
	public const string FB_SHARE_MESSAGE_RESULT = "#メダロイド スコア「{0}」獲得！ #ドヤ \n【iPhone】https://goo.gl/RMHkjj \n【Android】https://goo.gl/PvXZei";
	
	public const string TWITTER_MENU_CONTENT = "#メダロイド #おはじき #これは流行る #ハマる #アツい #ヤバい #間違いない \n【iPhone】https://goo.gl/lhXpS5 \n【Android】https://goo.gl/pyKlUP";
	public const string TWITTER_SHARE_MESSAGE_RESULT = "#メダロイド スコア「{0}」獲得！ #ドヤ \n【iPhone】https://goo.gl/lhXpS5 \n【Android】https://goo.gl/pyKlUP";
	
	public const string TWITTER_CONSUMER_KEY = "YOUR_TWITTER_CONSUMER_KEY";
	public const string TWITTER_CONSUMER_SECRET = "YOUR_TWITTER_CONSUMER_SECRET";

	
	public const string PN_START_06H = "メダロイドはいいねぇ。リリンが生み出した文化の極みだよ";
	public const string PN_START_12H = "メダロイドはいいねぇ。リリンが生み出した文化の極みだよ";
	public const string PN_START_24H = "ごめんなさい。こういうときどんな顔をすればいいかわからないの。";
	public const string PN_END_48H = "メダロイドが死んでも変わりはいるもの";
	public const string PN_END_72H = "逃げちゃダメだ逃げちゃダメだ逃げちゃダメだ逃げちゃダメだ逃げちゃダメだ";
	
	public const string LOBI_RANKING_ID_TOP_SCORE = "top_score";
	public const string LOBI_RANKING_ID_MONEY = "money";
	public const string LOBI_RANKING_ID_KILLS = "kill";
	public const string LOBI_RANKING_ID_TURNS = "turn";
	public const string LOBI_COMMUNITY_PACKAGE = "com.kayac.nakamap";
	public const string LOBI_COMMUNITY_BACKSCHEME = "medaroido:";
	public const string LOBI_REC_CAT_ID = "play";
	public const string LOBI_REC_METADATA = "{\"type\":\"game video\",\"game_engine\":\"unity\"}";
	
	public const string APP_ANDROID_PACKAGE_NAME = "com.example.medaroid";
	public const string APP_WEBVIEW = "http://foundation.zurb.com/templates.html";
	public const string APP_NAME 	= "メダロイド〜大乱戦！おはじきロワイヤル〜";
	public const string APP_LINK 	= "https://play.google.com/store/apps/details?id=com.example.medaroid&referrer=utm_source%3DTwitter%26utm_medium%3DTwitter%26utm_term%3DTwitter%26utm_content%3DTwitter%26utm_campaign%3DAndroid%2520Twitter%26anid%3Dadmob"; 
	
	public const string LOGIN_POPUP_FAIL = "ログインに失敗しました\n再度お試し下さい";
	public const string LOGIN_NAME_IN_USE = "その名前は既に\n使われています";
	public const string LOGIN_NAME_BLANK = "名前が空白です\n入力してください";
	public const string LOGIN_INVALID_CHARACTER = "使用できない\n記号が含まれています";

	public const string POPUP_TITLE_ERROR = "メンテナンス";
	public const string POPUP_TITLE_MANTAINANCE = "メンテナンス";
	public const string POPUP_TITLE_FAIL = "失敗";
	public const string POPUP_TITLE_SUCCESS = "成功";
	
	public const string POPUP_CONTENT_LOGIN_FAIL = "ログインに失敗しました\n再度お試し下さい";
	public const string POPUP_CONTENT_MANTAINANCE = "ただいまメンテナンスを行っております。申し訳ございませんが、メンテナンス終了までお待ち下さい。";
	public const string POPUP_CONTENT_LOBI_SHARE_OFF = "動画をシェアするには設定画面から録画設定をオンにしてください";
	public const string POPUP_CONTENT_SHARE_SUCCESS = "シェアに成功しました";
	public const string POPUP_CONTENT_SHARE_MONEY_SUCCESS = "<color=#ff00ffff><size=50>10,000</size></color>\nマニーＧＥTしました";
	public const string POPUP_CONTENT_SHARE_ERROR = "シェアに失敗しました";
	public const string POPUP_CONTENT_CONNECTION_ERROR = "ネットワークの問題が発生しています。確認してください";
	
	public const string TAPJOY_ANDROID = "YOUR_TAPJOY_ANDROID_SDK_KEY";
	public const string TAPJOY_IOS = "YOUR_TAPJOY_IOS_SDK_KEY";
	public const string TAPJOY_PLACEMENT_RESULT = "リザルト時オファー";
	public const string TAPJOY_PLACEMENT_SHOP = "ショップ";
	


	public const string NAME_PLAYER = "Player";
	public const string NAME_CENTERPOINT = "CenterPoint";
	public const string NAME_ENEMT = "Enemy";
	
	
	public const string GA_TAP_SHOP="ショップボタンのタップ回数";
	public const string GA_TAP_COMMUNITY = "掲示板（公認コミュニティー）をタップした回数";
	public const string GA_TAP_REVIEW = "評価するボタンタップ回数";
	public const string GA_SET_MEDAROID = "メダロイドをセットした回数";
	public const string GA_TAP_GACHAN="ガチャ回転数";	
	public const string GA_TAP_RANKING="ランキングボタンのタップ回数";
	public const string GA_TAP_RECORD_SETTING = "録画設定オンにした回数・オフにした回数";
	public const string GA_SUCCESS_LOGIN = "名前入力成功回数";
	
	public const string GA_TURN ="ターン数";
	public const string GA_PLAYTIME = "プレイ回数";
	public const string GA_ENEMY_DIE = "撃破数";
	public const string GA_SCORE="獲得スコア";
	public const string GA_MONEY="獲得マニー";
	public const string GA_TAP_OPEN_REVIEW ="レビューボタンタップ回数";
	public const string GA_TAP_SHARE_MENU = "メインページシェア回数（Facebook・Twitter）";
	public const string GA_TAP_SHARE_RESULT = "クリア後シェア回数（Facebook・Twitter）";
	
	public const string GA_CATERGORY_MENU = "Main menu";
	public const string GA_CATERGORY_GAMEPLAY = "Gameplay";
	public const string GA_CATERGORY_MEDAROID = "Medaroid";
	public const string GA_CATERGORY_GACHAN = "Gachan";
	public const string GA_CATERGORY_RANKING = "Ranking";
	public const string GA_CATERGORY_SHOP="Shop";
	public const string GA_CATERGORY_COMMUNITY="Community";
	public const string GA_CATERGORY_LOGIN="Login";
	
	
	public const string ID_BANNER_BOTTOM_GACHA = "28136";
	public const string ID_BANNER_BOTTOM_MEDAROID = "28137";
	public const string ID_BANNER_BOTTOM_SETTING = "28135";	
	public const string ID_BANNER_BOTTOM_MENU = "28139";	
	public const string ID_BANNER_BOTTOM_RESULT = "28138";	
	public const string ID_INTER_BACK = "28130";	
	public const string ID_INTER_RESULT = "28131";	
	public const string ID_INTER_MOVE_SCENE="28132";
	public const string ID_300X250_MOVE_SCENE_TOP = "32450";
	public const string ID_300X250_MOVE_SCENE_BOTTOM = "32451";
	public const string ID_300X250_RESULT_TOP = "32452";
	public const string ID_300X250_RESULT_BOTTOM = "32453";

	public const string ID_BANNER_BOTTOM_GACHA_IOS = "28141";
	public const string ID_BANNER_BOTTOM_MENU_IOS = "28144";
	public const string ID_BANNER_BOTTOM_SETTING_IOS = "28140";
	public const string ID_BANNER_BOTTOM_MEDAROID_IOS = "28142";
	public const string ID_BANNER_BOTTOM_RESULT_IOS = "28143";
	public const string ID_INTER_RESULT_IOS = "28134";
	public const string ID_INTER_MOVE_SCENE_IOS = "28133";
	public const string ID_300X250_MOVE_SCENE_TOP_IOS = "32446";
	public const string ID_300X250_MOVE_SCENE_BOTTOM_IOS = "32447";
	public const string ID_300X250_RESULT_TOP_IOS = "32448";
	public const string ID_300X250_RESULT_BOTTOM_IOS = "32449";
	
	public const string OBJECT_RECEIVE_300X250_TOP = "BannerAdTop";
	public const string OBJECT_RECEIVE_300X250_BOT = "BannerAdBot";
	
	public const string AD_TYPE_SP = "SP";
	public const string AD_TYPE_FREE = "FREE";
	public const string AD_TYPE_LARGE = "LARGE";
	public const string AD_TYPE_RECT = "RECT";
	public const string AD_TYPE_TABLET = "TABLET";
	public const string AD_HORIZONTAL_CENTER = "CENTER";
	public const string AD_VERTICAL_BOTTOM = "BOTTOM";
	public const string AD_VERTICAL_BOTTOM_MERGE = "BOTTOM_MERGE";
	public const string AD_VERTICAL_TOP = "TOP";


	public const string WV_IOSURL ="http://app.games.example/other.html";
	public const string WV_ANDROIDURL ="http://app.games.example/other2.html";

	public const string REVIEW_SUCCESS_CONTENT = "レビュー成功";
	public const string REVIEW_SUCCESS_TITLE = "成功";
}
