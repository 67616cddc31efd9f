/*
 * Answers a side-show request shown to this player. setid records the requesting and requested ids
 * in static fields and starts a 10-second timer. acceptRequest or rejectRequest then post the
 * answer to the server with status 1 or 2. If the player does not answer in time, the timer
 * rejects for them, and winner shows the server's reply or error.
 */
using System.Collections.Generic;
using UnityEngine;
using SimpleJSON;
using UnityEngine.UI;
using constants;
using System.Collections;
using Facebook;
using Facebook.Unity;

public class SideShowAcceptReject : MonoBehaviour
{
    public GameObject sideShowPanel;

    public static string request_id, requested_id;
    public Text message;

    //Pass the id of sender and receiver
    public void setid(string requestid, string requestedid)
    {
        request_id = requestid;
        requested_id = requestedid;
        StartCoroutine(deactiveAcceptRejectPanel());
    }
    public void acceptRequest()
    {
        // Stops the pending timer so it cannot later reject a request already accepted.
        StopAllCoroutines();
        message.text = "Accept request_id=" + request_id + "  requested_id=" + requested_id + "Table id=" +CardDistribution.table_Id;
        WWWForm wwwform = new WWWForm();
        wwwform.AddField("request_id", request_id);
        wwwform.AddField("requested_id", requested_id);
        // here current id can also be used 
        wwwform.AddField("table_id", CardDistribution.table_Id);
        wwwform.AddField("status", 1);
        sideShowPanel.SetActive(false);
        WWW www = new WWW(WebConstantUrl.SIDE_SHOW_ACCEPT_REJECT, wwwform);
        StartCoroutine(winner(www));
    }
    public void rejectRequest()
    {
        // When the player rejects by hand, this cancels the timer so the request is not answered
        // twice.
        StopAllCoroutines();
        WWWForm wwwform = new WWWForm();
        wwwform.AddField("request_id", request_id);
        wwwform.AddField("requested_id", requested_id);
        //here current id can also be used 
        wwwform.AddField("table_id", CardDistribution.table_Id);
        wwwform.AddField("status", 2);
        message.text = "Rejected request_id=" + request_id + "  requested_id=" + requested_id ;
        sideShowPanel.SetActive(false);
        WWW www = new WWW(WebConstantUrl.SIDE_SHOW_ACCEPT_REJECT, wwwform);
        StartCoroutine(winner(www));


    }
    //Hides the side show request and rejects it after 10 seconds
    private IEnumerator deactiveAcceptRejectPanel()
    {
        yield return new WaitForSeconds(10);
        sideShowPanel.SetActive(false);
        rejectRequest();
    }
    /// <summary>
    /// Runs after either answer. The panel is already hidden, so only the message text changes.
    /// </summary>
    private IEnumerator winner(WWW www)
    {
        yield return www;
        if (www.error == null )
        {
            message.text = "" + www.data;
           
        }
        else
        {
            message.text = "" + www.error;
        }
    }
}
