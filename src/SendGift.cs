/*
 * Drives the gift popup. activeGiftPanel opens it on the cool-gift tab and records the receiver
 * for a seat, and selectGiftType switches tabs. selectGift records the chosen gift and shows the
 * buy panel, and the send methods post the gift to the server for one receiver or for the whole
 * table. The calls must come in that order, because the send methods read gift_id, and sendOneGift
 * also reads receiver_id, from fields set by the earlier calls. The server reply is only echoed
 * into the message text.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using constants;
using UnityEngine;
using UnityEngine.UI;

using SimpleJSON;
using UnityEngine.Networking;

public class SendGift : MonoBehaviour
{
    public GameObject sendGiftPanel;
    public Text message;
    private string sender_id, receiver_id, gift_id, coins;
    public GameObject notificationPanel;
    public GameObject buyPanel;//Buy panel
    public GameObject funnyGiftPanel,coolGiftPanel,romanticPanel;
    // Use this for initialization
    void Start()
    {
        sendGiftPanel.SetActive(false);
    }

    /// <summary>
    /// pos is a seat position passed to PlayerData.getId. The receiver stays stored until the panel
    /// is opened for another seat.
    /// </summary>
    public void activeGiftPanel(int pos)
    {
       sendGiftPanel.SetActive(true);
        coolGiftPanel.SetActive(true);
        romanticPanel.SetActive(false);
        funnyGiftPanel.SetActive(false);
        receiver_id = PlayerData.getId(pos);
    }
    public void selectGiftType(int k)
    {
        // 1 shows cool gifts, 2 funny and 3 romantic; any other value leaves the panels as they
        // are.
        if (k == 1)
        {
            coolGiftPanel.SetActive(true);
            romanticPanel.SetActive(false);
            funnyGiftPanel.SetActive(false);
        }
        if (k == 2)
        {
            coolGiftPanel.SetActive(false);
            romanticPanel.SetActive(false);
            funnyGiftPanel.SetActive(true);
        }
        if (k == 3)
        {
            coolGiftPanel.SetActive(false);
            romanticPanel.SetActive(true);
            funnyGiftPanel.SetActive(false);
        }


    }
    public void selectGift( int pos)
    {
        Debug.Log("Select Gift");
        gift_id = "" + pos;
        //Buy panel
        buyPanel.SetActive(true);
    }
    public void sendOneGift()
    {
        Debug.Log("Buy Gift one");
        // The price for one receiver is a fixed 100, sent as text.
        string coins = "100";
        sendGiftPanel.SetActive(false);
        buyPanel.SetActive(false);
        WWWForm wwwform = new WWWForm();
        wwwform.AddField("table_id", CardDistribution.table_Id);
        wwwform.AddField("sender_id", PlayerPrefs.GetString(Constant.FB_ID));
        wwwform.AddField("gift_id", gift_id);
        wwwform.AddField("coins", coins);
        wwwform.AddField("reciver_id", receiver_id);
        wwwform.AddField("message", "hii");
        message.text = "table_id" + CardDistribution.table_Id + "sender_id" + PlayerPrefs.GetString(Constant.FB_ID) + "gift_id=" + gift_id + "receiver_id=" + receiver_id;
        WWW www = new WWW(WebConstantUrl.SEND_GIFT_ONE, wwwform);
        StartCoroutine(waitForRequest(www));

    }
    //wait for requrest 
    private IEnumerator waitForRequest(WWW www)
    {
        yield return www;
        message.text = "success=" + www.text ;
    }


    //send gift
    public void sendToAllGift()
    {
        Debug.Log("Buy Gift All");
        // The price scales with table size; for example, with 5 players the request carries 500
        // coins.
        int coins = CardDistribution.NUMBER_OF_PLAYER * 100;
        sendGiftPanel.SetActive(false);
        buyPanel.SetActive(false);
        WWWForm wwwform = new WWWForm();
        wwwform.AddField("table_id", CardDistribution.table_Id);
        wwwform.AddField("sender_id", PlayerPrefs.GetString(Constant.FB_ID));
        wwwform.AddField("gift_id", gift_id);
        wwwform.AddField("coins", "" + coins);
        wwwform.AddField("message", "hii");
        WWW www = new WWW(WebConstantUrl.SEND_GIFT_ALL, wwwform);
        StartCoroutine(waitForRequest(www));

    }
    public void notificationPanelact()
    {
        // Each call flips the panel between shown and hidden.
        notificationPanel.SetActive(!notificationPanel.activeSelf);
    }
}
