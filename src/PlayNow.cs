/*
 * Starts a table session in one of three ways: an active table of a given type, a private table or
 * a tournament. Each entry point sets static CardDistribution fields, posts a form with the stored
 * player id and hands the request to WaitForRequest with a mode number. If no id is stored, the
 * login screen is shown instead. A reply code of 400 fills the seat data on the CardDistribution
 * component and opens the play area; any other code, or a network error, calls Setting.logOut. Two
 * slider handlers turn slider positions into the boot amount or tournament fees that the later
 * requests send.
 */
using UnityEngine;
using System.Collections;
using LitJson;
using UnityEngine.UI;
using SimpleJSON;
using System;

public class PlayNow : MonoBehaviour {

	public GameObject playAreaGameObject;
	public GameObject fbLogin;
	public GameObject gameSelectionGameobject;
	public GameObject cardDistribution;
	public Text responseText;


	int tableRequests=0;

	public Text message; 

	public int[] playerpos11;
	public string[] playersId11;
	public string id;

	public GameObject winnerPanel;
	public GameObject sideShowPanel;
	public GameObject currentVariation;
	public GameObject JokerCard;
	public Toggle variation;
	public Scrollbar scroll;
	public Scrollbar scrollTournament;

	public Text bootAmountText;
	public Text maxBitText;
	public Text potLimitText;
	/// <summary>
	/// Boot for a private table: showPrivatePanel resets it to 2, scrollValueChanged picks it by
	/// tier, and privateTablePlay posts it as boot_amount.
	/// </summary>
	int bootAmount = 2;

	float temp;
	float current;
	int k=0;

	public GameObject setting;


	public GameObject privatePanel;
	public GameObject waitingPanel;
	/// <summary>
	/// Handle of the current waiting coroutine. waiting restarts itself only while this is
	/// non-null, so setting it to null ends the loop after the running pass.
	/// </summary>
	IEnumerator wait;
	public Text waitingText;


	public Text buyInText;
	public Text entryFeeText;
	/// <summary>
	/// currentRs, buyInAmt and entryFeeAmt are the tournament tier values. showTournamentPanel
	/// resets them to 10, 10000 and 400, and tournamentPlay posts them.
	/// </summary>
	int currentRs=10;
	int buyInAmt = 0;
	int entryFeeAmt = 0;


	public GameObject tournamentPanel;
	public GameObject switchTablePanel;
	// Use this for initialization
	public void Start () {
		// Twenty slider steps give values k/19, which map onto the tiers used by the slider
		// handlers.
		scroll.numberOfSteps=20;
	}
	/// <summary>
	/// Joins an active table of the given type: it clears leftover in-game panels, sets the static
	/// table settings, sends the table request and starts the waiting text loop.
	/// </summary>
	public void playNow(string tableType)
	{
		CardDistribution.highLimitTable = false;
		// Any type containing "high" marks a high-limit table and is sent as "normal"; for example
		// "highlimit" posts table_type normal with highLimitTable true.
		if (tableType.Contains ("high")) 
		{
			CardDistribution.highLimitTable =true;
			tableType="normal";
		}
		Debug.Log ("Play Now");
		CardDistribution.TABLE_TYPE = tableType;
		CardDistribution.VARIATION_ID = 10;
		Debug.Log("table type="+tableType);
		JokerCard.SetActive (false);winnerPanel.SetActive(false);sideShowPanel.SetActive(false);
		message.text = "Play now click";
		currentVariation.SetActive (false);
		getActiveTable (tableType);
		CardDistribution.NO_OF_HITS_CHAGE_VARIATION=10;
		// Stopping the earlier loop keeps a single waiting coroutine alive when this is pressed
		// again.
		if(wait!=null)
		{
			StopCoroutine(wait);
		}

		waitingPanel.SetActive (true);
		wait = waiting ();
		StartCoroutine (wait);

		waitingPanel.SetActive (true);
	}
	/// <summary>
	/// playNow, privateTablePlay and tournamentPlay each reset this flag to false at their start.
	/// Only playNow sets it back, and only when its tableType contains "high".
	/// </summary>
	public void highLimit()
	{
		CardDistribution.highLimitTable = true;
		Debug.Log("high Limit");
	}

	/// <summary>
	/// Shows a random status line, waits two seconds, then starts a fresh copy of itself and stores
	/// it in wait, so wait always refers to the copy that StopCoroutine must target.
	/// </summary>
	IEnumerator waiting()
	{
		string[] waitstring={"Connecting with People", "Retreiving active table", "Collecting Data" };
		int index=UnityEngine.Random.Range (0, waitstring.Length);
		waitingText.text = "" + waitstring [index];
		yield return new WaitForSeconds (2f);
		if(wait!=null)
		{
			wait = waiting ();
			StartCoroutine (wait);
		}
	}

	/// <summary>
	/// Posts player_id and table_type and marks the table as mode 1 for WaitForRequest. Without a
	/// stored player id, it swaps the selection screen for the login screen.
	/// </summary>
	void getActiveTable(string tableType)
	{
		message.text="Table type="+tableType+" player id="+PlayerPrefs.GetString (constants.Constant.FB_ID);

		if (!string.IsNullOrEmpty(PlayerPrefs.GetString (constants.Constant.FB_ID))) 
		{
			WWWForm form = new WWWForm ();
			CardDistribution.tableIsPrivateOrNot = 1;
			form.AddField ("player_id", PlayerPrefs.GetString (constants.Constant.FB_ID));
			form.AddField ("table_type", tableType);
			WWW www = new WWW (constants.WebConstantUrl.GET_ACTIVE_TABLE, form);
			message.text="Table type="+tableType+" player id="+PlayerPrefs.GetString (constants.Constant.FB_ID);
			StartCoroutine (WaitForRequest (www, 1));
		}
		else {
			gameSelectionGameobject.SetActive (false);			
			fbLogin.SetActive (true);
			waitingPanel.SetActive(false);
		}

	}

	public void showPrivatePanel()
	{
		// Starts at the lowest boot. Pot limit is 1024 times the boot and max bet 128 times, so 2
		// shows 2048 and 256.
		bootAmount = 2;
		bootAmountText.text = "Boot Amount:" + bootAmount;
		potLimitText.text="Pot Limit:"+bootAmount*1024;
		maxBitText.text="Max Bet:"+bootAmount*128;
		privatePanel.SetActive (true);
	}

	/// <summary>
	/// Maps the slider to a boot tier: tier = (int)(value*100)/5, range 0..20. For example, 0.37
	/// gives 37, then 7, then boot 250, pot limit 256000 and max bet 32000.
	/// </summary>
	public void scrollValueChanged()
	{
		current = scroll.value;
		if(current>temp)
		{
			k++;
		}
		else{
			k--;
		}
		Mathf.Round (current);
		// The product is truncated, not rounded. With twenty steps, step n of 19 gives tier n up
		// to 18; for example 7/19 is 0.368, percent 36, tier 7. Step 19 is exactly 1, which gives
		// percent 100 and tier 20.
		int percent = (int)(current * 100);
		int tier = percent / 5;
		if(tier==0)
		{
			bootAmount=2;
		}
		if(tier==1)
		{
			bootAmount=5;
		}
		if(tier==2)
		{
			bootAmount=10;
		}
		if(tier==3)
		{
			bootAmount=20;
		}
		if(tier==4)
		{
			bootAmount=50;
		}
		if(tier==5)
		{
			bootAmount=70;
		}
		if(tier==6)
		{
			bootAmount=100;
		}
		if(tier==7)
		{
			bootAmount=250;
		}
		if(tier==8)
		{
			bootAmount=500;
		}
		if(tier==9)
		{
			bootAmount=1000;
		}
		if(tier==10)
		{
			bootAmount=2000;
		}
		if(tier==11)
		{
			bootAmount=2500;
		}
		if(tier==12)
		{
			bootAmount=5000;
		}
		if(tier==13)
		{
			bootAmount=10000;
		}
		if(tier==14)
		{
			bootAmount=15000;
		}
		if(tier==15)
		{
			bootAmount=25000;
		}
		if(tier==16)
		{
			bootAmount=50000;
		}
		if(tier==17)
		{
			bootAmount=100000;
		}
		if(tier==18)
		{
			bootAmount=200000;
		}
		// tier 19 matches no branch, so bootAmount keeps its previous value.
		if(tier==20)
		{
			bootAmount=500000;
		}
		// The top boot of 500000 gives a pot limit of 512000000 and a max bet of 64000000, both
		// within int range.
		bootAmountText.text = "Boot Amount:" + bootAmount;
		potLimitText.text="Pot Limit:"+bootAmount*1024;
		maxBitText.text="Max Bet:"+bootAmount*128;
	}

	public void showTournamentPanel()
	{
		// These match tiers 0 to 6 of the tournament slider handler.
		buyInAmt=10000;
		entryFeeAmt = 400;
		currentRs = 10;
		buyInText.text="Buy In:"+buyInAmt;
		entryFeeText.text="Entry Fee:"+entryFeeAmt;
		tournamentPanel.SetActive (true);
	}
	/// <summary>
	/// Three fee levels: tier 0..6 gives fee 400, buy-in 10000, rs 10; 7..14 gives 4000, 100000, 100;
	/// 15..20 gives 20000, 500000, 500.
	/// </summary>
	public void scrollValueChangedOnTournment()
	{
		Debug.Log ("value="+scrollTournament.value+"temp="+temp+" bool="+(current>temp));
		current = scrollTournament.value;
		if(current>temp)
		{
			k++;
		}
		else{
			k--;
		}
		Mathf.Round (current);
		int percent = (int)(current * 100);
		// Same truncating formula as the boot slider, so 0.75 gives percent 75 and tier 15, the
		// first tier of the top level.
		int tier = percent / 5;
		if(tier==0)
		{
			entryFeeAmt = 400;buyInAmt=10000;currentRs = 10;
		}
		if(tier==1)
		{
			entryFeeAmt = 400;buyInAmt=10000;currentRs = 10;
		}
		if(tier==2)
		{
			entryFeeAmt = 400;buyInAmt=10000;currentRs = 10;
		}
		if(tier==3)
		{
			entryFeeAmt = 400;buyInAmt=10000;currentRs = 10;
		}
		if(tier==4)
		{
			entryFeeAmt = 400;buyInAmt=10000;currentRs = 10;
		}
		if(tier==5)
		{
			entryFeeAmt = 400;buyInAmt=10000;currentRs = 10;
		}
		if(tier==6)
		{
			entryFeeAmt = 400;buyInAmt=10000;currentRs = 10;
		}
		if(tier==7)
		{
			entryFeeAmt = 4000;buyInAmt=100000;currentRs = 100;
		}
		if(tier==8)
		{
			entryFeeAmt = 4000;buyInAmt=100000;currentRs = 100;
		}
		if(tier==9)
		{
			entryFeeAmt = 4000;currentRs = 100;buyInAmt=100000;
		}
		if(tier==10)
		{
			entryFeeAmt = 4000;currentRs = 100;buyInAmt=100000;
		}
		if(tier==11)
		{
			entryFeeAmt = 4000;currentRs = 100;buyInAmt=100000;
		}
		if(tier==12)
		{
			entryFeeAmt = 4000;currentRs = 100;buyInAmt=100000;
		}
		if(tier==13)
		{
			entryFeeAmt = 4000;currentRs = 100;buyInAmt=100000;
		}
		if(tier==14)
		{
			entryFeeAmt = 4000;currentRs = 100;buyInAmt=100000;
		}
		if(tier==15)
		{
			entryFeeAmt = 20000;currentRs = 500;buyInAmt=500000;
		}
		if(tier==16)
		{
			entryFeeAmt = 20000;currentRs = 500;buyInAmt=500000;
		}
		if(tier==17)
		{
			entryFeeAmt = 20000;currentRs = 500;buyInAmt=500000;
		}
		if(tier==18)
		{
			entryFeeAmt = 20000;currentRs = 500;buyInAmt=500000;
		}
		// As with boot amounts, tier 19 leaves all three values unchanged.
		if(tier==20)
		{
			entryFeeAmt = 20000;currentRs = 500;buyInAmt=500000;
		}
		entryFeeText.text = "Entry Fee:" + entryFeeAmt;
		buyInText.text="Buy In:"+buyInAmt;
	}

	/// <summary>
	/// Requests a private table with the chosen boot. The toggle picks table type "variation" or
	/// "normal", and the reply is handled as mode 2. No waiting loop is started here.
	/// </summary>
	public void privateTablePlay()
	{
		CardDistribution.highLimitTable = false;
		CardDistribution.VARIATION_ID = 10;
		privatePanel.SetActive (false);
		if(variation.isOn)
		{
			CardDistribution.TABLE_TYPE ="variation";
		}
		else{
			CardDistribution.TABLE_TYPE ="normal";
		}
		Debug.Log ("boot amount = " + bootAmount+"var="+variation.isOn+" table type="+CardDistribution.TABLE_TYPE);
		JokerCard.SetActive (false);winnerPanel.SetActive(false);sideShowPanel.SetActive(false);
		message.text = "private now click";
		currentVariation.SetActive (false);
		CardDistribution.NO_OF_HITS_CHAGE_VARIATION=10;
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString (constants.Constant.FB_ID))) 
		{
			WWWForm form = new WWWForm ();
			CardDistribution.tableIsPrivateOrNot = 2;
			form.AddField ("boot_amount", bootAmount);
			form.AddField ("table_type", CardDistribution.TABLE_TYPE);
			form.AddField ("player_id", PlayerPrefs.GetString (constants.Constant.FB_ID));
			WWW www = new WWW (constants.WebConstantUrl.PRIVATE_TABLE_PALY, form);


			StartCoroutine (WaitForRequest (www,2));
		}
		else {
			gameSelectionGameobject.SetActive (false);			
			fbLogin.SetActive (true);
		}
	}

	/// <summary>
	/// Requests a tournament table with the slider's tier values. The static TABLE_TYPE is set to
	/// "normal", while the form sends its own table_type, and the reply is handled as mode 3.
	/// </summary>
	public void tournamentPlay()
	{
		CardDistribution.highLimitTable = false;
		CardDistribution.VARIATION_ID = 10;
		tournamentPanel.SetActive (false);
		CardDistribution.TABLE_TYPE ="normal";

		Debug.Log ("boot amount = " + bootAmount+"var="+variation.isOn+" table type="+CardDistribution.TABLE_TYPE);
		JokerCard.SetActive (false);winnerPanel.SetActive(false);sideShowPanel.SetActive(false);
		message.text = "Tournamnet now click";
		currentVariation.SetActive (false);
		CardDistribution.NO_OF_HITS_CHAGE_VARIATION=10;
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString (constants.Constant.FB_ID))) 
		{
			WWWForm form = new WWWForm ();
			CardDistribution.tableIsPrivateOrNot = 1;
			form.AddField ("player_id", PlayerPrefs.GetString (constants.Constant.FB_ID));
			form.AddField ("current_rs",""+currentRs); 
			form.AddField ("entry_fee",""+entryFeeAmt); 
			form.AddField ("buy_table",""+buyInAmt); 
			form.AddField ("table_type","tunamint");
			message.text="player_id="+PlayerPrefs.GetString (constants.Constant.FB_ID)+"current_rs="+currentRs +"entry_fee="+entryFeeAmt+"buy_table="+buyInAmt;
			WWW www = new WWW (constants.WebConstantUrl.TORNAMENT_PLAY_URL, form);


			StartCoroutine (WaitForRequest (www,3));

		}
		else {
			gameSelectionGameobject.SetActive (false);			
			fbLogin.SetActive (true);
		}
	}
	/// <summary>
	/// tablePrivateOrNot is the mode: 1 from getActiveTable, 2 from privateTablePlay, 3 from
	/// tournamentPlay. Seating is shared, and only the deal scheduling after it differs.
	/// </summary>
	IEnumerator WaitForRequest (WWW www,int tablePrivateOrNot) {
		tableRequests++;
		yield return www;
		if (www.error == null) {
			// Once the transfer succeeds, the waiting text loop ends; stopping it and setting wait
			// to null keeps waiting from scheduling another pass.
			if(wait!=null)
			{
				StopCoroutine(wait);
				wait=null;
			}

			// The same body is parsed twice: SimpleJSON for response_code and LitJson for the
			// table fields.
			JSONNode reply = JSON.Parse (www.data);
			responseText.text = reply ["response_code"];
			Debug.Log ("hmm=="+reply ["response_code"]);
			Debug.Log ("hmm=="+www.text);
			// Only 400 continues to seating, and any other number logs the player out. A code that
			// does not parse as an int makes int.Parse throw, ending the coroutine without logging
			// out.
			int responsecode = int.Parse ("" + reply ["response_code"]);
			if (responsecode == 400) {
				// The flag is cleared first so an earlier tournament does not carry over into
				// modes 1 and 2.
				CardDistribution.tournamnet = false;
				var resJSON=JsonMapper.ToObject(www.text);
				int numberOfPlayer = int.Parse ("" + resJSON ["no_of_player"]);
				Debug.Log("table is private or not="+tablePrivateOrNot);
				if (tablePrivateOrNot == 3) {
					CardDistribution.tournamnet = true;
				}
				int[] playerpos = new int[numberOfPlayer];
				string[] playersId = new string[numberOfPlayer];
				Debug.Log ("Number of player=" + numberOfPlayer);
				string table_id = "" + resJSON ["table_id"];
				int index = 0;
				// Seat positions are indices into player_list, and entries equal to "0" are
				// skipped. For example, ["0","a","b"] with no_of_player 2 gives playersId {a, b}
				// and playerpos {1, 2}.
				for (int k = 0; k < resJSON ["player_list"].Count; k++) {
					string playerId = "" + resJSON ["player_list"] [k];
					if (!playerId.Equals ("0")) {
						Debug.Log ("k=" + k);
						// This assumes the number of non-"0" entries does not exceed no_of_player,
						// because the arrays are sized to numberOfPlayer.
						playersId [index] = playerId;
						playerpos [index] = k;
						index++;
					}
				}
				// The seat arrays, the player count and the static table_Id are all set before
				// seatManagement is called.
				CardDistribution cd = cardDistribution.GetComponent<CardDistribution> ();
				cd.numberOfPlayer = numberOfPlayer;
				cd.playerPos = playerpos;
				cd.userId = playersId;
				CardDistribution.table_Id = table_id;
				cd.seatManagement ();
				// Mode 1 schedules the deal after the server's wait_time; mode 2 seats players
				// without scheduling a deal in this method.
				if (tablePrivateOrNot == 1) {
					float time = float.Parse ("" + resJSON ["wait_time"]);
					cd.waitForCardDistribution (time);
				}

				if (tablePrivateOrNot == 3) {
					CardDistribution.tournamnet=true;
					// A tournament counts as started only with three or more players, and only
					// then is the deal scheduled, with a fixed time of 10.
					CardDistribution.tournamentStarted = numberOfPlayer >= 3;
					if (numberOfPlayer >= 3) {
						cd.waitForCardDistribution (10);
					}
				}
				gameSelectionGameobject.SetActive (false);
				waitingPanel.SetActive (false);
				playAreaGameObject.SetActive (true);
			} else {
				setting.GetComponent<Setting> ().logOut ();
			}
		} else {
			setting.GetComponent<Setting> ().logOut ();
			Debug.Log ("WWW Error: " + www.error);
		}
	}

	public void hideSwitchTable()
	{
		switchTablePanel.SetActive (false);
	}
}
