/*
 * Lets the player preview three theme sprites in a panel, buy a locked one through a server call,
 * and apply an owned one to a target image. Ownership of each theme is a PlayerPrefs flag, and the
 * button label is set from that flag whenever a theme is shown. purchaseAndApplyTheme then
 * branches on whether that label says buy. A purchase posts the player id and a 10000-coin amount,
 * then a coroutine waits for the reply before unlocking anything.
 */
using UnityEngine;
using System.Collections;

using UnityEngine.UI;
using constants;
using SimpleJSON;

public class ThemeChange : MonoBehaviour {
	public Image themeImage,changedTheme;
	public Sprite[] themesList;
	private int selectedTheme=0;
	public GameObject themePanel;
	public Text btnbuyorapplytext;
	/// <summary>
	/// Resets the preview to the first theme and sets the label from its owned flag before the
	/// panel is shown.
	/// </summary>
	public void openThemePanel(){selectedTheme=0; 
		if (PlayerPrefs.GetInt (Constant.THEME_1_STATUS) == 1) {        
			btnbuyorapplytext.text = "Apply";
		} else {
			btnbuyorapplytext.text = "Buy $10000";
		}
		themeImage.sprite=themesList[selectedTheme];themePanel.SetActive(true);
	}
	public void selectTheme(int index){selectedTheme=index;
		if (index == 0) {
			if (PlayerPrefs.GetInt (Constant.THEME_1_STATUS) == 1) {        
				btnbuyorapplytext.text = "Apply";
			} else {
				btnbuyorapplytext.text = "Buy $10000";
			}
		}
		if (index == 1) {
			if (PlayerPrefs.GetInt (Constant.THEME_2_STATUS) == 1) {        
				btnbuyorapplytext.text = "Apply";
			} else {
				btnbuyorapplytext.text = "Buy $10000";
			}
		}
		if (index == 2) {
			if (PlayerPrefs.GetInt (Constant.THEME_3_STATUS) == 1) {        
				btnbuyorapplytext.text = "Apply";
			} else {
				btnbuyorapplytext.text = "Buy $10000";
			}
		}
		themeImage.sprite=themesList[index];
	}
	/// <summary>
	/// The label text, not the stored flag, picks the branch, so openThemePanel or selectTheme must
	/// have run first for the current selectedTheme.
	/// </summary>
	public void purchaseAndApplyTheme(){if ((""+btnbuyorapplytext.text).ToLower ().Contains ("buy")) {
			purchase ();

		} else {
			changedTheme.sprite=themesList[selectedTheme];
		}
	}
	void purchase(){
		WWWForm form = new WWWForm();//here you create a new form connection
		form.AddField("player_id",PlayerPrefs.GetString(Constant.FB_ID) );
		form.AddField("coins",""+10000 );
		WWW www = new WWW(WebConstantUrl.BUY_THEME,form);
		StartCoroutine (purchasereply(www));
	}
	IEnumerator purchasereply(WWW www){
		// Resumes once the request finishes; on a network error nothing changes and the label
		// still reads Buy.
		yield return www;
		if (www.error == null) 
		{ 
			var reply=JSON.Parse(www.data);//we parse the data
			Debug.Log("hmmm logged in"+www.text);//we send to the console the message we got from the server


			// A response_code of 400 is the path that unlocks the theme, for example selectedTheme
			// 1 sets THEME_2_STATUS to 1 and switches the label to Apply.
			int responsecode =int.Parse(""+reply["response_code"]);
			if(responsecode==400)
			{ 
				changedTheme.sprite=themesList[selectedTheme];
				if (selectedTheme == 0) {
					PlayerPrefs.SetInt (Constant.THEME_1_STATUS, 1);
				}
				if (selectedTheme == 1) {
					PlayerPrefs.SetInt (Constant.THEME_2_STATUS, 1);
				}
				if (selectedTheme == 2) {
					PlayerPrefs.SetInt (Constant.THEME_3_STATUS, 1);
				}
				btnbuyorapplytext.text="Apply";
			}
		}
	}
}
