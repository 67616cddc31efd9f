/*
 * Logs a player in as a guest. The typed name goes onto both name labels and into seat 0's name,
 * then it is posted with the saved device token to the guest-login address. WaitForRequest waits
 * for the reply. On response code 400 or 403 it swaps the name panel for game selection and stores
 * the returned id and coin balance.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using SimpleJSON;

public class GuestUserLogin : MonoBehaviour {

	public GameObject NoInternetConection;
	public InputField name;
	public Text succes;
	public GameObject gameSelectionGameObject;
	public GameObject guestNamePanelGameObject;
	public GameObject inviteButton;
	public GameObject inviteButtonBelow;
	public GameObject privateButton;
	public Text message;
	public Text playerName1;
	public Text playerName2;

	public  void gustUserLogin(){
		// The guest flag is set before the request goes out, so it stays set even if the login
		// later fails.
		constants.Constant.GUEST_USER_YES_NO = true;
		inviteButton.SetActive (false);
		inviteButtonBelow.SetActive (false);
		privateButton.SetActive (false);
		succes.text ="CLICKED";
		WWWForm myForm = new WWWForm ();
		string nameValue = name.text.ToString ();
		playerName1.text = nameValue;
		playerName2.text = nameValue;
		CardDistribution.playersName[0] = nameValue;
		succes.text = nameValue;
		string device = PlayerPrefs.GetString ("devicetoken");
		string type = PlayerPrefs.GetString ("devicetype");
		myForm.AddField ("name", nameValue);
		myForm.AddField ("device_token", device); 
		myForm.AddField ("device_type", "android"); 
		myForm.AddField ("type", "guest");
		myForm.AddField ("img_no", "2");
		WWW www = new WWW (constants.WebConstantUrl.GUEST_LOGIN_URL, myForm);
		StartCoroutine (WaitForRequest (www));
	}

	IEnumerator WaitForRequest(WWW www)
	{
		// Yielding the WWW suspends this coroutine until the request completes, without blocking
		// the frame.
		yield return www;
		if (www.error == null)                     
		{
			succes.text ="" + www.data;
			JSONNode reply = JSON.Parse(www.data);
			Debug.Log("hmmm logged in"+www.text);
			int responsecode = int.Parse(""+reply["response_code"]);
			Debug.Log ("response code=" + responsecode);
			// Codes 400 and 403 are both handled as a successful login; any other code leaves the
			// name panel showing.
			if(responsecode==400 || responsecode==403){
				guestNamePanelGameObject.SetActive(false);
				gameSelectionGameObject.SetActive(true);
				string id =""+reply["app_id"];
				Debug.Log ("hmmmmmmmmmmmmmmm         Login success=" + id);
				// The returned app_id is saved under the FB_ID key, the same key other requests
				// read as the player or sender id.
				PlayerPrefs.SetString(constants.Constant.FB_ID, id);
				CardDistribution.myCoinsAmount = int.Parse(""+reply["coins"]);
			}
			
		} 

		else                            
		{
			succes.text = "" + www.error;
			Debug.Log("WWW Error: "+ www.error);
		}      

	}



}
