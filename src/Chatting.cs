/*
 * Lets a player place one of seven preset chat lines in an input field and posts the chat text to
 * a server endpoint. The post carries the current table id and the stored sender id, and the raw
 * reply is shown in a text field.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Chatting : MonoBehaviour {
	string[] message=new string[]{"I Love Teen Patti","Please Play Blind","Hmmmmmmmmmm","Nice Game","Please Play Fast","Kya Baat H","Well Played"};
	public Text chatText;
	public GameObject placeHolder;
	public InputField inp;
	public GameObject messagePanel;
	public Text responseText;

	public void getMessageIndexAndSet(int index)
	{
		// index must be 0 to 6; any other value throws IndexOutOfRangeException before the input
		// field changes.
		Debug.Log ("Message="+message [index]);
		inp.text = message [index];
	}

	public void sendMessageToAll()
	{
		messagePanel.SetActive (false);
		WWWForm form=new WWWForm();
		// table_Id is the static value that PlayNow's WaitForRequest stores when a table reply
		// arrives.
		form.AddField ("table_id", CardDistribution.table_Id);
		form.AddField ("sender_id", PlayerPrefs.GetString(constants.Constant.FB_ID));
		form.AddField ("message", chatText.text);
		WWW www=new WWW(constants.WebConstantUrl.SEND_ALL_MESSAGE,form);
		StartCoroutine (waitForReuest(www));
	}
	IEnumerator waitForReuest(WWW www)
	{
		yield return www;
		responseText.text = "message res=" + www.text;
	}
	public void messageBox()
	{
		messagePanel.SetActive (true);
	}
}
