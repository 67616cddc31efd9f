/*
 * Runs a tip panel and a dealer-change panel: it doubles or halves a tip, posts tips, dealer
 * purchases and gold deductions as form requests, and shows each server reply in the message text.
 * Coin and gold balances live in static fields on CardDistribution, and the balance texts are
 * refreshed from them.
 */
using UnityEngine;
using System.Collections;
using constants;
using UnityEngine.UI;
using System.Text;
using System.Collections.Generic;

public class TipToDealer : MonoBehaviour {
	public Text tipAmountText;
	public Text message;
	public GameObject tipPanel;
	public GameObject carddist;
	public GameObject dealerChangePanel;
	public Image dealerImage;
	public Sprite[] dealerImages;
	public Text goldText; 
	public Text coinsInPlayArea;
	public Text coinsInGameSelectionArea;


	/// <summary>
	/// The tip starts at 10 and only doubles or halves, so it stays 10 times a power of two (10,
	/// 20, 40…) and halving is exact.
	/// </summary>
	private int amount = 10;

	void Start () {
	}

	public void plusTip()
	{
		// The balance must strictly exceed the doubled tip, so with 40 coins a tip of 20 cannot
		// become 40.
		if (CardDistribution.myCoinsAmount > amount * 2) {
			amount = amount * 2;
			tipAmountText.text = "" + amount;
		}

	}

	public void minusTip()
	{
		// Halving stops at 10, the value activeTipPanel resets to.
		if (amount > 10) {
			amount = amount / 2;
			tipAmountText.text = "" + amount;
		}

		message.text = "amount plus=" + amount; 
	}

	public void activeTipPanel()
	{
		amount = 10;
		tipAmountText.text = "" + amount;
		tipPanel.SetActive (true);
		message.text = "amount minus=" + amount;
	}

	public void deactiveTipPanel()
	{
		Debug.Log ("hmmmmmmmmmmm");
		tipPanel.SetActive (false);
	}

	public void giveTip()
	{
		message.text = "table Id=" + CardDistribution.table_Id + " amount=" + amount;
		carddist.GetComponent<CardDistribution> ().tipAnimation (PlayerPrefs.GetString (Constant.FB_ID),"" +amount, 0);

		WWWForm form = new WWWForm();
		tipPanel.SetActive (false);
		form.AddField("table_id",CardDistribution.table_Id);
		form.AddField("player_id",PlayerPrefs.GetString (Constant.FB_ID));
		form.AddField("amount",amount);

		coinsInPlayArea.text ="" +CardDistribution.myCoinsAmount;
		coinsInGameSelectionArea.text ="" +CardDistribution.myCoinsAmount;

		WWW www = new WWW(WebConstantUrl.GIVE_TIP,form);
		StartCoroutine(WaitForRequest(www));

	}

	/// <summary>
	/// Yields until the request completes, then writes the response body into message.
	/// </summary>
	IEnumerator WaitForRequest(WWW www){
		yield return www;
		message.text= ""+www.data;
	}

	public void showChangeDealerPanel(){
		tipPanel.SetActive (false);	
		dealerChangePanel.SetActive (true);
	}

	public void changeDealer(int index){
		// The index picks both the sprite and this price, so it must be valid for both arrays.
		int[] coins={500,1000,1500,1800,2000,2000,2500,2500};
		dealerImage.sprite = dealerImages [index];
		dealerChangePanel.SetActive (false);
		WWWForm form = new WWWForm();
		form.AddField("player_id",PlayerPrefs.GetString (Constant.FB_ID));
		form.AddField ("coins",coins[index]);
		// The balance drops locally before the server replies.
		CardDistribution.myCoinsAmount -=  coins[index];
		coinsInPlayArea.text ="" +CardDistribution.myCoinsAmount;
		coinsInGameSelectionArea.text ="" +CardDistribution.myCoinsAmount;
		WWW www = new WWW(WebConstantUrl.BUY_THEME,form);

		StartCoroutine(WaitForRequest(www));
			
	}

	public void changeDealerusingGold(int index){
		int[] coins={500,1000,1500,1800,2000,2000,2500,2500};
		dealerImage.sprite = dealerImages [index];
		dealerChangePanel.SetActive (false);
		WWWForm form = new WWWForm();
		form.AddField("player_id",PlayerPrefs.GetString (Constant.FB_ID));
		form.AddField ("golds",""+5);
		// Costs a flat 5 gold whatever the index, which only picks the sprite.
		CardDistribution.goldAmount -=  5;
		goldText.text = "" +CardDistribution.goldAmount;
		WWW www = new WWW(WebConstantUrl.CUT_GOLDS,form);

		StartCoroutine(WaitForRequestforgold(www));

	}

	IEnumerator WaitForRequestforgold(WWW www){
		yield return www;
		message.text= ""+www.data;
	}
}
