/*
 * Runs one player's view of a multi-seat card round in a Unity scene. It lays out seats, animates
 * the deal and tracks the turn, posts bets, shows, side shows and variation picks to the server as
 * forms, and shows winners, chat, tips and gifts. The shared state is the seat layout:
 * boolPosition marks which of seats 0 to 4 are occupied, with seat 0 being the local player, and
 * userId lists the seated ids in seat order, so handlers map a server id to a seat by walking both
 * together. seatManagement builds that layout, cardDistributeStartPos and cardDistribution deal,
 * currentChance moves each turn, and winnerPlayer or winnerIfOnePlayerRemains end the round and,
 * through resetWinnerStatus, arm waitForCardDistribution to request the next deal. Each timed step
 * runs as a coroutine whose handle is kept in a field, so it can be stopped before a replacement
 * starts, while Update drives the turn bar and both countdowns every frame.
 */
using constants;
using System;
using System.Collections;
using System.Collections.Generic;
using Facebook.Unity;
using UnityEngine;
using UnityEngine.UI;

public class CardDistribution : MonoBehaviour {

    /// <summary>
    /// Handles of running coroutines, kept so a later call can pass the same object to
    /// StopCoroutine. Being static, they are shared by every instance of this component.
    /// </summary>
    private static IEnumerator waitforCardDist;
    private static IEnumerator nextChance;
    private static IEnumerator virtualChanceIenumerator;
    public static int goldAmount;

    public GameObject playAreaManager;
    public Sprite cardFront;
    public string myId;
    public Text myName;
    public Sprite cardBackSprite;
    public Text[] challAmountText;
    public Text[] playerNameAndStatus;
    public string[] userId;
    public GameObject[] playerDetaialGameObject;
    public GameObject[] playersInviteButtonforPlay;
    /// <summary>
    /// One entry for each seat 0 to 4: 1 when occupied and 0 when empty. posinsertedinGame always
    /// marks seat 0, the local player. Every id-to-seat walk reads this together with userId, so
    /// the two must change in step.
    /// </summary>
    public int[] boolPosition;
    /// <summary>
    /// Server seat numbers of the seated players. sortedUserId rotates them in step with userId,
    /// and posinsertedinGame turns the gaps between them into boolPosition.
    /// </summary>
    public int[] playerPos;
    public int startPos;
    /// <summary>
    /// Fifteen card slots laid out as seat plus 5 times the card number, so seat 2 holds slots 2, 7
    /// and 12. waitTime and sideShowCardDisplay use this layout, while winnerPlayer reveals hands
    /// through cards, laid out as seat times 3.
    /// </summary>
    public GameObject[] cardsImages;
    public GameObject[] allPlayerGameObject;
    public int numberOfPlayer;
    public GameObject[] userImages;
    private GameObject ss;
    public Sprite virtualSprite;
    public GameObject[] loadingBarsBack;
    public Transform[] loadingBar;
    [SerializeField]
    public static float amountOfLoading;
    [SerializeField]
    private float speed;
    public Sprite[] cardsSprite;
    public GameObject[] coinsChall;
    public Text[] coinsChallText;
    public Text coinsOnTableText;
    public GameObject coinsOnTableGo;
    public GameObject seeButton;
    public Text coinsChallAmountText;
    public GameObject[] cardsGameObject;
    public GameObject winnerNamePanel;
    public Text winnerNameText;
    public GameObject[] wnnercoinsanim;
    public GameObject[] winnerFlower;
    public GameObject[] packedPanel;
    private string lastchanceId;
    private IEnumerator disbaleshowtimer;
    private float variationSelectionTime;
    public GameObject variationTimerPanel;
    public Text variationTimeText;
    public Text varionTimerText;
    private bool isshowvariationtimer;
    private bool isCalculateVariationTime;
    private int blindCount;
    private int virtualBlindcount;
    public GameObject seeCard;
    public static string playerOneId;
    public static string playerTwoId;
    public static string playerThreeId;
    public static string playerFourId;
    /// <summary>
    /// posName[j] is the userImages index, which is seat minus 1, of the j-th occupied remote seat.
    /// playerPositionOnTable fills it, and the Facebook callbacks read it to put each name and
    /// picture on the right seat.
    /// </summary>
    public int[] posName = new int[4];
    private int[] posImage = new int[4];
    /// <summary>
    /// Seat that holds the turn. Update indexes the loading bars with it every frame, so it must
    /// stay within 0 to 4.
    /// </summary>
    public int currentChancePlayerpos = 3;
    /// <summary>
    /// 0 while the local player is blind and 1 once seen. When it is 1, currentChance doubles the
    /// stake and chall and sideshowcard send half of challAmount as boot_amount.
    /// </summary>
    public static int seenStatus = 0;
    public static int JOKER_ID = 0;
    /// <summary>
    /// Pot total kept on the client. chall and sideshowcard add to it, and it is compared with
    /// potLimit to choose the pot_limit field sent with each bet.
    /// </summary>
    public static int tableValue = 0;
    public static string[] playersName = new string[5];
    public static bool tournamnet = false;
    public static bool tournamentStarted = false;

    void Start()
    {
        // One empty entry for each seat 0 to 4, matching the seat indexes that later setId,
        // setName and setTexture calls pass in.
        PlayerData.playerData.Add(new PlayerData(string.Empty, string.Empty, string.Empty, null));
        PlayerData.playerData.Add(new PlayerData(string.Empty, string.Empty, string.Empty, null));
        PlayerData.playerData.Add(new PlayerData(string.Empty, string.Empty, string.Empty, null));
        PlayerData.playerData.Add(new PlayerData(string.Empty, string.Empty, string.Empty, null));
        PlayerData.playerData.Add(new PlayerData(string.Empty, string.Empty, string.Empty, null));
        // Seats 3 and 4 start with placeholder name and id text, which playerPositionOnTable or
        // the Facebook callbacks replace when those seats are filled.
        PlayerData.setName(3, "3 name");
        PlayerData.setId(3, "3 id");
        PlayerData.setName(4, "4 name");
        PlayerData.setId(4, "4 id");
    }



    /// <summary>
    /// Clears lastChanceIsMine and keeps the coroutine handle, so currentChance can stop a pending
    /// virtual move when the turn changes first.
    /// </summary>
    private void startVirtualChanceCoroutine(float virtualChanceTime)
    {
        lastChanceIsMine = false;
        virtualChanceIenumerator = virualDelay(virtualChanceTime);
        StartCoroutine(virtualChanceIenumerator);
    }

    private IEnumerator virualDelay(float virtualChanceTime)
    {
        yield return new WaitForSeconds(virtualChanceTime);

        virtualChaal();
    }


    /// <summary>
    /// Posts a chall on behalf of a virtual player using the current static challAmount as both
    /// coins and boot_amount. Unlike chall, it changes neither tableValue nor myCoinsAmount, and it
    /// does no blind counting.
    /// </summary>
    private void virtualChaal()
    {
        messgae.text = "virtual ne chaal chal di table_id=" + table_Id + " coins=" + challAmount + "variation id=" + VARIATION_ID + "table type=" + TABLE_TYPE;
        WWWForm challForm = new WWWForm();
        challForm.AddField("table_id", table_Id);
        challForm.AddField("conis", challAmount);
        challForm.AddField("variation_id", VARIATION_ID);
        challForm.AddField("table_type", TABLE_TYPE);
        virtualBlindcount++;
        // pot_limit is 1 once the pot has reached potLimit and 2 before that. With a boot of 10,
        // potLimit is 10240, so a tableValue of 10240 sends 1 and 10239 sends 2.
        int challStatus = 2;
        if (tableValue >= potLimit)
        {
            challStatus = 1;
        }
        else
        {
            challStatus = 2;
        }
        challForm.AddField("pot_limit", challStatus);
        challForm.AddField("boot_amount", challAmount);
        WWW www = new WWW(WebConstantUrl.chall, challForm);

        StartCoroutine(challWaitRequest(www));
    }

    /// <summary>
    /// Only four labels exist because playerNameAndStatus covers the remote seats 1 to 4 at index
    /// seat minus 1.
    /// </summary>
    void setStatus()
    {
        for (int i = 0; i < 4; i++)
        {
            playerNameAndStatus[i].text = "Blind";
        }
    }
    //function for seen
    public void seen(String id,String previous_player_id,String status )
    {
        // Marks a remote seat as seen. Seat 0 is skipped because its status has no label, and 0
        // also comes back for an unseated id.
        int x = getPlayerPos(id);
        if (x != 0)
        {
            playerNameAndStatus[x-1].text = "Seen";
        }
        // current_chance_player_id holds the local id only after currentChance has given the turn
        // to seat 0, and it is null after a remote turn. So the side show button appears only in
        // that case, and only for a status other than Blind.
        if (previous_player_id != null && current_chance_player_id != null) {
            if (previous_player_id.Equals(current_chance_player_id) && !status.Equals("Blind"))
            {
                sideShow.SetActive(true);//show sideShow
                
                sideShowText.text = status;
            }
        }
    }


    //function for sideShowCard
    public void sideShowCardDisplay(string request_id,string requested_id,int request_card1,int request_card2,int request_card3,int requested_card1,int requested_card2,int requested_card3)
    {
        // Card numbers from the server are 1-based indexes into cardsSprite, hence the minus 1. A
        // seat's three images sit at pos, pos + 5 and pos + 10; seat 3, for example, uses 3, 8 and
        // 13. Seat 0 is skipped because 0 is also what an unknown id maps to.
        int request_player_pos = getPlayerPos(request_id);
        int requested_player_pos = getPlayerPos(requested_id);
        if (request_player_pos != 0)
        {
            //sideshow request card show 
            cardsImages[request_player_pos].GetComponent<Image>().sprite = cardsSprite[request_card1-1];
            cardsImages[request_player_pos+5].GetComponent<Image>().sprite = cardsSprite[request_card2-1];
            cardsImages[request_player_pos+10].GetComponent<Image>().sprite = cardsSprite[request_card3-1];
        }
        if (requested_player_pos != 0)
        {
            //sideshow requested card show
            cardsImages[requested_player_pos].GetComponent<Image>().sprite = cardsSprite[requested_card1-1];
            cardsImages[requested_player_pos+5].GetComponent<Image>().sprite = cardsSprite[requested_card2-1];
            cardsImages[requested_player_pos+10].GetComponent<Image>().sprite = cardsSprite[requested_card3-1];
        }
    }

    /// <summary>
    /// Maps a player id to its table seat (0 to 4). userIndex walks userId only across occupied seats
    /// to match the packed layout. It returns 0 when the id is not seated, which looks the same as the
    /// local seat.
    /// </summary>
    public int getPlayerPos(string id)
    {
        int userIndex = 0;
        int seat = 0;
        for (int i = 0; i < 5; i++)
        {
            if (boolPosition[i] == 1)
            {
                if (userId[userIndex].Equals(id))
                {
                    seat = i;
                    break;
                }
                userIndex++;
            }
        }
        return seat;
    }


    //function for packed
    public void packed(String pack_id, String previous_player_id, String prev_status, String next_status)
    {
        int x = getPlayerPos(pack_id);
        // playerNameAndStatus is indexed for remote seats, as in seen.
        if (x != 0)
        {
            playerNameAndStatus[x-1].text = "Packed";
        }
        // Unlike the status text, the card and packed arrays cover all five seats, seat 0
        // included, so index x is used directly.
        cardsGameObject[x].SetActive(false);
        packedPanel[x].SetActive(true);
        
    }

    /// <summary>
    /// Shows a bet's chips at a seat for one second, then hides them and shows the pot text passed
    /// in.
    /// </summary>
    private IEnumerator coinsReset(int coinspos, string table_value)
    {
        yield return new WaitForSeconds(1);
        coinsOnTableText.text = "" + table_value;
        coinsChall[coinspos].SetActive(false);
    }
    //function for current chance
    public void currentChance(String id,string last_player_pack_status,string last_player_id,string last_player_chall_amount,string table_value)
    {
        // Handles the next-turn event. It first shows the previous player's chall chips at the
        // seat that held the turn, then finds the new seat, sets up the local turn panel when that
        // seat is 0, restarts the 32-second turn watchdog and may schedule a virtual move. Setting
        // isGamePlaying lets Update fill the turn bar again.
        isGamePlaying = true;
        if (last_player_id != null) {
            // A pack status of 0 shows the previous player's chall; any other number skips the
            // chips. int.Parse throws on text that is not a number, and it runs only when
            // last_player_id is not null.
            int last_player_pack_staus_int = int.Parse(last_player_pack_status);

            if (last_player_pack_staus_int == 0)
            {
                // The local seat is left out here because chall shows its own chips when the local
                // player bets.
                if (currentChancePlayerpos != 0)
                {
                    coinsChallText[currentChancePlayerpos].text = "" + last_player_chall_amount;
                    coinsChall[currentChancePlayerpos].SetActive(true);
                    if (currentChancePlayerpos != 0)
                    {
                        challAmountText[currentChancePlayerpos-1].text = "" + last_player_chall_amount;
                    }

                    StartCoroutine(coinsReset(currentChancePlayerpos, table_value));
                }
            }
        }
        // Hides the bar of the seat that held the turn before currentChancePlayerpos moves on.
        loadingBar[currentChancePlayerpos].gameObject.SetActive(false);
        loadingBarsBack[currentChancePlayerpos].SetActive(false);
        // Same walk as getPlayerPos, but an id that is not seated leaves currentChancePlayerpos at
        // its old seat instead of setting 0.
        int userIndex = 0;
        for (int i = 0; i < 5; i++)
        {
            if (boolPosition[i] == 1)
            {
                if (userId[userIndex].Equals(id))
                {
                    currentChancePlayerpos = i;
                    break;

                }
                userIndex++;
            }

        }
        if (currentChancePlayerpos == 0)
        {
            lastChanceIsMine = true;
            current_chance_player_id = id;
            isPlus = false;  //set for bet button
            BootPanelGameObject.SetActive(false);
            ChancePanel.SetActive(true);
            // A seen player's bet is twice the blind stake: with challAmount 10, the panel shows
            // Chall 20.
            if (seenStatus == 1)
            {//seen
                challAmount = 2 * challAmount;
                challText.text = "Chall";
            }
            else
            {//blind
                challText.text = "Blind";
            }
            coinsChallAmountText.text = " " + challAmount; // set coins amount
            // Returning here skips the watchdog restart and the virtual-move scheduling below, and
            // the local turn counter is not advanced.
            if (myCoinsAmount < challAmount)
            {
                playAreaManager.GetComponent<PlayAreaButtonManager>().backToHomePanel();
                return;
            }
            myChallAmountText.text = "" + challAmount;
            // sideShowStatus decides whether the local panel offers a side show; Blind hides the
            // button and a null status leaves it as it was.
            if (sideShowStatus != null)
            {
                if (!sideShowStatus.Equals("Blind"))
                {
                    sideShow.SetActive(true);//show sideShow
                    sideShowText.text = "" + sideShowStatus;
                }
                else
                {
                    sideShow.SetActive(false);
                }
            }
        }
        else
        {
            BootPanelGameObject.SetActive(true);
            // Clearing the id stops seen from opening the side show panel during a remote turn.
            current_chance_player_id = null;

        }
        amountOfLoading = 0;
        // Stops a virtual move that was scheduled for the previous turn, so it cannot post after
        // the turn has moved.
        if (virtualChanceIenumerator != null)
        {
            StopCoroutine(virtualChanceIenumerator);
        }
        if (nextChance != null)
        {
            stopCurrentChanceRoutine();
        }
        // The watchdog asks the server for the next turn if no new turn event arrives within 32
        // seconds.
        startCurrentChanceRoutine(id);

        // lastChanceIsMine is still true here when the previous turn was local and the new one is
        // not, because it is cleared only below. So a virtual move follows a local turn, or it is
        // the very first turn of a two-player round.
        if ((lastChanceIsMine && id.Contains("vir")) || (chaalCOunt == 0 && id.Contains("vir") && numberOfPlayer == 2))
        {
            messgae.text = "virtual chance";
            // The int overload of Random.Range excludes its maximum, so the delay is a whole 1, 2,
            // 3 or 4 seconds.
            float virtualChanceTime = UnityEngine.Random.Range(1, 5);
            startVirtualChanceCoroutine(virtualChanceTime);
        }
        if (currentChancePlayerpos != 0)
        {
            lastChanceIsMine = false;
        }
        // Counts turns in the current round. winnerPlayer, winnerIfOnePlayerRemains,
        // seatManagement and sayTocCardDistribute reset it to 0.
        chaalCOunt++;
    }

    #region
    //sideShow
    public void sideShowCard()
    {
        // A sideShowStatus of Show asks for a full show; any other value asks for a side show.
        if(sideShowStatus.Equals("Show"))
        {
            showCard();
        }
        else
        {
            sideshowcard();
        }
    }
    /// <summary>
    /// Ends the local turn by stopping the watchdog and hiding the panel, then posts a side show
    /// with the same coin and pot fields as chall.
    /// </summary>
    void sideshowcard()
    {
        stopCurrentChanceRoutine();
        ChancePanel.SetActive(false);
        WWWForm showForm = new WWWForm();
        showForm.AddField("table_id", table_Id);
        showForm.AddField("conis", challAmount);
        showForm.AddField("player_id", userId[0]);
        // boot_amount is the blind-sized stake: a blind player sends challAmount, and a seen
        // player sends half of it, so a seen stake of 20 sends 10.
        int challStatus = 1;
        if (seenStatus == 0)
        {
            challStatus = challAmount;
        }
        else
        {
            challStatus = challAmount / 2;
        }
        showForm.AddField("variation_id", VARIATION_ID);
        if (VARIATION_ID == 4)
        {
            showForm.AddField("card_id", JOKER_ID);
        }
        showForm.AddField("table_type", TABLE_TYPE);
        // The pot is raised before pot_limit is chosen, so this bet counts toward reaching
        // potLimit.
        tableValue += challAmount;
        int potLimitStatus = 2;
        if (tableValue >= potLimit)
        {
            potLimitStatus = 1;
        }
        else
        {
            potLimitStatus = 2;
        }
        showForm.AddField("pot_limit", potLimitStatus);
        showForm.AddField("boot_amount", challStatus);

        WWW www = new WWW(WebConstantUrl.SIDE_SHOW_CARD, showForm);
        StartCoroutine(winner(www));
    }

    /// <summary>
    /// Ends local play for the round: isGamePlaying false stops the turn bar, and the see button
    /// and turn panel are hidden before the show is posted.
    /// </summary>
    void showCard()
    {
        //show button hit
        isGamePlaying = false;
        seeButton.SetActive(false);
        stopCurrentChanceRoutine();
        ChancePanel.SetActive(false);
        WWWForm showForm = new WWWForm();
        showForm.AddField("table_id", table_Id);
        showForm.AddField("variation_id", VARIATION_ID);
        if (VARIATION_ID == 4)
        {
            showForm.AddField("card_id", JOKER_ID);
        }
        showForm.AddField("table_type", TABLE_TYPE);
        WWW www = new WWW(WebConstantUrl.SHOW_CARD, showForm);
        StartCoroutine(winner(www));

    }

    /// <summary>
    /// Only waits for the request to finish; nothing is read from the response here.
    /// </summary>
    private IEnumerator winner(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
        }
    }

    /// <summary>
    /// Ends a round that has a card reveal. It resets the blind and turn counters, stops the
    /// watchdog and reveals the hands. For a local win it updates the stored stats and coins, then
    /// plays the winner effects and schedules the next deal.
    /// </summary>
    public void winnerPlayer(String winner_id, int[] winnerCard, String[] playerlist, int[] playersCard, string table_id, int table_value, float timefornextChance,string message)
    {
        blindCount = 0;
        virtualBlindcount = 0;
        lastChanceIsMine = false;
        isWinnerDecided = true;
        isGamePlaying = false;
        ChancePanel.SetActive(false);
        chaalCOunt = 0;
        stopCurrentChanceRoutine();

        int userIndex = 0;
        messgae.text = "" + winner_id;
        // Reveals the winner's three cards. The cards array is laid out as seat times 3, so seat 2
        // uses cards 6, 7 and 8.
        for (int i = 0; i < 5; i++)
        {
            if (boolPosition[i] == 1)
            {
                if (userId[userIndex].Equals(winner_id))
                {
                    int j = 0;
                    //show winner card
                    for (int k = i * 3; k < (i * 3 + 3); k++)
                    {
                        cards[k].GetComponent<Image>().sprite = cardsSprite[winnerCard[j] - 1];
                        j++;
                    }
                    break;
                }
                userIndex++;
            }
        }
        // Each listed player is found with the same occupied-seat walk, and a player not found is
        // left hidden.
        for (int u = 0; u < playerlist.Length; u++)
        {
            userIndex = 0;
            for (int i = 0; i < 5; i++)
            {
                if (boolPosition[i] == 1)
                {
                    if (userId[userIndex].Equals(playerlist[u]))
                    {
                        // players_cards holds three cards a player, so player u's cards start at u*3.
                        int j = u * 3;
                        //show players card
                        for (int k = i * 3; k < (i * 3 + 3); k++)
                        {
                            cards[k].GetComponent<Image>().sprite = cardsSprite[playersCard[j] - 1];
                            j++;
                        }
                        break;
                    }
                    userIndex++;
                }
            }
        }
        coinsOnTableGo.SetActive(false);
        int winner_player_pos = getPlayerPos(winner_id);
        
        // Local win. The hands-won count goes up and the pot is added to the coins; max pot and
        // highest chips keep the largest values seen.
        if (winner_player_pos == 0)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, so the first stored win becomes 1.
            int totalHandsWon = PlayerPrefs.GetInt(Constant.TOTAL_HANDS_WON);
            totalHandsWon++;
            PlayerPrefs.SetInt(Constant.TOTAL_HANDS_WON, totalHandsWon);
            if(PlayerPrefs.GetInt(Constant.MAX_POT_WIN) < table_value)
            {
                PlayerPrefs.SetInt(Constant.MAX_POT_WIN, table_value);
            }
            myCoinsAmount = myCoinsAmount + table_value;
            if (PlayerPrefs.GetInt(Constant.HIGHEST_CHIPS) < myCoinsAmount)
            {
                PlayerPrefs.SetInt(Constant.HIGHEST_CHIPS, myCoinsAmount);
            }
        }
        winnercoinsAnimationPlay(winner_player_pos);
        nextChanceTime.text = message;
        // Ids containing vir are shown as Guest instead of being looked up through getName.
        if (!winner_id.Contains("vir"))
        {
            winnerNameText.text = getName(winner_id) + " has won this chance ";
        }
        else
        {
            winnerNameText.text = " Guest has won this chance.";
        }
        winnerNamePanel.SetActive(true);
        // The name panel stays for 8 seconds, while resetWinnerStatus starts the next-deal
        // countdown after 5 seconds, so the two overlap for about 3 seconds.
        StartCoroutine(deactiveWinnerNamePanel());
        StartCoroutine(resetWinnerStatus(timefornextChance));
    }
    private IEnumerator deactiveWinnerNamePanel()
    {
        yield return new WaitForSeconds(8);
        winnerNamePanel.SetActive(false);
    }
    /// <summary>
    /// Ends a round without a reveal. It shows the winner and the coin effects, but changes no
    /// stored stats or coins.
    /// </summary>
    public void winnerIfOnePlayerRemains(String winner_id, float timefornextChance)
    {
        chaalCOunt = 0;
        ChancePanel.SetActive(false);
        isGamePlaying = false;
        stopCurrentChanceRoutine();
        if (!winner_id.Contains("vir"))
        {
            winnerNameText.text = getName(winner_id) + " has won this chance";
        }
        else
        {
            winnerNameText.text = "Guest  has won this chance.";
        }
        coinsOnTableGo.SetActive(false);
        int winner_player_pos = getPlayerPos(winner_id);
        winnercoinsAnimationPlay(winner_player_pos);
        winnerNamePanel.SetActive(true);
        StartCoroutine(deactiveWinnerNamePanel());
        StartCoroutine(resetWinnerStatus(timefornextChance));
    }
    /// <summary>
    /// After 5 seconds it clears isWinnerDecided, which lets Update hide the timer panel again,
    /// then starts the countdown to the next deal with the time given by the server.
    /// </summary>
    private IEnumerator resetWinnerStatus(float time)
    {
        yield return new WaitForSeconds(5);
        isWinnerDecided = false;
        waitForCardDistribution(time);
    }
    #endregion

    //call for chall function
    public void chall()
    {
        // Sends the local player's bet. Blind bets are counted, the stake is taken from the local
        // coins, the chips show at the current seat for a second, and the turn bar stops before
        // the request is posted.
        WWWForm challForm = new WWWForm();
        challForm.AddField("table_id", table_Id);
        challForm.AddField("conis", challAmount);
        int challStatus = 1;
        challForm.AddField("variation_id", VARIATION_ID);
        challForm.AddField("table_type", TABLE_TYPE);
        if (seenStatus == 0)
        {
            challStatus = challAmount;
            blindCount++;
            messgae.text = "blind count=" + blindCount+" SeenStatus="+seenStatus;
            // The fourth blind chall in a row makes SeeCard show the cards and restarts the count.
            if (blindCount >= 4)
            {
                seeCard.GetComponent<SeeCard>().seeCard();
                blindCount = 0;
            }
        }
        else
        {
            challStatus = challAmount / 2;
        }
        tableValue += challAmount;
        int potLimitStatus = 2;
        if (tableValue >= potLimit)
        {
            potLimitStatus = 1;
        }
        else
        {
            potLimitStatus = 2;
        }
        // The coins are not checked here: currentChance already returned home when the coins were
        // below challAmount, and plusChallAmount only doubles when the coins exceed twice the
        // stake.
        myCoinsAmount = myCoinsAmount - challAmount;
        myCoinsText.text = "  " + myCoinsAmount;
        myCoinsTextOnGameSelection.text = "  " + myCoinsAmount;
        challForm.AddField("pot_limit", potLimitStatus);
        challForm.AddField("boot_amount", challStatus);
        coinsChallText[currentChancePlayerpos].text = "" + challAmount;
        coinsChall[currentChancePlayerpos].SetActive(true);
        StartCoroutine(coinsReset(currentChancePlayerpos,""+tableValue));
        isGamePlaying = false;
        //request for chall
        WWW www = new WWW(constants.WebConstantUrl.chall, challForm);
        StartCoroutine(challWaitRequest(www));
        ChancePanel.SetActive(false);
    }

    //coroutine for request of chall function
    private IEnumerator challWaitRequest(WWW www)
    {
        // On success, the server's reply is shown in messgae; errors are ignored.
        yield return www;
        if (www.error == null)
        {
            messgae.text = "chall response="+ www.text;
        }
    }

    //function for plus the chall amount which defined by seen or blind
    public void plusChallAmount()
    {
        // Doubles the stake only when the local coins exceed twice the current stake; with 50
        // coins, a stake of 25 cannot be doubled.
        if (myCoinsAmount > challAmount * 2)
        {
            if (!isPlus && !highLimitTable)
            {
                // Outside high-limit tables, one doubling per turn is allowed, capped by
                // maxBootLimit, which is 128 times the boot. With a boot of 10 the cap is 1280: a
                // blind stake doubles only from below 640, and a seen stake doubles from up to
                // 640.
                if (seenStatus == 0 && challAmount < (maxBootLimit / 2))
                {
                    challAmount = challAmount * 2;
                    coinsChallAmountText.text = "" + challAmount;
                    isPlus = true;
                }
                else if (seenStatus == 1 && challAmount <= (maxBootLimit / 2))
                {
                    challAmount = challAmount * 2;
                    coinsChallAmountText.text = "" + challAmount;
                    isPlus = true;
                }
            }
            // High-limit tables double once on every press, with no max-bet check.
            if (highLimitTable)
            {
                challAmount = challAmount * 2;
                coinsChallAmountText.text = "" + challAmount;
                isPlus = true;
            }
        }
    }

    //function for less the chall amount which defined by seen or blind
    public void minusChallAmount()
    {
        // Undoes one doubling and clears isPlus. After several high-limit doublings, 10 to 20 to
        // 40, one press brings it back to 20 and further presses do nothing.
        if (isPlus)
        {
            challAmount = challAmount / 2;
            coinsChallAmountText.text = "" + challAmount;
            isPlus = false;
        }
    }

    /// <summary>
    /// The watchdog's handle lives in the static nextChance, so stopCurrentChanceRoutine and
    /// stopAllCoroutinesOnExit can stop it.
    /// </summary>
    private void startCurrentChanceRoutine(string id)
    {
        nextChance = currentChancedelay(id);
        StartCoroutine(nextChance);
    }
    private void stopCurrentChanceRoutine()
    {
        if (nextChance != null)
        {
            StopCoroutine(nextChance);
        }
    }

    //coroutine for current chance with time
    private IEnumerator currentChancedelay(string id)
    {
        // 32 seconds leaves about 2 seconds after the turn bar fills at roughly 30 seconds, before
        // the client asks the server for the next turn.
        yield return new WaitForSeconds(32);
        whatHappendPleasePlay(id);
    }
    private void whatHappendPleasePlay(string id)
    {
        // prev_player is the id that held the turn when the watchdog started. The reply text is
        // passed to PushSample.currentChance.
        WWWForm whatHappendPleasePlayForm = new WWWForm();
        whatHappendPleasePlayForm.AddField("table_id", table_Id);
        whatHappendPleasePlayForm.AddField("prev_player", id);
        WWW www = new WWW(WebConstantUrl.NEXT_CHANCE_RESPONSE, whatHappendPleasePlayForm);
        StartCoroutine(responceFromNextChance(www));
    }
    private IEnumerator responceFromNextChance(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            FindObjectOfType<PushSample>().currentChance("" + www.text);
        }
    }



    /// <summary>
    /// Stops only the next-deal wait and the turn watchdog; the other coroutines of this component
    /// keep running.
    /// </summary>
    public void stopAllCoroutinesOnExit()
    {
        if (waitforCardDist != null)
        {
            StopCoroutine(waitforCardDist);
        }
        if (nextChance != null)
        {
            StopCoroutine(nextChance);
        }
    }
    //Functions for show the next chance Timer
    public bool showTimer = false;

    public string currentChancePlayerId;
    public string currentchance_amount;
    public GameObject sideShow;
    public Text sideShowText;
    public static string sideShowStatus;
    public GameObject nexChanceTimerPanel;
    public GameObject BootPanelGameObject;
    public Text nextChanceTime;
    public Text messgae;
    public Text bootValueText;
    public Text maxBootLimitText;
    public Text potLimitText;
    public static string table_Id;
    public static int NUMBER_OF_PLAYER = 0;
    public static int tableIsPrivateOrNot = 0;
    public GameObject[] cards;
    private int bootValue;
    private int maxBootLimit;
    private int potLimit;
    private bool isWinnerDecided;
    void Update()
    {
        // While a winner is shown, the timer panel stays on. The else-if at the end of Update
        // checks isWinnerDecided, so it cannot hide the panel meanwhile.
        if (isWinnerDecided)
        {
            nexChanceTimerPanel.SetActive(true);
        }
        // The cast to int truncates, so 4.7 seconds left shows as 4.
        if (isCalculateVariationTime)
        {
            variationSelectionTime -= Time.deltaTime;
            variationTimeText.text = "Time: " + (int)variationSelectionTime;
            if (isshowvariationtimer)
            {
                variationTimerPanel.SetActive(true);
                varionTimerText.text = variationSelectionPersonName + (int)variationSelectionTime;
            }
        }
        else
        {
            variationTimerPanel.SetActive(false);
        }
        if (isGamePlaying)
        {
            if (amountOfLoading < 100)
            {
                // 3.333 per second reaches 100 after about 30 seconds. The logged value is the
                // elapsed time in seconds.
                amountOfLoading = amountOfLoading + 3.333f * Time.deltaTime;
                Debug.Log("amount loading==" + (amountOfLoading / 3.333f));
                loadingBarsBack[currentChancePlayerpos].SetActive(true);
                loadingBar[currentChancePlayerpos].gameObject.SetActive(true);
            }
            else
            {
                nextChanceTime.text = "";
                ChancePanel.SetActive(false);
                loadingBarsBack[currentChancePlayerpos].SetActive(false);
                loadingBar[currentChancePlayerpos].gameObject.SetActive(false);
            }
            // Image.fillAmount runs from 0 to 1, hence dividing the 0 to 100 progress by 100.
            loadingBar[currentChancePlayerpos].GetComponent<Image>().fillAmount = amountOfLoading / 100;
        }
        else
        {
            loadingBarsBack[currentChancePlayerpos].SetActive(false);
            loadingBar[currentChancePlayerpos].gameObject.SetActive(false);
        }
        // Counts the next-deal wait down on screen until disbaleTimer turns showTimer off.
        if (showTimer)
        {
            waitTimeForCardDistribution -= Time.deltaTime;
            nextChanceTime.text = "Next Chance Will be started " + (int)waitTimeForCardDistribution;
            nexChanceTimerPanel.SetActive(true);
        }
        else if(!isWinnerDecided)
        {
            nexChanceTimerPanel.SetActive(false);
        }
    }

    public float waitTimeForCardDistribution = 5;
    /// <summary>
    /// Starts the on-screen countdown and two coroutines: the deal request fires 2 seconds before
    /// the countdown ends, and the timer hides when it ends. With time 10, the request goes at 8
    /// seconds and the timer hides at 10.
    /// </summary>
    public void waitForCardDistribution(float time)
    {
        messgae.text = "Waiting for card dist";
        waitTimeForCardDistribution = time;
        showTimer = true;

        // Stopping the old coroutines first means repeated calls restart the wait instead of
        // posting the deal twice.
        if (waitforCardDist != null)
        {
            StopCoroutine(waitforCardDist);
        }
        if (disbaleshowtimer != null)
        {
            StopCoroutine(disbaleshowtimer);
        }
        // The deal request is timed 2 seconds early, so the deal can start while the countdown
        // still shows.
        waitforCardDist = ExecuteAfterTime(time - 2);
        StartCoroutine(waitforCardDist);//start for card distribute
        disbaleshowtimer = disbaleTimer(time);
        StartCoroutine(disbaleshowtimer);
    }
    /// <summary>
    /// When the countdown ends, normal tables show the boot collection message.
    /// </summary>
    private IEnumerator disbaleTimer(float time)
    {
        yield return new WaitForSeconds(time);
        showTimer = false;
        if (TABLE_TYPE.Equals("normal"))
        {
            if (!winnerNamePanel.activeSelf && !winnerNamePanel.activeSelf) {
                winnerNamePanel.SetActive(true);
            }
            winnerNameText.text = "Collecting Boot Amount";
        }

    }
    public void stopWaitForCardDistribution()
    {
        if (waitforCardDist != null)
        {
            StopCoroutine(waitforCardDist);
        }
    }
    /// <summary>
    /// Resets the round state and the seat UI, then rebuilds the layout. myId must be read before
    /// sortedUserId, which looks for it, and sortedUserId must run before posinsertedinGame, which
    /// reads playerPos[0] as the local seat.
    /// </summary>
    public void seatManagement()
    {

        variationPanel.SetActive(false);
        coinsOnTableGo.SetActive(false);
        winnerNamePanel.SetActive(false);
        JokerCard.SetActive(false);
        seeButton.SetActive(false);
        isWinnerDecided = false;
        tableValue = 0;
        lastChanceIsMine = false;
        messgae.text = "Hii I am in seat managemt after sorting";
        seenStatus = 0;
        chaalCOunt = 0;
        BootPanelGameObject.SetActive(false);
        ChancePanel.SetActive(false);
        nexChanceTimerPanel.SetActive(true);

        // make all userinfo invisible
        for (int i = 0; i < 5; i++)
        {
            playerDetaialGameObject[i].SetActive(false);
            playersInviteButtonforPlay[i].SetActive(false);
            loadingBarsBack[i].SetActive(false);
            packedPanel[i].SetActive(false);
            winnerFlower[i].SetActive(false);
            coinsChall[i].SetActive(false);
            chatTextGameObject[i].SetActive(false);
        }
        for (int i = 0; i < 5; i++)
        {
            giftButtons[i].GetComponent<Image>().sprite = giftButtonImage;
        }

        for (int i = 0; i < 4; i++)
        {
            userImages[i].SetActive(false);
        }

        //count number of user id and sorted the array
        NUMBER_OF_PLAYER = numberOfPlayer;
        myId = PlayerPrefs.GetString(Constant.FB_ID);
        PlayerData.setId(0, myId);
        PlayerData.setName(0, playersName[0]);
        // Rotates userId and playerPos so the local player comes first.
        sortedUserId(userId, playerPos);
        posinsertedinGame();
        messgae.text = "Seat Management success";
    }

    /// <summary>
    /// Finds the seat of the first player to be dealt with the occupied-seat walk. An id that is
    /// not seated leaves startpos at 0, so dealing then starts at the local seat.
    /// </summary>
    public void cardDistributeStartPos(String playerId)
    {
        messgae.text = "card dist start pos";
        int userIndex = 0;
        int startpos = 0;
        for (int i = 0; i < 5; i++)
        {
            if (boolPosition[i] == 1)
            {
                if (userId[userIndex].Equals(playerId))
                {
                    startPos = i;
                    startpos = i;
                    break;
                }
                userIndex++;
            }

        }
        // On tournament tables, the first deal marks the tournament as started.
        if (tournamnet)
        {
            tournamentStarted = true;
        }
        cardDistribution(startpos);
    }

    /// <summary>
    /// Waits the given time, then asks the server to deal. The handle is kept in waitforCardDist so
    /// it can be cancelled.
    /// </summary>
    private IEnumerator ExecuteAfterTime(float time)
    {
        yield return new WaitForSeconds(time);
        sayTocCardDistribute();

    }
    //call for card distribution
    void sayTocCardDistribute()
    {
        for (int i = 0; i < 5; i++)
        {
            tipAmountAnimation[i].SetActive(false);
        }
        ChancePanel.SetActive(false);
        blindCount = 0;
        virtualBlindcount = 0;
        lastChanceIsMine = false;
        chaalCOunt = 0;
        //card distribution request
        if (TABLE_TYPE.Equals("variation"))
        {
            WWWForm variationNameForm = new WWWForm();
            variationNameForm.AddField("table_id", table_Id);
            variationNameForm.AddField("flag", NO_OF_HITS_CHAGE_VARIATION);
            WWW www = new WWW(WebConstantUrl.SAY_TO_VARIATION_SELECTION, variationNameForm);
            StartCoroutine(WaitForRequest(www));
        }
        else
        {
            messgae.text = "card dist hitted table id=" + table_Id;
            WWWForm cardForm = new WWWForm();
            cardForm.AddField("table_id", table_Id);

            WWW www = new WWW(WebConstantUrl.DISTRIBUTE_CARD, cardForm);
            StartCoroutine(WaitForRequest(www));
        }
    }



    //coroutine for card distribution request
    private IEnumerator WaitForRequest(WWW www)
    {
        // Both branches only report the result; the deal itself is driven by later calls into this
        // class.
        yield return www;
        if (www.error == null)
        {
            messgae.text = "variation selection res" + www.text + "table id=" + table_Id;
            Debug.Log("card distribute="+ www.text);

        }
        else
        {
            messgae.text = "card dist hitted error="+ www.error;
            Debug.Log(www.error);
        }
    }


    //only update the seat allocation and dont call card distribution 
    private void posinsertedinGame()
    {
        // Turns the server seat numbers, already rotated to start with the local player, into
        // occupancy relative to seat 0. Each step between neighbours is the clockwise distance,
        // with negative steps wrapped by adding 5.
        int[] booleanposition = new int[5];
        booleanposition[0] = 1;
        for (int i = 1; i < 5; i++)
        {
            booleanposition[i] = 0;
        }

        int k = 0;
        // Example: playerPos {3, 4, 1} gives steps of 1 and of -3, which wraps to 2, so seats 0, 1
        // and 3 are marked.
        for (int i = 0; i < playerPos.Length - 1; i++)
        {
            int diff = playerPos[i + 1] - playerPos[i];

            if (diff == -4)
            {
                diff = 1;
            }
            if (diff == -3)
            {
                diff = 2;
            }
            if (diff == -2)
            {
                diff = 3;
            }
            if (diff == -1)
            {
                diff = 4;
            }
            // k is the seat reached so far, and each player sits diff seats after the one before.
            booleanposition[k + diff] = 1;
            k = k + diff;
        }

        // The helpers take the new layout before it is copied into boolPosition below.
        playerPositionOnTable(booleanposition, userId);
        setNameOrStatusorChallAmountGameObject(booleanposition);
        playerNameOrStatus(booleanposition, userId);
        lastChallValue(booleanposition, userId);
        for (int i = 0; i < 5; i++)
        {
            boolPosition[i] = booleanposition[i];
        }
        // All 15 card slots go back to the card back and stay hidden until waitTime deals them.
        for (int i = 0; i < 15; i++)
        {
            cardsImages[i].GetComponent<Image>().sprite = cardBackSprite;
            cardsImages[i].SetActive(false);
        }
    }

    //collect the boot amount from every seated player
    public void bootAmountCollectionBeforeChall()
    {
        showTimer = false;
        winnerNamePanel.SetActive(true);
        winnerNameText.text = "Collecting Boot Amount";
        for (int i = 0; i < 5; i++)
        {
            if (boolPosition[i] == 1)
            {
                coinsChallText[i].text = "" + challAmount;
                coinsChall[i].SetActive(true);
                if (i != 0)
                {
                    challAmountText[i - 1].text = "" + challAmount;
                }
            }
        }
        // Only the local balance is reduced here; the other seats' chips are display only.
        myCoinsAmount = myCoinsAmount - challAmount;
        myCoinsText.text = "  " + myCoinsAmount;
        myCoinsTextOnGameSelection.text = "" + myCoinsAmount;
        StartCoroutine(coinsResetbeforecardDidt());
    }

    /// <summary>
    /// After one second it clears the message and the chips and shows the pot from tableValue.
    /// </summary>
    private IEnumerator coinsResetbeforecardDidt()
    {
        yield return new WaitForSeconds(1);
        winnerNamePanel.SetActive(false);
        for (int i = 0; i < 5; i++)
        {
            if (boolPosition[i] == 1)
            {
                coinsChallText[i].text = "" + challAmount;
                coinsChall[i].SetActive(false);
            }
        }
        coinsOnTableGo.SetActive(true);
        coinsOnTableText.text = "" + tableValue;
    }

    //for card distribution
    public void cardDistribution(int startposs)
    {
        // Starts a round's deal. It marks all remote seats Blind, shows all card holders and the
        // pot, derives the table limits from the boot, fills the table info labels, then runs the
        // deal animation.
        messgae.text = "cardDistribution()";
        setStatus(); // set status as blind to all players 
        messgae.text = "set status finish";
        for (int i = 0; i < 5; i++)
        {
            cardsGameObject[i].SetActive(true);
        }
        //set boot value panel
        coinsOnTableGo.SetActive(true);
        coinsOnTableText.text = ""+tableValue;
        BootPanelGameObject.SetActive(true);
        isPlus = false;  //set for bet button
        bootValue = challAmount;
        // The limits scale with the boot: a boot of 10 gives a max bet of 1280 and a pot limit of
        // 10240.
        maxBootLimit = challAmount * 128;
        potLimit = challAmount * 1024;
        bootValueText.text = "Boot Value: " + bootValue;
        maxBootLimitText.text = "Max Bet: " + maxBootLimit;
        potLimitText.text = "Pot Limit: " + potLimit;
        // High-limit tables only change the labels. potLimit is still used for the pot_limit
        // field, while the max-bet check is skipped in plusChallAmount.
        if (highLimitTable)
        {
            maxBootLimitText.text = "No Limit";
            potLimitText.text = "No Limit";
        }
        bootAmtonTbleInfo.text = ""+bootValue;
        maxBetAmtOnTableInfo.text = ""+maxBootLimit;
        potLmtOnTableInfo.text = "" + potLimit;
        //set table type text 
        tableTypeTextonTableInfo.SetActive(false);
        VariationTableText.SetActive(false);
        variationImageOnTableInfo.SetActive(false);
        variationtypeTextonTableInfo.SetActive(false);
        // tableIsPrivateOrNot is 1 for a public table and 2 for a private one. On variation tables
        // the chosen variation is shown as well.
        if (TABLE_TYPE.Equals("normal") && (tableIsPrivateOrNot == 1))
        {
            tableTypeTextonTableInfo.SetActive(true);
            tableTypeTextonTableInfo.GetComponent<Text>().text = "Public Table";
        }
        if (TABLE_TYPE.Equals("normal") && (tableIsPrivateOrNot == 2))
        {
            tableTypeTextonTableInfo.SetActive(true);
            tableTypeTextonTableInfo.GetComponent<Text>().text = "Private Table";
        }
        if (TABLE_TYPE.Equals("variation") && (tableIsPrivateOrNot == 1))
        {
            VariationTableText.SetActive(true);
            VariationTableText.GetComponent<Text>().text = "Public Variation";
            currentVariation();
        }
        if (TABLE_TYPE.Equals("variation") && (tableIsPrivateOrNot == 2))
        {
            VariationTableText.SetActive(true);
            VariationTableText.GetComponent<Text>().text = "Private Variation";
            currentVariation();
        }

        messgae.text = "Card dist finish";
        Debug.Log("hmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmmm");
        // Deals from the dealer seat found by cardDistributeStartPos.
        StartCoroutine(waitTime(numberOfPlayer, startposs, boolPosition));
    }

    //coroutine for card distribute and player object showing
    private IEnumerator waitTime(int numberOfPlayer, int startpos, int[] playerposition)
    {
        // Deals three rounds around the table. Each round steps through all five seats from
        // startpos and wraps from 4 to 0, so after five steps it is back at the dealer seat. Each
        // occupied seat shows its player object for 0.2 seconds, then reveals one card slot.
        Debug.Log("---------------coroutine is started-------------------------------------");
        int cardIndex = 0;
        messgae.text = "startpos ="+ startpos;
        for (int j = 0; j < 3; j++)
        {
            for (int i = 0; i < 5; i++)
            {
                // Example: with seats 0, 1 and 3 occupied and a start of 3, each round deals 3, 0,
                // 1; nine cards take about 1.8 seconds, and the see button appears with the third
                // round.
                if (boolPosition[startpos] == 1)
                {
                    cardIndex = startpos + j * 5;
                    allPlayerGameObject[startpos].SetActive(true);
                    yield return new WaitForSeconds(0.2f);
                    allPlayerGameObject[startpos].SetActive(false);
                    cardsImages[cardIndex].SetActive(true);
                    if (j == 2)
                    {
                        seeButton.SetActive(true);
                    }
                }
                // Wraps the seat index back to 0 after seat 4.
                if (startpos >= 4)
                {
                    startpos = 0;
                }
                
                else
                {
                    startpos++;
                }
            }
        }
    }

    //function for sorted the userid and position array
    private void sortedUserId(string[] userids, int[] playerposition)
    {
        // Rotates the id list so myId comes first while keeping the others in order, and rotates
        // the positions in step. Ids {A, B, me, C} become {me, C, A, B}.
        Debug.Log("--------------------------");

        int position = 0; //for find the position of my id
        for (int i = 0; i < userids.Length; i++)
        {
            if (myId == userids[i])
            {
                position = i;
                break;
            }
        }
        // If myId is absent, position stays 0, so the order is kept but myId takes slot 0 in place
        // of the first id.
        string[] ids = new string[userids.Length];
        ids[0] = myId;
        int[] places = new int[userids.Length];
        places[0] = playerposition[position];
        //shift the array 
        for (int i = 1; i < userids.Length; i++)
        {
            position++;
            if (position >= userids.Length)
            {
                position = 0;
            }
            ids[i] = userids[position];
            places[i] = playerposition[position];
        }
        // The results are written into the userId and playerPos fields, not into the passed
        // arrays.
        for (int i = 0; i < userids.Length; i++)
        {
            playerPos[i] = places[i];
            userId[i] = ids[i];
        }
    }
    private void startCardDist(int startpos, int numberofplayer, int[] playerpos)
    {
        if (startpos > 4)
        {
            startpos = 0;
        }
        for (int i = 0; i < numberofplayer; i++)
        {
            if (startPos >= 4)
            {
                startPos = 0;
            }
            else
            {
                startpos++;
            }
            for (int j = i; j < 4; j++)
            {
                if (playerpos[j] == 1)
                {
                    break;
                }
            }
        }
    }
    private int imagePosition;
    //function for player gameobject and display
    private void playerPositionOnTable(int[] playerspos, string[] userid)
    {
        // Shows the details of occupied seats and the invite buttons of empty ones, then loads
        // each remote player's name and picture.
        imagePosition = 0;
        for (int i = 0; i < 4; i++)
        {
            userImages[i].SetActive(false);
        }
        int count = 0;
        for (int i = 0; i < 5; i++)
        {
            if (playerspos[i] == 1)
            {
                playerDetaialGameObject[i].SetActive(true);
                playersInviteButtonforPlay[i].SetActive(false);
            }
            else
            {
                Debug.Log("Player invite active and tournament value="+tournamnet);
                playersInviteButtonforPlay[i].SetActive(true);
            }
            // In a tournament, every invite button is hidden, whatever the seat.
            if (tournamnet)
            {
                playersInviteButtonforPlay[i].SetActive(false);
            }
        }
        int j = 0;
        // count is the userId index of the seat being filled, because userId is packed without
        // empty seats. Example: with seats 0, 1 and 3 filled, seat 1 uses count 1 and posName[0] =
        // 0, and seat 3 uses count 2 and posName[1] = 2.
        for (int i = 1; i < 5; i++)
        {
            if (playerspos[i] == 1)
            {
                count++;
                posName[j] = (i - 1);
                posImage[j] = i - 1;
                j++;
                // Ids containing vir or gue are never sent to Facebook. Other ids get two Graph
                // requests, one for the name and one for a 128 by 128 picture, with the callback
                // chosen by count.
                if (!userid[count].Contains("vir") && !userid[count].Contains("gue"))
                {
                    Debug.Log("index=" + count + "io==" + (i - 1) + "k===" + j);
                    if (count == 1)
                    {
                        PlayerData.setId(i, userId[count]);
                        Debug.Log("index===" + count);
                        FB.API("/" + userId[count] + "?fields=name", Facebook.Unity.HttpMethod.GET, DisplayUsername1);
                        FB.API("/" + userId[count] + "/picture?type=square&height=128&width=128", Facebook.Unity.HttpMethod.GET, DisplayProfilePic1);
                        Debug.Log("1==" + PlayerData.getId(1));

                    }
                    if (count == 2)
                    {
                        PlayerData.setId(i, userId[count]);
                        FB.API("/" + userId[count] + "?fields=name", Facebook.Unity.HttpMethod.GET, DisplayUsername2);
                        FB.API("/" + userId[count] + "/picture?type=square&height=128&width=128", Facebook.Unity.HttpMethod.GET, DisplayProfilePic2);


                    }
                    if (count == 3)
                    {
                        PlayerData.setId(i, userId[count]);
                        FB.API("/" + userId[count] + "?fields=name", Facebook.Unity.HttpMethod.GET, DisplayUsername3);
                        FB.API("/" + userId[count] + "/picture?type=square&height=128&width=128", Facebook.Unity.HttpMethod.GET, DisplayProfilePic3);


                    }
                    if (count == 4)
                    {
                        PlayerData.setId(i, userId[count]);
                        playerFourId = userId[count];
                        FB.API("/" + userId[count] + "?fields=name", Facebook.Unity.HttpMethod.GET, DisplayUsername4);
                        FB.API("/" + userId[count] + "/picture?type=square&height=128&width=128", Facebook.Unity.HttpMethod.GET, DisplayProfilePic4);


                    }
                }
                else if (userid[count].Contains("vir") || userid[count].Contains("gue"))
                {
                    // Virtual or guest seats get their sprite, texture and name at once, with no
                    // request.
                    PlayerData.setId(i, userId[count]);
                    userImages[(i - 1)].GetComponent<Image>().sprite = virtualSprite;
                    userImages[(i - 1)].SetActive(true);
                    PlayerData.setTexture(i, virtualTexture);
                    PlayerData.setName(i,"guest");
                    playersName[count] = "Virtual";
                }
            }
        }
    }
    private void setPos(int ss)
    {
        imagePosition = ss;
    }
    private int getPos()
    {
        return imagePosition;
    }
    /// <summary>
    /// Facebook callback for the first remote player. The name is stored in playersName under index 1,
    /// the userId index that getName reads, and in PlayerData under its seat.
    /// </summary>
    void DisplayUsername1(IResult result)
    {
        if (result.Error == null)
        {
            string userName = "" + result.ResultDictionary["name"];
            playersName[1] = userName;
            PlayerData.setName(posName[0] + 1,userName);
            Debug.Log("posname at 0" + posName[0]);
        }
        else
        {
            Debug.Log(result.Error);

        }
    }
    /// <summary>
    /// Works like DisplayUsername1 for the second remote player, userId index 2, at seat posName[1]
    /// + 1. Only this callback also shows the error in messgae.
    /// </summary>
    void DisplayUsername2(IResult result)
    {
        if (result.Error == null)
        {
            string userName = "" + result.ResultDictionary["name"];
            playersName[2] = userName;
            PlayerData.setName(posName[1] + 1, userName);
        }
        else
        {
            messgae.text = "" + result.Error;
            Debug.Log(result.Error);

        }
    }
    void DisplayUsername3(IResult result)
    {
        if (result.Error == null)
        {
            string userName = "" + result.ResultDictionary["name"];
            playersName[3] = userName;
            PlayerData.setName(posName[2] + 1, userName);
        }
        else
        {
            Debug.Log(result.Error);

        }
    }
    void DisplayUsername4(IResult result)
    {
        if (result.Error == null)
        {
            string userName = "" + result.ResultDictionary["name"];
            playersName[4] = userName;
            PlayerData.setName(posName[3] + 1, userName);
        }
        else
        {
            Debug.Log(result.Error);

        }
    }
    /// <summary>
    /// The sprite rectangle is 128 by 128, matching the picture size requested, with its pivot at
    /// the bottom-left corner. The texture is also stored in PlayerData under seat posName[0] + 1.
    /// </summary>
    void DisplayProfilePic1(IGraphResult result)
    {

        if (result.Texture != null)
        {
            Image profile1 = userImages[posName[0]].GetComponent<Image>();
            PlayerData.setTexture(posName[0] + 1, result.Texture);
            profile1.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2());
            userImages[posName[0]].SetActive(true);
        }
    }
    /// <summary>
    /// Same as DisplayProfilePic1 for the second remote player, at userImages index posName[1].
    /// </summary>
    void DisplayProfilePic2(IGraphResult result)
    {

        if (result.Texture != null)
        {
            Image profile2 = userImages[posName[1]].GetComponent<Image>();
            PlayerData.setTexture(posName[1] + 1, result.Texture);
            profile2.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2());
            userImages[posName[1]].SetActive(true);
        }
    }
    void DisplayProfilePic3(IGraphResult result)
    {

        if (result.Texture != null)
        {
            Image profile3 = userImages[posName[2]].GetComponent<Image>();
            PlayerData.setTexture(posName[2] + 1, result.Texture);
            profile3.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2());
            userImages[posName[2]].SetActive(true);
        }
    }
    void DisplayProfilePic4(IGraphResult result)
    {

        if (result.Texture != null)
        {
            Image profile1 = userImages[posName[3]].GetComponent<Image>();
            PlayerData.setTexture(posName[3] + 1, result.Texture);
            profile1.sprite = Sprite.Create(result.Texture, new Rect(0, 0, 128, 128), new Vector2());
            userImages[posName[3]].SetActive(true);
        }
    }
    //set position of three object for card distribution
    private void setNameOrStatusorChallAmountGameObject(int[] playerspos)
    {
    }

    //function for player name and status
    private void playerNameOrStatus(int[] playerspos, string[] userid)
    {
    }
    //last challAmount
    private void lastChallValue(int[] playerspos, string[] userid)
    {
        // Shows the current stake on every occupied remote seat. Label i belongs to seat i + 1.
        for (int i = 0; i < 4; i++)
        {
            if (playerspos[i + 1] == 1)
            {
                challAmountText[i].text = "" + challAmount;
            }
        }

    }

    /// <summary>
    /// Returns the name at the same index in playersName as the id in userId, or an empty string
    /// when the id is not listed.
    /// </summary>
    public string getName(string id)
    {
        for (int i = 0; i < userId.Length; i++)
        {
            if (id.Equals(userId[i]))
            {
                return playersName[i];
            }
        }
        return "";
    }

    /// <summary>
    /// The coins effect hides after 1 second and the flower after 5 seconds.
    /// </summary>
    private void winnercoinsAnimationPlay(int pos)
    {
        wnnercoinsanim[pos].SetActive(true);
        winnerFlower[pos].SetActive(true);
        StartCoroutine(deactiveWinnerCoinsanim(pos));
        StartCoroutine(deactiveWinnerFlower(pos));
    }
    private IEnumerator deactiveWinnerFlower(int pos)
    {
        yield return new WaitForSeconds(5);
        winnerFlower[pos].SetActive(false);
    }
    private IEnumerator deactiveWinnerCoinsanim(int pos)
    {
        yield return new WaitForSeconds(1);
        wnnercoinsanim[pos].SetActive(false);
    }
    /// <summary>
    /// Posts the local player's variation pick and hides the picking panel.
    /// </summary>
    public void variationSelection(int variation_id)
    {
        WWWForm variationForm = new WWWForm();
        variationForm.AddField("player_id", userId[0]);
        variationForm.AddField("name", playersName[0]);
        variationForm.AddField("table_id", table_Id);
        variationForm.AddField("variation_id", variation_id);
        variationForm.AddField("table_type", TABLE_TYPE);
        variationPanel.SetActive(false);
        WWW www = new WWW(WebConstantUrl.VARIATION_SELECTION, variationForm);
        StartCoroutine(WaitForVariationRequest(www));
    }

    //coroutine for variation request
    private IEnumerator WaitForVariationRequest(WWW www)
    {
        yield return www;
        if (www.error == null)
        {
            Debug.Log("card distribute=" + www.text);

        }
        else
        {
            Debug.Log(www.error);
        }
    }
    /// <summary>
    /// Starts the variation countdown that Update shows. The local seat gets the picking panel, and
    /// other players see who is picking. When the time runs out, variationRoutine asks the server
    /// to pass the selection on.
    /// </summary>
    public void Variation_Selection_Person_Name(String id, float time)
    {
        variationSelectionTime = time;
        isCalculateVariationTime = true;
        int pos = getPlayerPos(id);
        if (pos == 0)
        {
            variationPanel.SetActive(true);
        }
        else
        {
            variationSelectionPersonName = getName(id) + " is selecting Variation ";
            isshowvariationtimer = true;
            variationPanel.SetActive(false);
        }
        if (change_varion != null)
        {
            StopCoroutine(change_varion);
        }
        // A new selection replaces the previous timer, so only one handoff request is pending at a
        // time.
        change_varion = variationRoutine(time, pos);

        StartCoroutine(change_varion);
    }
    private IEnumerator variationRoutine(float time, int pos)
    {

        yield return new WaitForSeconds(time);
        if (pos == 0)
        {
            variationPanel.SetActive(false);
        }
        sayToChangeVariationSelectionPerson();
    }

    /// <summary>
    /// Stops Update's countdown before asking the server to pass the selection to the next player.
    /// </summary>
    private void sayToChangeVariationSelectionPerson()
    {
        isshowvariationtimer = false;
        isCalculateVariationTime = false;
        WWWForm variationForm = new WWWForm();
        variationForm.AddField("table_id", table_Id);
        variationForm.AddField("flag", NO_OF_HITS_CHAGE_VARIATION);
        variationForm.AddField("no_of_player", numberOfPlayer);
        WWW www = new WWW(WebConstantUrl.NEXT_CHANGE_VARIATION, variationForm);
        StartCoroutine(WaitForVariationRequest(www));
    }
    /// <summary>
    /// currentVariation names the values 1 to 4, and 4 also uses JOKER_ID; any other value leaves
    /// the variation label text unchanged.
    /// </summary>
    public static int VARIATION_ID = 10;
    public static int NO_OF_HITS_CHAGE_VARIATION = 10;
    public GameObject variationPanel;
    IEnumerator change_varion;
    public GameObject currentVariationText;
    /// <summary>
    /// Once a variation is known, the pending selection handoff is stopped and the variation is
    /// shown in the table info and on the table.
    /// </summary>
    public void currentVariation()
    {
        if (change_varion != null)
        {
            StopCoroutine(change_varion);
        }
        messgae.text = "variation id=" + VARIATION_ID + " Card_id" + JOKER_ID;
        string msg = "";
        variationtypeTextonTableInfo.SetActive(true);
        if (VARIATION_ID == 1)
        {
            variationtypeTextonTableInfo.GetComponent<Text>().text = "Muffils";
            msg = "Muffils";
        }
        if (VARIATION_ID == 2)
        {
            msg = "AK47";
            variationtypeTextonTableInfo.GetComponent<Text>().text = "AK47";
        }
        if (VARIATION_ID == 3)
        {
            msg = "1942";
            variationtypeTextonTableInfo.GetComponent<Text>().text = "1942";
        }
        JokerCard.SetActive(false);
        if (VARIATION_ID == 4)
        {
            variationtypeTextonTableInfo.GetComponent<Text>().text = "Joker";
            msg = "Joker";
            JokerCard.SetActive(true);
            // JOKER_ID is a 1-based index into cardsSprite, like the other card numbers.
            JokerCard.GetComponent<Image>().sprite = cardsSprite[JOKER_ID - 1];
            variationImageOnTableInfo.SetActive(true);
            variationImageOnTableInfo.GetComponent<Image>().sprite = cardsSprite[JOKER_ID - 1];
        }
        isshowvariationtimer = false;
        isCalculateVariationTime = false;
        Debug.Log("Variation=" + VARIATION_ID + " msg=" + msg);
        currentVariationText.SetActive(true);
        currentVariationText.GetComponent<Text>().text = msg;
    }
    public GameObject JokerCard;
    public Texture2D virtualTexture;
    public GameObject[] tipAmountAnimation;
    public Text[] tipAmountText;
    /// <summary>
    /// Flag 0 means the local player tipped and 1 means another player did. Only a local tip is
    /// taken off the local coin total and starts the tip animation.
    /// </summary>
    public void tipAnimation(string id, string amount, int flag)
    {//flag==0 theni tip of my own 

        if (flag == 0)
        {
            myCoinsAmount = myCoinsAmount - int.Parse(amount);
            myCoinsText.text = "  " + myCoinsAmount;
            myCoinsTextOnGameSelection.text = "" + myCoinsAmount;
            tipAmountText[0].text = "" + amount;
            tipAmountAnimation[0].SetActive(true);
            thanksText.text = "Thanks For the Tip-" + playersName[0];
            StartCoroutine(disabletipAnimation(0));
            thanksPanel.SetActive(true);
        }
        if (flag == 1)
        {
            // For a tip from another player, the seat's tip animation is not turned on here; it is
            // only scheduled off after 3 seconds, together with the thanks panel.
            int pos = getPlayerPos(id);
            StartCoroutine(disabletipAnimation(pos));
            if (pos != 0)
            {
                thanksText.text = "Thanks For the Tip-" + getName(id);
                thanksPanel.SetActive(true);

            }
        }

    }
    /// <summary>
    /// Hides the tip animation of a seat and the shared thanks panel after 3 seconds.
    /// </summary>
    private IEnumerator disabletipAnimation(int pos)
    {
        yield return new WaitForSeconds(3);
        tipAmountAnimation[pos].SetActive(false);
        thanksPanel.SetActive(false);
    }



    public GameObject ChancePanel;
    public static string TABLE_TYPE;
    public bool isGamePlaying;
    public bool lastChanceIsMine = false;

    //when click close
    public void close()
    {
        ChancePanel.SetActive(false);
    }

    /// <summary>
    /// Current stake. It is used as the boot when cardDistribution runs, is doubled or halved by
    /// the bet buttons, and is doubled again for a seen local turn in currentChance.
    /// </summary>
    public static int challAmount;
    /// <summary>
    /// True while one doubling is applied; minusChallAmount can undo only that one.
    /// </summary>
    private bool isPlus;
    private int chaalCOunt = 0;
    /// <summary>
    /// The local id while the local player holds the turn, otherwise null; seen compares against
    /// it.
    /// </summary>
    private string current_chance_player_id;
    public Text myChallAmountText;
    public static int myCoinsAmount;
    public Text myCoinsText;
    public Text myCoinsTextOnGameSelection;
    public GameObject thanksPanel;
    public Text thanksText;
    public static int lostOrWinCoinsAmount;
    public Text showMessageanim;
    public Text bootAmtonTbleInfo;
    public Text maxBetAmtOnTableInfo;
    public Text potLmtOnTableInfo;
    public Text tableType;
    public GameObject tableTypeTextonTableInfo;
    public GameObject VariationTableText;  
    public GameObject variationtypeTextonTableInfo;
    public GameObject variationImageOnTableInfo;
    public static bool highLimitTable = false;
    public Text challText;
    private string variationSelectionPersonName = "Selecting the Variation ";
    /// <summary>
    /// Shows a chat bubble over the sender's seat for 3 seconds. Each seat has its own timer, so a
    /// newer message restarts only its own seat's.
    /// </summary>
    public void showMessage(string sender_id, string receiver_id, string message)
    {//for chatting
        int send_id_pos = getPlayerPos(sender_id);
        chatTextGameObject[send_id_pos].SetActive(true);
        chatTextGameObject[send_id_pos].GetComponent<Text>().text = "" + message;
        chattingText[send_id_pos].text = "" + message;
        //coroutine for remove chat message
        if (chatIenumerator[send_id_pos] != null)
        {
            StopCoroutine(chatIenumerator[send_id_pos]);
        }
        chatIenumerator[send_id_pos] = offChatBox(send_id_pos);
        StartCoroutine(chatIenumerator[send_id_pos]);
    }
    IEnumerator[] chatIenumerator = new IEnumerator[5];
    private IEnumerator offChatBox(int pos)
    {        
        yield return new WaitForSeconds(3);
        chatTextGameObject[pos].SetActive(false);
    }

    public GameObject[] chatTextGameObject;
    public Text[] chattingText;
    /// <summary>
    /// Shows a gift flying from the sender's seat to the receiver's, then sets the receiver's gift
    /// button. giftid is 1-based into giftImages.
    /// </summary>
    public void sendoneGift(string sender_id, string receiver_id, int giftid)
    {
        //for gift position on player card and animator
        int gp = giftid - 1;//giftPosition for image;
        int ga = 0;//giftAnimator for animation
        int ap = 0;// animator Position
        int send_id_pos = getPlayerPos(sender_id);
        int receive_id_pos = getPlayerPos(receiver_id);
        messgae.text = "gift received sender pos=" + send_id_pos + "gift receiver pos=" + receive_id_pos + "sender id="+sender_id+"receiver id="+receiver_id;
        // A gift to oneself changes the button at once, with no animation.
        if (send_id_pos == receive_id_pos)
        {
            giftButtons[receive_id_pos].GetComponent<Image>().sprite = giftImages[gp];
        }
        // giftAnimN belongs to sender seat N, and its index is the receiver's place among the
        // other four seats in seat order. For example, sender 2 and receiver 3 use giftAnim2[2].
        if (send_id_pos == 0)
        {
            if (receive_id_pos == 1)
            {
                ga = 0;
                ap = 0;
                giftAnim0[0].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim0[0].SetActive(true);
            }
            if (receive_id_pos == 2)
            {
                messgae.text = "gift received sender pos=" + send_id_pos + "gift receiver pos=" + receive_id_pos + "sender id=" + sender_id + "receiver id=" + receiver_id;
                ga = 0;
                ap = 1;
                giftAnim0[1].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim0[1].SetActive(true);
            }
            if (receive_id_pos == 3)
            {
                ga = 0;
                ap = 2;
                giftAnim0[2].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim0[2].SetActive(true);
            }
            if (receive_id_pos == 4)
            {
                ga = 0;
                ap = 3;
                messgae.text = "gift received sender pos=" + send_id_pos + "gift receiver pos=" + receive_id_pos + "sender id=" + sender_id + "receiver id=" + receiver_id;
                giftAnim0[3].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim0[3].SetActive(true);
            }            
        }
        if(send_id_pos == 1)
        {
            if(receive_id_pos == 0)
            {
                ga = 1;
                ap = 0;
                giftAnim1[0].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim1[0].SetActive(true);
            }
            if (receive_id_pos == 2)
            {
                ga = 1;
                ap = 1;
                giftAnim1[1].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim1[1].SetActive(true);
            }
            if (receive_id_pos == 3)
            {
                ga = 1;
                ap = 2;
                giftAnim1[2].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim1[2].SetActive(true);
            }
            if (receive_id_pos == 4)
            {
                ga = 1;
                ap = 3;
                giftAnim1[3].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim1[3].SetActive(true);
            }
            
        }
        if (send_id_pos == 2)
        {
            if (receive_id_pos == 0)
            {
                ga = 2;
                ap = 0;
                giftAnim2[0].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim2[0].SetActive(true);
            }
            if (receive_id_pos == 1)
            {
                ga = 2;
                ap = 1;
                giftAnim2[1].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim2[1].SetActive(true);
            }
            if (receive_id_pos == 3)
            {
                ga = 2;
                ap = 2;
                giftAnim2[2].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim2[2].SetActive(true);
            }
            if (receive_id_pos == 4)
            {
                ga = 2;
                ap = 3;
                giftAnim2[3].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim2[3].SetActive(true);
            }
        }
        if (send_id_pos == 3)
        {
            if (receive_id_pos == 0)
            {
                ga = 3;
                ap = 0;
                giftAnim3[0].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim3[0].SetActive(true);
            }
            if (receive_id_pos == 1)
            {
                ga = 3;
                ap = 1;
                giftAnim3[1].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim3[1].SetActive(true);
            }
            if (receive_id_pos == 2)
            {
                ga = 3;
                ap = 2;
                giftAnim3[2].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim3[2].SetActive(true);
            }
            if (receive_id_pos == 4)
            {
                ga = 3;
                ap = 3;
                giftAnim3[3].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim3[3].SetActive(true);
            }
        }
        if (send_id_pos == 4)
        {
            if (receive_id_pos == 0)
            {
                ga = 4;
                ap = 0;
                giftAnim4[0].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim4[0].SetActive(true);
            }
            if (receive_id_pos == 1)
            {
                ga = 4;
                ap = 1;
                giftAnim4[1].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim4[1].SetActive(true);
            }
            if (receive_id_pos == 2)
            {
                ga = 4;
                ap = 2;
                giftAnim4[2].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim4[2].SetActive(true);
            }
            if (receive_id_pos == 3)
            {
                ga = 4;
                ap = 3;
                giftAnim4[3].GetComponent<Image>().sprite = giftImages[gp];
                giftAnim4[3].SetActive(true);
            }
        }
        // ga and ap stay 0 when no branch matched, for example when sender and receiver are the
        // same seat.
        StartCoroutine(stopgiftanim(ga, ap, gp, receive_id_pos));
    }
    public GameObject[] giftAnim0;
    public GameObject[] giftAnim1;
    public GameObject[] giftAnim2;
    public GameObject[] giftAnim3;
    public GameObject[] giftAnim4;
    public Sprite[] giftImages;
    private IEnumerator stopgiftanim(int anim, int animpos, int gift_id, int gift_receiver_pos)
    {
        showMessageanim.text = "anim=" + anim + "animpos=" + animpos;
        yield return new WaitForSeconds(2);
        stopAnim(anim, animpos, gift_id, gift_receiver_pos);
    }

    /// <summary>
    /// Hides the flying gift chosen by anim and animpos, and shows the gift image on the receiver's
    /// button.
    /// </summary>
    private void stopAnim(int anim, int animpos, int gift_id, int gift_receiver_pos)
    {
        showMessageanim.text = "stop anim=" + anim + "animpos=" + animpos;
        if (anim == 0)
        {
            giftAnim0[animpos].SetActive(false);
        }
        if (anim == 1)
        {
            giftAnim1[animpos].SetActive(false);
        }
        if (anim == 2)
        {
            giftAnim2[animpos].SetActive(false);
        }
        if (anim == 3)
        {
            giftAnim3[animpos].SetActive(false);
        }
        if (anim == 4)
        {
            giftAnim4[animpos].SetActive(false);
        }
        giftButtons[gift_receiver_pos].GetComponent<Image>().sprite = giftImages[gift_id];
    }
    public GameObject[] giftButtons;
    /// <summary>
    /// Sends the gift to every id in userId, the sender included, whose own button is set directly
    /// by the same-seat case.
    /// </summary>
    public void sendAllGift(string sender_id, int gift_id)
    {
        for (int i = 0; i < userId.Length; i++)
        {
            string receiver_id = userId[i];
            sendoneGift(sender_id, receiver_id, gift_id);
        }
        
    }
    public Sprite giftButtonImage;
    public static string[] playesIdnewId;
    public static void playesSeatManagement(string[] playesId)
    {
        string newId = newPlayerId(playesId);
    }

    private void newSortedArray(string[] playersId)
    {
        
    }

    /// <summary>
    /// Returns the first of five ids that is not in playesIdnewId, comparing each with all five
    /// stored ids by string value, or null when every id is already stored.
    /// </summary>
    private static string newPlayerId(string[] playersid)
    {
        for (int i = 0; i < 5; i++)
        {
            for (int j = 0; j < 5; j++)
            {
                if (playersid[i] == playesIdnewId[j])
                {
                    break;
                }
                else if(j == 4)
                {
                    return playersid[i];
                }
            }
        }
        return null;
    }

}
