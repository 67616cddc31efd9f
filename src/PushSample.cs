/*
 * Receives native push payloads for a card table game, parses each as JSON and drives the shared
 * CardDistribution component and several UI panels from it. Start registers this object as the
 * App42 push listener, after which the native layer calls onDeviceToken, onMessage or onError.
 * onMessage hands the payload to notificationManagement, which picks a handler by its
 * notification_type code; most handlers read string fields and forward them to cd, some first
 * writing CardDistribution static fields. Timed steps such as dealing and hiding panels run as
 * chained coroutines, and accepting an invitation posts a form whose reply can move the player
 * onto a table.
 */
using UnityEngine;
using SimpleJSON;
using UnityEngine.UI;
using System.Collections;
using Facebook.Unity;
using com.shephertz.app42.paas.sdk.csharp;
using com.shephertz.app42.paas.sdk.csharp.push;
using LitJson;
using constants;

public class PushSample : MonoBehaviour, App42NativePushListener
{
	/// <summary>
	/// Read only by Start: the two keys go to Initialize, UserId to SetLoggedInUser and
	/// GoogleProjectNo to registerForPush.
	/// </summary>
	public const string ApiKey 			= "Your API Key";
	public const string SecretKey 		= "Your Secret Key";
	public const string GoogleProjectNo	= "67889298239";
	public const string UserId 			= "YourUserName";
	public GameObject setting;
	public GameObject cardDistribution;
	public GameObject notificationDialogue;
	public GameObject sideShowPanel;
	public Text notificationText, sideShowName;
	/// <summary>
	/// Holds the running panel-hide coroutine so a newer side show message can stop it before
	/// starting its own, leaving one hide timer at a time.
	/// </summary>
	IEnumerator sideShowIenumrator;
	/// <summary>
	/// Static, so the last device token can be read without a reference to this component.
	/// </summary>
	public  static string token = null;
	/// <summary>
	/// Overwritten by each native callback with a prefixed description of the event.
	/// </summary>
	string message = "App42 Push Message";
	public GameObject playButtonManager,sideShowNameDisplayPanel;
	/// <summary>
	/// Assigned in Start before the push listener is registered, so every handler below can forward
	/// to it.
	/// </summary>
	private CardDistribution cd;
	public GameObject currentVariationPanel;
	public Text variationtext;
	public Button btn;
	public GameObject gameSelectionGameobject,playAreaGameObject,invitationPanel, imageOfInvite;
	public Text nameOfInvite;
	public Text sideShowNameonacceptpanel;
	/// <summary>
	/// Sizes are computed from the screen once, when the component is created; for a 1080 by 1920
	/// screen, integer division gives viewHeight 192, viewWidth 810, leftGap 108 and fontSize 54.
	/// </summary>
	int viewHeight = Screen.height/10;
	int viewWidth  = Screen.width*3/4;
	int leftGap    = Screen.width/10;
	int fontSize   = Screen.width/20;
	string userName = string.Empty;
	string myMsg	= "Hi I am using Push App42";
	public string app42Response = string.Empty;
	
	public void Start()
	{
		cd = cardDistribution.GetComponent<CardDistribution>();
		// Keeps this object across scene loads, so the object registered as listener below is not
		// destroyed on a scene change.
		DontDestroyOnLoad(transform.gameObject);
		App42API.Initialize(ApiKey, SecretKey);
		App42API.SetLoggedInUser (UserId);
		// The listener is set before registering, so onDeviceToken has a receiver when
		// registration completes.
		App42Push.setApp42PushListener(this);
		App42Push.registerForPush(GoogleProjectNo);
		// The stored last message is only kept in the field; it is not routed through
		// notificationManagement.
		message = App42Push.getLastPushMessage();
	}

	/// <summary>
	/// Keeps the token statically and in PlayerPrefs under devicetoken, with the device type under
	/// devicetype, so later code can read both.
	/// </summary>
	public void onDeviceToken(string deviceToken)
	{
		token=deviceToken;
		notificationText.text="device token="+deviceToken;
		message = "Device token from native: " + deviceToken;
		string deviceType = App42Push.getDeviceType();
		PlayerPrefs.SetString("devicetoken", deviceToken);
		PlayerPrefs.SetString("devicetype", deviceType);
	}

	/// <summary>
	/// Entry point for every push payload; the raw text must be JSON with a notification_type field
	/// for notificationManagement.
	/// </summary>
	public void onMessage(string msg)
	{
		message = "Message From native: " + msg;
		notificationManagement (msg);
	}
	
	/// <summary>
	/// Dispatches on the integer notification_type; each code is tested in turn, so an unlisted
	/// code such as 2 or 13 does nothing, and 19 and 20 both go to messageReceive. The payload is
	/// parsed here and again inside each handler, and a non-numeric code makes int.Parse throw.
	/// </summary>
	private void notificationManagement(string notification)
	{
		notificationText.text=string.Empty+notification;
		JsonData data = JsonMapper.ToObject(notification);
		// Concatenating with string.Empty turns the JsonData into text, so a numeric 4 and a
		// quoted "4" both yield code 4.
		int notificationCode = int.Parse (string.Empty + data["notification_type"]);
		if (notificationCode == 0) {
			setting.GetComponent<Setting>().logOut();
		}
		if (notificationCode == 1) {
			addNewUser(notification);
		}
		if (notificationCode == 3) {
			exitAnyPlayer(notification);
		}
		if (notificationCode == 4) {
			cardDist(notification);
		}
		if (notificationCode == 5) {
			packed(notification);
		}
		if (notificationCode == 6) {
			seen(notification);
		}
		if (notificationCode == 7) {
			currentChance(notification);
		}
		if (notificationCode == 8) {
			winner(notification);
		}
		if (notificationCode == 9) {
			sideShow(notification);
		}
		if (notificationCode == 10) {
			sideShowWinner(notification);
		}
		if (notificationCode == 11) {
			winnerifoneremains(notification);
		}
		if (notificationCode == 12) {
			playButtonManager.GetComponent<PlayAreaButtonManager>().exitIfNotResponding();
		}
		if (notificationCode==14)
		{
			selectVariation(notification);
		}
		if (notificationCode ==15) {
			// Code 15 resets the static hit counter to 10 before announcing the variation, whereas
			// code 14 takes the counter from the payload flag.
			CardDistribution.NO_OF_HITS_CHAGE_VARIATION=10;
			selectedVariation(notification);
		}

		if (notificationCode ==16) {
			invitation(notification);
		}
		if (notificationCode ==17) {
			hideinvitation(notification);
		}

		if (notificationCode == 18) {
			tip(notification);
		}
		if (notificationCode == 19) {
			messageReceive(notification);
		}
		if (notificationCode == 20) {
			messageReceive(notification);
		}
		if (notificationCode == 21) {
			sendallGift(notification);
		}
		if (notificationCode == 22) {
			sendOneGift(notification);
		}
	}

	/// <summary>
	/// Code 21: forwards the sender id and the gift id to cd.sendAllGift; gift_id must parse as an
	/// integer or int.Parse throws.
	/// </summary>
	void sendallGift(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string sender_id = string.Empty + data["sender_id"];
		int gift_id = int.Parse(string.Empty + data["gift_id"]);
		cd.sendAllGift (sender_id,gift_id);
	}
	/// <summary>
	/// Code 22: like sendallGift but also reads the receiver id from the reciver_id key, spelled as
	/// the payload uses it.
	/// </summary>
	void sendOneGift(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string sender_id = string.Empty + data["sender_id"];
		string reciver_id = string.Empty + data["reciver_id"];
		int gift_id = int.Parse(string.Empty + data["gift_id"]);
		cd.sendoneGift (sender_id,reciver_id,gift_id);
	}
	/// <summary>
	/// Codes 19 and 20: passes null as the middle argument to cd.showMessage; the local message
	/// hides the field of the same name.
	/// </summary>
	void messageReceive(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string sender_id = string.Empty + data["sender_id"];
		string message = string.Empty + data["message"];
		cd.showMessage (sender_id,null,message);
	}

	/// <summary>
	/// Code 4 starts a deal: it refreshes seats, stores side show status, chaal amount and table
	/// value statically, then starts the chain waitForBootAmount, waitForCardDist, waitForChall.
	/// </summary>
	void cardDist(string notification)
	{
	
		// Runs first so cd.userId and the seat positions match this payload before the deal uses
		// them.
		addNewUser (notification);
		JsonData data = JsonMapper.ToObject(notification);
		string current_chance = string.Empty + data["current_chance"];
		CardDistribution.sideShowStatus = string.Empty + data["status"];
		CardDistribution.challAmount = int.Parse(string.Empty + data["current_rs"]);
		CardDistribution.tableValue= int.Parse(string.Empty + data["table_value"]);
		// A normal table starts boot collection at once and any other type waits 2 seconds; traced
		// through the chain, normal gives boot at 0 s, deal at 2 s and first turn at 4 s,
		// otherwise 2, 4 and 6 s.
		float wait = 0;
		if (CardDistribution.TABLE_TYPE.Equals ("normal")) {
			wait=0f;
		} else {
			wait=2f;
		}
		StartCoroutine (waitForBootAmount (current_chance,wait));
	}

	/// <summary>
	/// Code 6: forwards the player id, previous-turn id and status strings unchanged to cd.seen.
	/// </summary>
	void seen(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string playerId = string.Empty + data["player_id"];
		string prevChance = string.Empty + data["me_prev_id"];
		string status = string.Empty + data["status"];

		cd.seen (playerId,prevChance,status);
	}

	/// <summary>
	/// Code 5: forwards the packing player, the previous player's id and status, and the next
	/// player's status to cd.packed.
	/// </summary>
	void packed(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string playerId = string.Empty + data["player_id"];
		string prevChance = string.Empty + data["me_prev_id"];
		string prevChanceStat = string.Empty + data["me_prev_status"];
		string nextChanceStat = string.Empty + data["me_next_status"];

		cd.packed (playerId,prevChance,prevChanceStat,nextChanceStat);
	}
	/// <summary>
	/// Code 14: sets the static hit counter from flag and reads wait_time as float seconds before
	/// cd shows who selects the variation; both values must be numeric or Parse throws.
	/// </summary>
	void selectVariation(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string playerId = string.Empty + data["player_id"];
		string wait_time = string.Empty + data["wait_time"];
		CardDistribution.NO_OF_HITS_CHAGE_VARIATION = int.Parse(string.Empty+data["flag"]);
		float time = float.Parse(wait_time);

		cd.Variation_Selection_Person_Name(playerId,time);
	}
	/// <summary>
	/// Code 9: when the requested id equals cd.userId[0], which this class treats as the local
	/// player, it hands both ids to SideShowAcceptReject and opens the accept panel; otherwise it
	/// shows an information panel that a 4 second coroutine hides.
	/// </summary>
	void sideShow(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string request_id = string.Empty + data["request_id"];
		string requested_id = string.Empty + data["requested_id"];
		if(requested_id.Equals(cd.userId[0]))
		{
			string name = cd.getName(request_id);
			FindObjectOfType<SideShowAcceptReject>().setid(request_id,requested_id);
			sideShowPanel.SetActive(true);
			sideShowNameonacceptpanel.text= string.Empty + name +" has side show request ";
		}
		else
		{
			sideShowNameDisplayPanel.SetActive(true);
			string nameSender = cd.getName(request_id);
			string nameReceiver = cd.getName(requested_id);
			// Stopping the earlier hide coroutine keeps an old timer from closing this newer
			// message early.
			if(sideShowIenumrator !=null)
			{
				StopCoroutine(sideShowIenumrator);
			}
			sideShowIenumrator = deactiveSideShowPanel();
			StartCoroutine(sideShowIenumrator);
			sideShowNameDisplayPanel.SetActive(true);
			sideShowName.text = ""+nameSender+" have side show request to "+nameReceiver;
		}
	}

	/// <summary>
	/// Code 10: restarts the 4 second hide timer, then branches on status; 1 means the comparison
	/// took place, any other value shows that the requested player rejected the request.
	/// </summary>
	void sideShowWinner(string notification)
	{
		if(sideShowIenumrator !=null)
		{
			StopCoroutine(sideShowIenumrator);
		}
		sideShowIenumrator = deactiveSideShowPanel();
		StartCoroutine(sideShowIenumrator);
		JsonData data = JsonMapper.ToObject(notification);
		string request_id = string.Empty + data["request_id"];
		string requested_id = string.Empty + data["requested_id"];
		int status = int.Parse(string.Empty + data["status"]);
		string statusMessage = string.Empty;
		if(status == 1)
		{
			string winnerId = string.Empty + data["winner_id"];
			string loserid = string.Empty + data["pack_id"];
			// The six card values are parsed only when this player sent or received the request,
			// so other players need no card keys in the payload.
			if(request_id.Equals(cd.userId[0]) || requested_id.Equals(cd.userId[0]))
			{

				int request_id_card1 = int.Parse(string.Empty + data["request_id_card1"]);
				int request_id_card2 = int.Parse(string.Empty + data["request_id_card2"]);
				int request_id_card3 = int.Parse(string.Empty + data["request_id_card3"]);
				
				int requested_id_card1 = int.Parse(string.Empty + data["requested_id_card1"]);
				int requested_id_card2 = int.Parse(string.Empty + data["requested_id_card2"]);
				int requested_id_card3 = int.Parse(string.Empty + data["requested_id_card3"]);
				cd.sideShowCardDisplay (request_id,requested_id,request_id_card1,request_id_card2,request_id_card3,requested_id_card1,requested_id_card2,requested_id_card3);
			}

			// The text is chosen in order: this player won, this player lost, otherwise the
			// winner's name from cd.getName.
			if(winnerId.Equals(cd.userId[0]))
			{
				sideShowName.text = "you won the side show request" ;
			}else if(loserid.Equals(cd.userId[0]))
			{
				sideShowName.text = " you lose the side show request" ;
			}
			else{
				string nameSender = cd.getName(winnerId);
				sideShowName.text = ""+nameSender+" has won the side show request";
			}
			sideShowNameDisplayPanel.SetActive(true);
			// pack_id is treated as the loser and packed through the same cd.packed as code 5,
			// with null previous and next data.
			cd.packed(loserid,null,null,null);
		}else{
			string nameRej = cd.getName(requested_id);
			sideShowName.text = ""+nameRej+"Have rejected the side show request" ;
			sideShowNameDisplayPanel.SetActive(true);
		}
	}

	/// <summary>
	/// Code 18: plays the tip animation with the amount kept as a string and the last argument
	/// fixed at 1.
	/// </summary>
	void tip(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
		string playerId = string.Empty + data["player_id"];
		string amount = string.Empty + data["amount"];
		cd.tipAnimation(playerId,amount,1);
	}

	/// <summary>
	/// Code 17: closes the invitation panel only when the button name equals this table id, since
	/// invitation stored the table id there; a notice for another table leaves the panel open.
	/// </summary>
	void hideinvitation(string notification)
	{
		JsonData data = JsonMapper.ToObject(notification);
	string tableId = string.Empty + data["table_id"];
		notificationText.text = "Hide invite panel table id=" + tableId + "btn name=" + btn.name;
	if (btn.name.Equals (tableId)) {
			invitationPanel.SetActive(false);
		}
	}
	/// <summary>
	/// Code 16: stores the table id in btn.name, which accept_InVitation later sends as the table
	/// to join, requests the sender's name and picture, and shows the panel without waiting for
	/// them.
	/// </summary>
	void invitation(string notification)
	{
		notificationText.text=notification;
		JsonData data = JsonMapper.ToObject(notification);
		string tableId = string.Empty + data["table_id"];

		btn.name = tableId;
		string senderId = string.Empty + data["sender_id"];
	
		NameandImageOfInvitation(senderId);	

		invitationPanel.SetActive(true);
	}

	/// <summary>
	/// Issues two independent Graph API GET calls, one for the name field and one for a 128 by 128
	/// square picture; each callback fills its own UI element.
	/// </summary>
	public void NameandImageOfInvitation(string id)
	{
		FB.API("/"+id+"?fields=name", HttpMethod.GET, DisplayUsername1);
		FB.API("/"+id+"/picture?type=square&height=128&width=128", HttpMethod.GET, DisplayProfilePic1);
	}
	/// <summary>
	/// On success writes the name entry from the result dictionary into nameOfInvite; on error only
	/// logs it.
	/// </summary>
	private void DisplayUsername1 (IResult result) {
		if (result.Error == null)
		{
			string userName = string.Empty+ result.ResultDictionary["name"];
			nameOfInvite.text=userName;
		}
		else
		{
			Debug.Log(result.Error);
		}
	}
	
	/// <summary>
	/// Builds a sprite from the 128 by 128 region at the texture origin with pivot (0,0); a null
	/// texture leaves the previous image in place.
	/// </summary>
	private void DisplayProfilePic1 (IGraphResult result) {
		if (result.Texture != null) {
			Image profilePhoto = imageOfInvite.GetComponent<Image>();
			profilePhoto.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128),new Vector2());
		}
	}
	/// <summary>
	/// Needs a non-empty value stored under Constant.FB_ID; without one the user is logged out.
	/// Otherwise it posts table_id from btn.name and player_id, hides the panel at once and leaves
	/// the reply to WaitForRequest.
	/// </summary>
	public void accept_InVitation()
	{
		if (!string.IsNullOrEmpty(PlayerPrefs.GetString(Constant.FB_ID))) 
		{
			WWWForm form = new WWWForm();
			form.AddField("table_id",btn.name);
			notificationText.text="Clicked on accept service name="+WebConstantUrl.ACCEPT_INVITATION_IN_PRIVATE_TABLE+"request accepted table id=" + btn.name + "Player Id="+PlayerPrefs.GetString(Constant.FB_ID);
			invitationPanel.SetActive(false);
			form.AddField("player_id",PlayerPrefs.GetString(Constant.FB_ID));
			WWW www = new WWW(WebConstantUrl.ACCEPT_INVITATION_IN_PRIVATE_TABLE, form);
			StartCoroutine (WaitForRequest (www));

		}else
		{
			setting.GetComponent<Setting>().logOut();
		}
	}
	/// <summary>
	/// Waits for the post and stops without changes on a network error; only response_code 400
	/// leads into the table.
	/// </summary>
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www; 
		if (www.error != null) {
			yield break;
		}
		// The reply is parsed twice, with SimpleJSON for response_code, table_type and tag and
		// with LitJson for the other fields.
		var reply = JSON.Parse(www.data);
		Debug.Log(www.data);
		notificationText.text=string.Empty+www.data;
		Debug.Log("hmm=="+reply["response_code"]);
		int responsecode = int.Parse(string.Empty+reply["response_code"]);
		if(responsecode== 400)
		{
			JsonData data = JsonMapper.ToObject(www.text);
			int number_of_player = int.Parse(string.Empty + data["no_of_player"]);
			int[] playerpos = new int[number_of_player];
			string[] playersId = new string[number_of_player];
			Debug.Log("Number of player="+number_of_player);
			string table_id = string.Empty + data["table_id"];
			int index=0;
			// Same seat packing as addNewUser: entries other than "0" move to the front with their
			// seat index kept.
			for(int i=0;i<data["player_list"].Count;i++){
				string playerId = string.Empty + data["player_list"][i];
				if(!playerId.Equals("0"))
				{
					playersId[index] = playerId;
					playerpos[index]=i;
					index++;
				}
			}
			string tableType = string.Empty+reply["table_type"];
			CardDistribution.TABLE_TYPE = tableType;
			int tag = int.Parse(string.Empty+reply["tag"]);
			cd.numberOfPlayer = number_of_player;
			cd.playerPos = playerpos;
			cd.userId = playersId;
			CardDistribution.table_Id = table_id;
			cd.seatManagement();
			// Tag 2 schedules dealing after wait_time seconds; other tags join the table without
			// scheduling it.
			if(tag == 2)
			{
				float time = float.Parse(string.Empty + data["wait_time"]);
				cd.waitForCardDistribution (time);

			}
			// The selection screen is swapped for the play area after the seats are set up.
			gameSelectionGameobject.SetActive(false);
			playAreaGameObject.SetActive(true);
		}
	}
	/// <summary>
	/// Code 15: stores the variation id statically and shows its name for 2 seconds; ids 1 to 4
	/// have names, id 4 also stores card_id as JOKER_ID, and any other id leaves the name empty.
	/// </summary>
	void selectedVariation(string variation)
	{
		JsonData data = JsonMapper.ToObject(variation);
		int variationId = int.Parse(string.Empty + data ["variation_id"]);
		CardDistribution.VARIATION_ID = variationId;
		string variationName = string.Empty;

		if(variationId == 1)
		{
			variationName = "Muffils";
		}
		if(variationId == 2)
		{
			variationName = "AK47";
		}
		if(variationId == 3)
		{
			variationName ="1942";
		}
		if(variationId == 4)
		{
			variationName ="Joker";
			CardDistribution.JOKER_ID = int.Parse(string.Empty + data["card_id"]);
		}
		variationtext.text = "Current Variation is "+ variationName;
		currentVariationPanel.SetActive(true);
		StartCoroutine (disablevariationpanel());
	}

	/// <summary>
	/// Hides the variation panel after 2 seconds; a second announcement starts another timer
	/// without stopping the first.
	/// </summary>
	IEnumerator disablevariationpanel()
	{
		yield return new WaitForSeconds (2f);
		currentVariationPanel.SetActive(false);
	}
	/// <summary>
	/// Code 7: updates the static side show status, chaal amount and table value, then passes the
	/// turn fields to cd.currentChance as strings; current_rs and table_value must be integers.
	/// </summary>
	public void currentChance(string currentChanceData)
	{	
		JsonData data = JsonMapper.ToObject(currentChanceData);
		string currentChance = string.Empty + data["current_chance"];	
		string current_rs =  string.Empty + data["current_rs"];
		CardDistribution.sideShowStatus = string.Empty + data["status"];
		CardDistribution.challAmount = int.Parse(current_rs);
		string lastChance = string.Empty + data["last_chance"];
		string packStatus = string.Empty + data["pack_status"];
		string chall_amount =  string.Empty + data["chall_amount"];
		string tableValue =  string.Empty + data["table_value"];
		CardDistribution.tableValue= int.Parse(tableValue);
		cd.currentChance (currentChance,packStatus,lastChance,chall_amount,tableValue);
	}

	/// <summary>
	/// Code 11: passes the remaining player's id and the wait in seconds to
	/// cd.winnerIfOnePlayerRemains.
	/// </summary>
	void winnerifoneremains(string winnerdata)
	{
		JsonData data = JsonMapper.ToObject(winnerdata);
		string winnerID = string.Empty + data["winner_id"];
		float time = float.Parse(string.Empty + data["wait_time"]);
		cd.winnerIfOnePlayerRemains (winnerID,time);
	}

	/// <summary>
	/// Callers keep this in sideShowIenumrator so a newer message can cancel it before the 4
	/// seconds pass.
	/// </summary>
	IEnumerator deactiveSideShowPanel()
	{
		yield return new WaitForSeconds(4f);
		sideShowNameDisplayPanel.SetActive(false);
	}

	 /// <summary>
	 /// Code 8: array lengths come from the payload's players and players_cards arrays, while the
	 /// winner always has exactly three cards read from separate keys.
	 /// </summary>
	 void winner(string showcarddata)
	{	
		JsonData data = JsonMapper.ToObject(showcarddata);
		string[] players = new string[data["players"].Count];
		for(int i=0;i<data["players"].Count;i++)
		{
			players[i] = string.Empty + data["players"][i];
		}
		int[] players_cards= new int[data["players_cards"].Count];
		for(int i=0;i<data["players_cards"].Count;i++)
		{
			players_cards[i] = int.Parse(string.Empty + data["players_cards"][i]);
		}
		string winner = string.Empty + data["winner_id"];
		int[] winnerCards= new int[3];
		winnerCards[0] = int.Parse(string.Empty + data["winner_card1"]);
		winnerCards[1] = int.Parse(string.Empty + data["winner_card2"]);
		winnerCards[2] = int.Parse(string.Empty + data["winner_card3"]);
		int table_value= int.Parse(string.Empty + data["table_value"]);
		string table_id = string.Empty + data["table_id"];
		float time = float.Parse(string.Empty + data["wait_time"]);
		string message = string.Empty + data["message"];
		cd.winnerPlayer(winner,winnerCards,players,players_cards,table_id,table_value,time,message);
	}

	/// <summary>
	/// First step of the deal chain: after the given delay it collects the boot, then starts the 2
	/// second wait before dealing.
	/// </summary>
	IEnumerator waitForBootAmount(string id,float time)
	{
		yield return new WaitForSeconds(time);
		cd.bootAmountCollectionBeforeChall ();
		StartCoroutine (waitForCardDist(id));
	}
	/// <summary>
	/// Second step: after 2 seconds deals from the given player id, then schedules the first turn.
	/// </summary>
	IEnumerator waitForCardDist(string id)
	{
		yield return new WaitForSeconds(2f);
		cd.cardDistributeStartPos (id);
		StartCoroutine (waitForChall(id));
	}

	/// <summary>
	/// Last step: after 2 more seconds gives the turn to id with every other turn field null.
	/// </summary>
	IEnumerator waitForChall(string id)
	{
		yield return new WaitForSeconds(2f);
		cd.currentChance (id,null,null,null,null);
	}
	/// <summary>
	/// Code 3: rebuilds the seats exactly as addNewUser does, then returns to the home panel when
	/// one or no player remains.
	/// </summary>
	void exitAnyPlayer(string addeduser)
	{
		JsonData data = JsonMapper.ToObject(addeduser);
		int number_of_player = int.Parse(string.Empty + data["no_of_player"]);
		string table_id = string.Empty + data["table_id"];
		int[] playerpos = new int[number_of_player];
		string[] playersId = new string[number_of_player];
		Debug.Log("Number of player="+number_of_player);
		int index=0;
		for(int i=0;i<data["player_list"].Count;i++){
			string playerId = string.Empty + data["player_list"][i];
			if(!playerId.Equals("0"))
			{
				playersId[index] = playerId;
				playerpos[index]=i;
				index++;
			}
		}
		CardDistribution.table_Id = table_id;
		cd.playerPos = playerpos;
		cd.userId = playersId;
		cd.numberOfPlayer = number_of_player;
		cd.seatManagement();
		if (cd.numberOfPlayer <= 1) {
			playButtonManager.GetComponent<PlayAreaButtonManager>().backToHomePanel();
		}
	}

	/// <summary>
	/// Code 1, and the first step of code 4: rebuilds seat arrays from player_list, where "0" marks
	/// an empty seat.
	/// </summary>
	void addNewUser(string addeduser)
	{
		JsonData data = JsonMapper.ToObject(addeduser);
		int number_of_player = int.Parse(string.Empty + data["no_of_player"]);
		string table_id = string.Empty + data["table_id"];
		int[] playerpos = new int[number_of_player];
		string[] playersId = new string[number_of_player];
		Debug.Log("Number of player="+number_of_player);
		int index=0;
		// Example: [a,0,b,0,c] with no_of_player 3 gives userId [a,b,c] and playerPos [0,2,4].
		// no_of_player must equal the count of non-"0" entries; more entries throw
		// IndexOutOfRangeException, fewer leave null ids and zero positions at the end.
		for(int i=0;i<data["player_list"].Count;i++){
			string playerId = string.Empty + data["player_list"][i];
			if(!playerId.Equals("0"))
			{
				playersId[index] = playerId;
				playerpos[index]=i;
				index++;
			}
		}
		CardDistribution.table_Id = table_id;
		cd.playerPos = playerpos;
		cd.userId = playersId;
		cd.numberOfPlayer = number_of_player;
		cd.seatManagement();
		// In a tournament not yet started, reaching 3 players sets the started flag and schedules
		// dealing after 10 seconds; the flag stops later joins from scheduling it again.
		if (CardDistribution.tournamnet && !CardDistribution.tournamentStarted) {
			if (number_of_player >= 3) {
				CardDistribution.tournamentStarted = true;
				cd.waitForCardDistribution (10f);
			}
		}
	}

	public void closeNotificationDialogue()
	{
	}
	
	/// <summary>
	/// Shows the native error text in notificationText and records it in message.
	/// </summary>
	public void onError(string error)
	{
		notificationText.text="success fully get result:"+error;
		message   = "Error From native: " + error;
	}
	
	/// <summary>
	/// Sends msg to one App42 user through the push service, with the result going to a new
	/// Callback instance.
	/// </summary>
	public void sendPushToUser(string userName, string msg)
	{            
		App42API.BuildPushNotificationService().SendPushMessageToUser(userName, msg, new Callback());
	}
	
	public void sendPushToAll(string msg)
	{            
		// Sends msg to every registered user through the same push service and callback type.
		App42API.BuildPushNotificationService().SendPushMessageToAll(msg, new Callback());
	}

	public void acceptRequest()
	{

	}

	public void rejectRequest()
	{

	}
}
