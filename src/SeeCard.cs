/*
 * Handles the local player's pack and see-card actions at a table. Each one posts the id stored
 * under Constant.FB_ID and the current table id to a server endpoint. WaitForRequest then reads
 * the reply, using a mode number to tell the cases apart (1 for pack, 2 for see). Seeing cards
 * sets the shared CardDistribution.seenStatus before the request. On a good reply it doubles
 * challAmount and loads the three returned cards into the player's card images.
 */
using System.Collections.Generic;
using System.Collections;
using constants;
using UnityEngine;
using SimpleJSON;
using UnityEngine.UI;

public class SeeCard : MonoBehaviour
{
    public Sprite[] cardSprite;
    public Text messageText;
    public Image[] myCardImage;
    public GameObject seeButton;
    public GameObject chanceGameObject, cards,packPanel,progressBar; //cross chance button
    public Text myChallAmountText;
    public Text challText; // Text to display at my turn 
   
    // Pack functionality
    public void packCard( )
    {
        // The see button and the cards are hidden at once, before the server answers, so the hand
        // cannot be used while the pack is pending.
        seeButton.SetActive(false);
        cards.SetActive(false);

       

        WWWForm wwwform = new WWWForm();
        wwwform.AddField("player_id", PlayerPrefs.GetString(Constant.FB_ID));
        wwwform.AddField("table_id", CardDistribution.table_Id);
        WWW www = new WWW(WebConstantUrl.PACK, wwwform);
        packPanel.SetActive(true);
        progressBar.SetActive(false);
        chanceGameObject.SetActive(false);

        // amount of loading 

        CardDistribution.amountOfLoading = 1.0f * 101;
        StartCoroutine(WaitForRequest(www,1));
    }
    //  SeeCard functionality on clicking the button
    public void seeCard() {

        // Only a blind player (status 0) sends the request. Status is set to 1 right away, so a
        // second tap while the request is pending sends nothing.
        if (CardDistribution.seenStatus == 0)
        {
            CardDistribution.seenStatus = 1;//blind to seen in case of pair request
            messageText.text = "See card Service hitted";
            WWWForm wwwform = new WWWForm();
            wwwform.AddField("player_id", PlayerPrefs.GetString(Constant.FB_ID));
            wwwform.AddField("table_id", CardDistribution.table_Id);
            WWW www = new WWW(WebConstantUrl.SEE_CARD, wwwform);
            StartCoroutine(WaitForRequest(www, 2));
        }
    }
    private IEnumerator WaitForRequest(WWW www, int a)
    {
        yield return www;
        // For mode 1, nothing is done beyond showing the raw reply.
        messageText.text = "" + www.data;
        //case 1 for pack 
        if(a == 2 && (www.error != null || JSON.Parse(www.data)["card_1"] == null))
        {
            // No cards came back: the player stays blind and may ask again.
            CardDistribution.seenStatus = 0;
        }
        else if(a == 2 ) // for seen
        {
            // Seeing the cards doubles the stake; for example, a challAmount of 100 becomes 200.
            CardDistribution.challAmount *= 2;
            myChallAmountText.text = "" + CardDistribution.challAmount;
            challText.text = "Chall";
            messageText.text = "" + www.data;
            seeButton.SetActive(false);
            JSONNode reply = JSON.Parse(www.data);
            int cardindex1 = int.Parse("" + reply["card_1"]);
            int cardindex2 = int.Parse("" + reply["card_2"]);
            int cardindex3 = int.Parse("" + reply["card_3"]);

            // Card numbers from the server start at 1, so card 1 maps to cardSprite[0]. A value of
            // 0, or one above the array length, would be out of range.
            myCardImage[0].sprite = cardSprite[cardindex1 - 1];
            myCardImage[1].sprite = cardSprite[cardindex2 - 1];
            myCardImage[2].sprite = cardSprite[cardindex3 - 1];


        }
    }
}
