/*
 * Handles the play-screen buttons and the escape key (the back button on Android). Opening a
 * seat's info panel fills it from PlayerData and asks the server for that player's coins.
 * sendMessage posts a chat line to the player of the seat last opened. Leaving a table stops the
 * CardDistribution script and posts an exit request, and the reply refreshes the stored balance
 * and both coin labels. Update maps each escape press to closing one panel, checked in a fixed
 * priority order.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using App42CSharpSample;
using App42Service;
using Com.Shephertz.App42.CSharp.SampleApp.asynctask;
using Com.Shephertz.App42.CSharp.SampleApp.util;
using Com.Shephertz.App42.CSharp.SampleApp.signin;
using Com.Shephertz.App42.CSharp.SampleApp.adapter;
using com.shephertz.app42.paas.sdk.csharp.geo;
using com.shephertz.app42.paas.sdk.csharp.push;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.user;
using PlayerPrefs = UnityEngine.PlayerPrefs;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using SimpleJSON;
public class PlayAreaButtonManager : MonoBehaviour {
	public GameObject coinsPurchaseGameObject;
	public GameObject tableInfoGameObject;
	public GameObject gameMessageGameObject;
	public GameObject settingGameObject;
	public GameObject playArea;
	public GameObject backToHome;
	public GameObject friendInfo;
	public GameObject exitGame;
	public GameObject guestLoginPanel;
	public GameObject fbLoginGameObject;
	public GameObject settingPanelOnGameSelection;
	public Text messgae;
	public GameObject playerInfoPanel;
	public GameObject inviteFriendToPlay;
	public GameObject cardDisClass;
	public GameObject playerPic;
	public Text playerName;
	public Text coins;
	public Text myCoinsTextOnGameSelection;
	public Text MyCoinstextInGamePlay;
	public GameObject cardDist;
	public GameObject tipPanel;
	public GameObject inviteFriendPanel;
	public GameObject privateTableCreatePanel;
	public GameObject giftPanel;
	/// <summary>
	/// Id of the seat last opened in the player info panel; activePlayerInfoPanel sets it, and
	/// sendMessage uses it only in its debug text.
	/// </summary>
	private string receiver_id;
	public Text messagetText;
	public GameObject themeChangePanel;
	public GameObject buyPanel;
	public GameObject learnPanel;
	/// <summary>
	/// Seat index of the open info panel. sendMessage reads the receiver id from PlayerData with
	/// it, so activePlayerInfoPanel must run first.
	/// </summary>
	private int playerInfoSeat;
	public GameObject ladderBoard;
	public GameObject tournament;
	public GameObject messageChatPanel;
	public GameObject dealerChangePanel;
	public GameObject inputField;
	public GameObject messageSendButton;
	public GameObject highestCoinsText;
	public GameObject highestPotWin;
	public GameObject totalHndsWonText;





	/// <summary>
	/// Hides the table and shows the exit screen, without the server exit request that
	/// exitFromTable sends.
	/// </summary>
	public  void exitIfNotResponding(){
		playArea.SetActive (false);
		exitGame.SetActive(true);
		
	}
	/// <summary>
	/// index is a position in PlayerData.playerData and must be within its count, because every
	/// getter indexes the list directly. Seat 0 is handled as the local player: its panel shows the
	/// stats saved in PlayerPrefs and hides the message box. Other seats get the message box
	/// instead.
	/// </summary>
	public void activePlayerInfoPanel(int index){
		playerInfoSeat = index;
		playerInfoPanel.SetActive (true);
		string fetchedId = PlayerData.getId (index);
		Debug.Log ("index=" + index + "id=" + fetchedId);
		Image image = playerPic.GetComponent<Image> ();
		if(index==0){
			inputField.SetActive(false);
			messageSendButton.SetActive(false);
			highestCoinsText.SetActive(true);
			highestPotWin.SetActive(true);
			totalHndsWonText.SetActive(true);
			highestCoinsText.GetComponent<Text>().text="Highest Chips: "+PlayerPrefs.GetInt(constants.Constant.HIGHEST_CHIPS);
			totalHndsWonText.GetComponent<Text>().text="Hands Won: "+PlayerPrefs.GetInt(constants.Constant.TOTAL_HANDS_WON);
			highestPotWin.GetComponent<Text>().text="Highest Pot Win: "+PlayerPrefs.GetInt(constants.Constant.MAX_POT_WIN);
		}else{
			inputField.SetActive(true);
			messageSendButton.SetActive(true);
			highestCoinsText.SetActive(false);
			highestPotWin.SetActive(false);
			totalHndsWonText.SetActive(false);
		}
		// The sprite takes a fixed 128 by 128 region from the texture's corner, so the seat
		// texture must be at least that large.
		image.sprite = Sprite.Create (PlayerData.getTexture2D (index), new Rect (0, 0, 128, 128), new Vector2 ());
		playerName.text = PlayerData.getName (index);
		// Placeholder text until WaitForCoins writes the server's value.
		coins.text = "Retrieving Coins....";
		receiver_id = PlayerData.getId (index);
		getPlayerCoins (PlayerData.getId (index));
	}
	/// <summary>
	/// The receiver id is read again from PlayerData at playerInfoSeat rather than taken from
	/// receiver_id; the message text comes from messagetText.
	/// </summary>
	public void sendMessage(){
		string message=""+messagetText.text;
		WWWForm myForm = new WWWForm ();
		messgae.text=" sid="+PlayerPrefs.GetString(constants.Constant.FB_ID)+"r-id="+receiver_id+"tab_id="+CardDistribution.table_Id+"message="+message;
		myForm.AddField ("sender_id",PlayerPrefs.GetString(constants.Constant.FB_ID));
		myForm.AddField ("reciver_id",PlayerData.getId (playerInfoSeat));
		myForm.AddField ("table_id",CardDistribution.table_Id);
		myForm.AddField ("message",message); 
		WWW www = new WWW (constants.WebConstantUrl.SEND_ONE_MESSAGE, myForm);
		messgae.text="sid="+PlayerPrefs.GetString(constants.Constant.FB_ID)+"rid="+receiver_id+"tabid="+CardDistribution.table_Id+"message="+message;
		StartCoroutine (WaitForMessage (www));

	}
	/// <summary>
	/// Only writes the raw reply next to the sent fields in the debug label; the reply is not
	/// parsed.
	/// </summary>
	IEnumerator WaitForMessage(WWW www)
	{
		yield return www;
		string messagevalue=""+messagetText.text;
		messgae.text="sid="+PlayerPrefs.GetString(constants.Constant.FB_ID)+"rid="+receiver_id+"tabid="+CardDistribution.table_Id+"message="+messagevalue+string.Empty + www.text;
		Debug.Log(""+www.data);

	}
	//to get player coins from database
	public void getPlayerCoins(string id){

		WWWForm myForm = new WWWForm ();
		myForm.AddField ("player_id", id); 
		messgae.text = "id=" + id;
		WWW www = new WWW (constants.WebConstantUrl.GET_PLAYER_COINS, myForm);
		
		StartCoroutine (WaitForCoins (www));
	}
	//gets the coins of person to display
	IEnumerator WaitForCoins(WWW www)
	{
		yield return www;
		// A failed request leaves the placeholder.
		if (www.error != null) {
			yield break;
		}
		JSONNode data = JSON.Parse(www.data);
		int response_code = int.Parse(""+data["response_code"]);
		
		// Only code 400 shows the returned coins; any other code keeps the placeholder.
		if(response_code==400){
			coins.text = string.Empty + data["coins"];
		}
		else{
			coins.text="Retrieving Coins...";
		}
	}
	public  void cancelPlayerInfoPanel(){
		playerInfoPanel.SetActive (false);
	}
	public  void purchaseButtonClick(){
		coinsPurchaseGameObject.SetActive (true);
	}
	public  void settingButtonClick(){
		settingGameObject.SetActive (true);
	}
	public  void tableinfoButtonClick(){
		tableInfoGameObject.SetActive (true);
	}
	public  void gameMessgaeButtonClick(){
		gameMessageGameObject.SetActive (true);
	}
	public  void ladderBoardButtonClick(){
	}
	public  void closeBackToHome(){
		backToHome.SetActive (false);
	}
	/// <summary>
	/// The panels are swapped first, then CardDistribution.close runs, and last exitFromTable stops
	/// the game script and notifies the server.
	/// </summary>
	public  void backToHomePanel(){
		backToHome.SetActive (false);
		playArea.SetActive(false);
		exitGame.SetActive(true);
		cardDist.GetComponent<CardDistribution> ().close ();
		exitFromTable ();
	}
	public void exitFromTable(){
		CardDistribution scriptClass=cardDisClass.GetComponent<CardDistribution> ();
		scriptClass.isGamePlaying = false;
		scriptClass.showTimer = false;
		// Stops every coroutine started on that CardDistribution component, so none of its pending
		// routines keep running after leaving.
		scriptClass.StopAllCoroutines ();
		// Shows the locally held balance at once; WaitForRequest overwrites it with the server's
		// figure when the reply arrives.
		myCoinsTextOnGameSelection.text = string.Empty + CardDistribution.myCoinsAmount;
		WWWForm myForm = new WWWForm ();
		PlayerPrefs.SetString (constants.Constant.FB_ID, PlayerPrefs.GetString (constants.Constant.FB_ID));
		myForm.AddField ("player_id", PlayerPrefs.GetString (constants.Constant.FB_ID)); 
		WWW www = new WWW (constants.WebConstantUrl.EXIT_GAME, myForm);
		StartCoroutine (WaitForRequest (www));
	}
	/// <summary>
	/// Takes coins from the exit reply and writes it to CardDistribution.myCoinsAmount and both
	/// coin labels. For example, a reply with coins 1500 sets all three to 1500.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		messgae.text = "Exit from Game=" + www.text;
		JSONNode data = JSON.Parse(www.data);
		int coins = int.Parse(""+data["coins"]);
		CardDistribution.myCoinsAmount=coins;
		myCoinsTextOnGameSelection.text = string.Empty + coins;
		MyCoinstextInGamePlay.text=string.Empty + coins;
	}
	public void friendInfoShow(){
		friendInfo.SetActive (true);
		
	}

	// Update is called once per frame
	void Update () {
		// Each press closes at most one panel: the first active one in this chain. When several
		// panels are open, this order decides which one the key dismisses.
		if (Input.GetKeyDown ("escape")) {
			if(dealerChangePanel.activeSelf){
				dealerChangePanel.SetActive(false);
			}else if(messageChatPanel.activeSelf){
				messageChatPanel.SetActive(false);
			}else if(tournament.activeSelf){
				tournament.SetActive(false);
			}else if(ladderBoard.activeSelf){
				ladderBoard.SetActive(false);
			}else if(learnPanel.activeSelf){
				learnPanel.SetActive(false);
			}else if(buyPanel.activeSelf){
				buyPanel.SetActive(false);
			}else if(giftPanel.activeSelf){
				giftPanel.SetActive(false);
			}
			else if(themeChangePanel.activeSelf){
				themeChangePanel.SetActive(false);
			}else {
				Debug.Log("back press");
				// The private-table panel is checked before the play-area panels below.
				if(privateTableCreatePanel.activeSelf){
					privateTableCreatePanel.SetActive(false);
					Debug.Log("back press private table");
				}else{
					if(coinsPurchaseGameObject.activeSelf){
						Debug.Log ("I am in coinspurchase");
						coinsPurchaseGameObject.SetActive (false);
					}
					else if(tableInfoGameObject.activeSelf){
						Debug.Log("I am in table info");
						tableInfoGameObject.SetActive(false);
						
					}
					else if(gameMessageGameObject.activeSelf){
						
						Debug.Log("I am in game Message ");
						gameMessageGameObject.SetActive(false);
						
					}
					else if(settingGameObject.activeSelf){
						
						Debug.Log("I am in setting ");
						settingGameObject.SetActive(false);
						
					}

						
						
					else if(backToHome.activeSelf){
						
						Debug.Log("I am in back to home");
						backToHome.SetActive(false);
						
					}
					else if(inviteFriendPanel.activeSelf){
						Debug.Log ("back press invite friend");
						inviteFriendPanel.SetActive (false);
						
					}
					else if(inviteFriendToPlay.activeSelf){
						inviteFriendToPlay.SetActive (false);
					}
					else if(friendInfo.activeSelf){
						
						Debug.Log("I am in friend info");
						friendInfo.SetActive(false);
						
					}
					else if(guestLoginPanel.activeSelf){
						
						// Leaving guest login returns to the exit screen instead of leaving
						// nothing shown.
						Debug.Log("I am in guest login");
						guestLoginPanel.SetActive(false);
						exitGame.SetActive(true);
						
						
						
					}else if(settingPanelOnGameSelection.activeSelf){
						
						Debug.Log("I am in setting panel on game selection");
						settingPanelOnGameSelection.SetActive(false);
						exitGame.SetActive(true);
						
						
						
					}else if(playerInfoPanel.activeSelf){
						
						Debug.Log("I am in player info");
						playerInfoPanel.SetActive(false);
						
						
					}else if(tipPanel.activeSelf){
						
						Debug.Log("back press  tip panel");
						tipPanel.SetActive(false);
						
					}else if(exitGame.activeSelf || fbLoginGameObject.activeSelf){
						Debug.Log ("back press Quit");
						Application.Quit();
						
					}else {
						
						Debug.Log("I am in back to home");
						backToHome.SetActive(true);
						
						
					}
				}
			}
		}
	}
	public void closeTableInfo(){
		tableInfoGameObject.SetActive (false);
	}
}
