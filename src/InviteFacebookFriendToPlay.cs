using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Events;
using SimpleJSON;
/// <summary>
/// Builds the friend invite list and the leaderboard list from one shared friendList1.
/// </summary>
public class InviteFacebookFriendToPlay : MonoBehaviour {
	[System.Serializable]
	public class Item 
	{
		//the thing that will show up on the list
		//ui-wise this is the button text
		public string name { get; set; }
		
		public string id { get; set; }
	
		public Texture2D texture { get; set;}
		
		public Button.ButtonClickedEvent thingToDo;
	}
	public GameObject gameSelectionPanel;
	public GameObject FriendPanel;
	public GameObject inviteFriendToPlayButton;
	public List<InviteFacebookFriendToPlay.Item>friendList1;
	public Transform contentPanel;
	/// <summary>
	/// Counters of this list's populations: only the first one builds rows, into the content panel.
	/// </summary>
	private int friendListPopulations=0;
	public Text messgae;
	private int ladderBoardPopulations=0;
	public GameObject ladderBoardPanel;
	public Transform laddercontent;
	public GameObject ladderboardListButton;
	void Start()
	{
	}
	public void setValue(string name,string FbId,Texture2D image){
		Debug.Log ("count list********************* =" + friendList1.Count+" name="+name);
		Item newitem = new Item {
			name=name,
			id=FbId,
			texture=image,

		};
		friendList1.Add (newitem);
	}

	/// <summary>
	/// The p argument is not read.
	/// </summary>
	public void populateList(int p){
		friendListPopulations++;
		FriendPanel.SetActive (true);
		if(friendListPopulations>1){
			return;
		}
		foreach (Item item in friendList1) {
			//instantiate lets us clone a GameObject and gives us a reference to it
			GameObject go = Instantiate (inviteFriendToPlayButton);
			//button comp is a reference to our go button component
			SampleButtonScript  sampleBtn = go.GetComponent<SampleButtonScript> ();
				
			// Assumes each texture is at least 128x128; Sprite.Create fails on a smaller one.
			sampleBtn.face.sprite=Sprite.Create (item.texture, new Rect (0, 0, 128, 128), new Vector2 ());
			sampleBtn.name.text="  "+ item.name;
			Debug.Log(" Name Printed====="+item.name );
			// The friend id is stored as the button name so the click handler can read it back.
			go.GetComponentInChildren<Button>().name=item.id;
			sampleBtn.inviteButton.name=item.id;
			Button btn=sampleBtn.inviteButton.GetComponent<Button>();
			btn.name=item.id;
			//wiring of events in code
			btn.onClick.AddListener(()=>updateVehicleDisplay(btn.name));
			
			go.transform.SetParent(contentPanel);
			go.transform.localScale = new Vector3(1,1,1);


		}
	}
	//same as the above method but used for ladder board
	public void populateLadderBoard(){
		ladderBoardPopulations++;
		ladderBoardPanel.SetActive (true);
		if(ladderBoardPopulations>1){
			return;
		}
		foreach (Item item in friendList1) {
			//instantiate lets us clone a GameObject and gives us a reference to it
			GameObject go = Instantiate (ladderboardListButton);
			//button comp is a reference to our go button component
			SampleButtonScript  sampleBtn = go.GetComponent<SampleButtonScript> ();
			
			sampleBtn.face.sprite=Sprite.Create (item.texture, new Rect (0, 0, 128, 128), new Vector2 ());
			sampleBtn.name.text="  "+ item.name;
			Debug.Log(" Name Printed====="+item.name );
			go.GetComponentInChildren<Button>().name=item.id;
			sampleBtn.inviteButton.name=item.id;
			Button btn=sampleBtn.inviteButton.GetComponent<Button>();
			// Zero scale hides the invite button on leaderboard rows while keeping it wired.
			btn.transform.localScale=new Vector3(0,0,0);
			btn.name=item.id;
			//wiring of events in code
			btn.onClick.AddListener(()=>updateVehicleDisplay(btn.name));
			
			go.transform.SetParent(laddercontent);
			go.transform.localScale = new Vector3(1,1,1);
			
			
		}
	}
	public void updateVehicleDisplay(string id){
		WWWForm myForm = new WWWForm ();
		messgae.text = "clicked to invite=" + id;
		// Sends sender, invited player and the current table id to the private-table invite
		// service.
		if (id != null && !string.IsNullOrEmpty(PlayerPrefs.GetString (constants.Constant.FB_ID))) {
			myForm.AddField ("sender_id", PlayerPrefs.GetString (constants.Constant.FB_ID));
			myForm.AddField ("player_id", id);
			myForm.AddField ("table_id", CardDistribution.table_Id); 
			WWW www = new WWW (constants.WebConstantUrl.INVITE_FRIEND_TO_PLAY_IN_PRIVATE_TABLE, myForm);
			messgae.text="service="+constants.WebConstantUrl.INVITE_FRIEND_TO_PLAY_IN_PRIVATE_TABLE+"player_id="+id+"senderid="+PlayerPrefs.GetString(constants.Constant.FB_ID)+"tableid="+CardDistribution.table_Id;
			StartCoroutine (WaitForRequest (www));
		} else {
				
		}

		Debug.Log ("nfvjdknvfdkjmfdkjvbfk----------" + id);
	}
	IEnumerator WaitForRequest(WWW www)
	{
		yield return www;
		
		if (www.error == null)                     
		{
			string response =""+ www.text; 
			messgae.text = "inv=" + response;
			JSONNode reply = JSON.Parse(""+www.text);
			int responsecode = int.Parse(""+reply["response_code"]);
			Debug.Log(response);
			// 400 is the service's success code; any other code brings back game selection.
			if (responsecode == 400) {
				
				messgae.text = "Request Sent=" + responsecode;
			} else {
				messgae.text = "Request not Sent=" + responsecode;
				gameSelectionPanel.SetActive (true);
			}
			
		} else {
			messgae.text = "Request not Sent=" + www.error;
			gameSelectionPanel.SetActive (true);
		}
		
	}

	public void getIdInviteToFriend(){
		Debug.Log ("*****************************");
		foreach (Item item1 in friendList1) {
			GameObject go = Instantiate (inviteFriendToPlayButton);
		}
	}
	public void InviteFriend(){

	}
}
