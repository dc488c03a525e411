using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu: the money held, the reward a match left, and the buttons that open the other scenes.
/// </summary>
public class MainMenuController : MonoBehaviour {
	public static MainMenuController instance;
	public Text currentMoney;
	public Popup purplePopup;

	void Awake () {
		instance = this;
	}

	void Start () {
		UpdateMoney ();
		// A reward left by the last match (the triple reward) is paid once, when the popup is confirmed.
		if (GameManager.rewardMoney > 0) {
			int reward = GameManager.rewardMoney;
			ShowPurplePopup (reward.ToString ("n0"), () => {
				AddMoney (reward);
			});
			GameManager.rewardMoney = 0;
			Attributes.tripleReward = false;
		}
	}

	public void ShowPurplePopup(string content, System.Action callback) {
		this.purplePopup.Show (string.Empty, content, callback);
	}

	public void AddMoney(int ammount){
		Attributes.AddMoney (ammount);
		UpdateMoney ();
	}

	void UpdateMoney(){
		currentMoney.text = Attributes.GetMoney ().ToString ("n0");
	}

	public void OpenScene(string scene){
		SoundManager.instance.PlaySFX (SFX.TAP);
		Application.LoadLevel (scene);
	}

	public void OpenCommunity(){
		LobiCommunity.OpenLobiCommunity ();
	}
}
