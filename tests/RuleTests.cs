/*
 * Xunit facts that drive the game through Table's text commands (click, set, key, wait, push) and
 * then check UI text, static fields, PlayerPrefs and the fields of requests that the local game
 * server recorded. Each fact starts from the fresh scene, statics and server that Table's
 * constructor builds, and Table's Dispose fails it if any script error was logged. Push wraps the
 * given fields in a notification of a numbered type. Seating lists the five server seats, with "0"
 * marking an empty seat. Commands run in the order given, and waits advance time so that timed
 * steps can fire before the next check.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
public class RuleTests : Table
{
    [Fact]
    public void BootTierKeepsItsValueAtTheNineteenthStep()
    {
        var play = Get<PlayNow>();
        // After setting each scroll value the test clicks scrollValueChanged itself, so the text
        // read next comes from the handler's run for that value.
        Run("click PlayNow.showPrivatePanel", "set PlayNow.scroll 0.9", "click PlayNow.scrollValueChanged");
        Assert.Equal("Boot Amount:200000", play.bootAmountText.text);
        // 0.96 is expected to fall in the same tier as 0.9, so the boot text stays at 200000.
        Run("set PlayNow.scroll 0.96", "click PlayNow.scrollValueChanged");
        Assert.Equal("Boot Amount:200000", play.bootAmountText.text);
        Run("set PlayNow.scroll 1", "click PlayNow.scrollValueChanged");
        Assert.Equal("Max Bet:64000000", play.maxBitText.text);
    }

    [Fact]
    public void TournamentTierFourTakesItsStakeAndTheTableIsDealtOnce()
    {
        SignIn();
        // Both scroll moves run their handler before Play is pressed, so the stake checked below
        // is the one left by the last move, to 0.2.
        Run("click PlayNow.showTournamentPanel", "set PlayNow.scrollTournament 0.8", "click PlayNow.scrollValueChangedOnTournment",
            "set PlayNow.scrollTournament 0.2", "click PlayNow.scrollValueChangedOnTournment", "click PlayNow.tournamentPlay");
        Assert.Equal("Buy In:10000", Get<PlayNow>().buyInText.text);
        // Requests returns the fields oldest first, so index 0 is the first start_tounamint
        // request the server got.
        Assert.Equal("400", Requests("start_tounamint")[0]["entry_fee"]);
        Assert.Equal("10", Requests("start_tounamint")[0]["current_rs"]);
        Assert.False(Get<PlayNow>().tournamentPanel.activeSelf);
        // The seating push seats three players at table 1, and the 8.5 s wait lets the scene act
        // on it before Deal pushes the cards.
        Run(Push(1, Seating("guest1,vir1,vir2,0,0")), "wait 8.5");
        Deal("guest1,vir1,vir2,0,0");
        Run("wait 4");
        // Only one distribute_card is expected for this round, even though both a seating push and
        // a deal push arrived.
        Assert.Single(Requests("distribute_card"));
        // Pressing Play again with a fresh seating push is expected to bring a second deal, so the
        // single request above is counted per round.
        Run("click PlayNow.tournamentPlay", Push(1, Seating("guest1,vir1,vir2,0,0")), "wait 8.5");
        Assert.Equal(2, Requests("distribute_card").Length);
    }

    [Fact]
    public void NewTablesClearTheHighLimitAndLeavingEndsTheTable()
    {
        SignIn();
        var play = Get<PlayNow>();
        // highLimit is pressed before the tournament Play and again before the private Play, and
        // the static highLimitTable must be false after each.
        Run("click PlayNow.highLimit", "click PlayNow.tournamentPlay");
        Assert.False(CardDistribution.highLimitTable);
        Run("click PlayNow.highLimit", "click PlayNow.privateTablePlay");
        Assert.False(CardDistribution.highLimitTable);
        Run("click PlayNow.playNow normal", "wait 1", "click PlayAreaButtonManager.backToHomePanel");
        Assert.False(Get<CardDistribution>().showTimer);
        // Push 3 with a seating of guest1 alone is expected to close the play area and return to
        // game selection.
        Run("click PlayNow.playNow normal", "wait 1", Push(3, Seating("guest1,0,0,0,0")));
        Assert.False(play.playAreaGameObject.activeSelf);
        Assert.True(Get<GuestUserLogin>().gameSelectionGameObject.activeSelf);
        // With 5 coins against the stake of 10 that Deal sets, the round is expected to end the
        // table within 33 s without sending check_next.
        CardDistribution.myCoinsAmount = 5;
        Run("click PlayNow.playNow normal", "wait 4");
        Deal();
        Run("wait 33");
        Assert.False(play.playAreaGameObject.activeSelf);
        Assert.Empty(Requests("check_next"));
    }

    [Fact]
    public void SoundIconFollowsThePrefAfterARestartAndAShortPageIsNotPadded()
    {
        Run("click Setting.soundOnOff");
        // Rebuilding the scene and running one frame stands in for a restart, with the sound pref
        // from the first click still in place.
        Scene.Build();
        PlayerLoop.RunFrame();
        var setting = Get<Setting>();
        Assert.Same(setting.spriteimage[1], setting.image.GetComponent<Image>().sprite);
        Run("click Setting.soundOnOff");
        // The second click is expected to store 0 under "sound" and switch the icon back to the
        // first sprite.
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Same(setting.spriteimage[0], setting.image.GetComponent<Image>().sprite);
        // An unknown action must come back as exactly this JSON, with nothing added around it.
        Assert.Equal("{\"response_code\":404}", Get<InternetConnectionManger>().GetHtmlFromUri(server.url + "unknown&"));
    }

    [Fact]
    public void SeatsAreLaidOutFromMySeatWhenTheServersSeatsWrapRound()
    {
        SignIn();
        var cd = Get<CardDistribution>();
        // Worked example: my seat is server seat 3. Reading forward and wrapping gives guest1 (3),
        // then vir2 (4), then vir1 (0), skipping the empty seats 1 and 2, so local positions 0 to
        // 2 are filled.
        Run(Push(1, Seating("vir1,0,0,guest1,vir2")));
        Assert.Equal(new[] { "guest1", "vir2", "vir1" }, cd.userId);
        Assert.Equal(new[] { 1, 1, 1, 0, 0 }, cd.boolPosition);
        // Here empty seats keep their places. From seat 3, positions 0 to 4 read server seats 3,
        // 4, 0, 1 and 2, so vir1 at seat 1 lands at position 3.
        Run(Push(1, Seating("0,vir1,0,guest1,0")));
        Assert.Equal(new[] { 1, 0, 0, 1, 0 }, cd.boolPosition);
        Assert.Equal(3, cd.getPlayerPos("vir1"));
        // An id that is not at the table is expected to give 0, the same position as my own.
        Assert.Equal(0, cd.getPlayerPos("nobody"));
        Assert.True(cd.playersInviteButtonforPlay[1].activeSelf && cd.userImages[2].activeSelf);
    }

    [Fact]
    public void StakeDoublesOnceATurnWithinTheMaxBetAndTheCoins()
    {
        PlayNow();
        Deal();
        // Minus at the starting stake of 10 leaves it at 10.
        Run("click CardDistribution.minusChallAmount");
        Assert.Equal(10, CardDistribution.challAmount);
        // From 1280 the plus button is expected to change nothing.
        CardDistribution.challAmount = 1280;
        Run("click CardDistribution.plusChallAmount");
        Assert.Equal(1280, CardDistribution.challAmount);
        // At 640, plus leaves the stake unchanged both with 1280 coins and with 100000 coins.
        CardDistribution.challAmount = 640;
        CardDistribution.myCoinsAmount = 1280;
        Run("click CardDistribution.plusChallAmount");
        Assert.Equal(640, CardDistribution.challAmount);
        CardDistribution.myCoinsAmount = 100000;
        Run("click CardDistribution.plusChallAmount");
        Assert.Equal(640, CardDistribution.challAmount);
        // After the cards are seen, two presses from 640 reach only 1280, which is one doubling
        // per turn.
        Run("click SeeCard.seeCard");
        CardDistribution.challAmount = 640;
        Run("click CardDistribution.plusChallAmount", "click CardDistribution.plusChallAmount");
        Assert.Equal(1280, CardDistribution.challAmount);
        Run("click CardDistribution.minusChallAmount");
        Assert.Equal("640", Get<CardDistribution>().coinsChallAmountText.text);
        // Push 7 gives me the turn as Seen with chall_amount 10, and the text is expected to read
        // " 20", leading space included, twice that amount.
        Run(Push(7, "\"current_chance\":\"guest1\",\"current_rs\":10,\"status\":\"Seen\",\"last_chance\":\"vir1\",\"pack_status\":\"0\",\"chall_amount\":10,\"table_value\":30"));
        Assert.Equal(" 20", Get<CardDistribution>().coinsChallAmountText.text);
    }

    [Fact]
    public void HighLimitTableDoublesOncePerPressShowsNoLimitAndReadsPlayerCoins()
    {
        SignIn();
        Run("click PlayNow.playNow high", "wait 4");
        Deal();
        var cd = Get<CardDistribution>();
        // Even for the high table, the assign_table request still sends table_type "normal".
        Assert.Equal("normal", Requests("assign_table")[0]["table_type"]);
        Assert.Equal("No Limit", cd.maxBootLimitText.text);
        // Each press doubles: the 10 from Deal becomes 20 and then 40, and minus halves 40 back to
        // 20.
        Run("click CardDistribution.plusChallAmount", "click CardDistribution.plusChallAmount");
        Assert.Equal(40, CardDistribution.challAmount);
        Run("click CardDistribution.minusChallAmount");
        Assert.Equal(20, CardDistribution.challAmount);
        Run("click PlayAreaButtonManager.activePlayerInfoPanel 1");
        Assert.Equal("100000", Get<PlayAreaButtonManager>().coins.text);
    }

    [Fact]
    public void VariationTableAsksForTheVariationInsteadOfTheDeal()
    {
        SignIn();
        Run("click PlayNow.playNow variation", "wait 4");
        Assert.Equal("variation", Requests("assign_table")[0]["table_type"]);
        // The variation table sends one variation request and no distribute_card.
        Assert.Single(Requests("variation"));
        Assert.Empty(Requests("distribute_card"));
    }

    [Fact]
    public void RefusedRepliesKeepTheNamePanelLogOutOrKeepThePlaceholder()
    {
        var login = Get<GuestUserLogin>();
        login.guestNamePanelGameObject.SetActive(true);
        // Signing in with an empty name is expected to be refused: the name panel stays open, game
        // selection stays hidden and no fbid is stored.
        SignIn("");
        Assert.True(login.guestNamePanelGameObject.activeSelf);
        Assert.False(login.gameSelectionGameObject.activeSelf);
        Assert.Equal("", PlayerPrefs.GetString("fbid"));
        // Without a sign-in, Play opens fbLoginPanel instead of the play area.
        Run("click PlayNow.playNow normal");
        Assert.True(Get<Setting>().fbLoginPanel.activeSelf);
        Assert.False(Get<PlayNow>().playAreaGameObject.activeSelf);
        // The coins label keeps its placeholder when no player data comes back.
        Run("click PlayAreaButtonManager.activePlayerInfoPanel 3");
        Assert.Equal("Retrieving Coins...", Get<PlayAreaButtonManager>().coins.text);
    }

    [Fact]
    public void BackKeyClosesTheTopmostPanelInTheCodesOrder()
    {
        var manager = Get<PlayAreaButtonManager>();
        // The panels are opened in this order, but the escapes below close them in the code's own
        // fixed order, not the reverse of opening.
        Run("click TipToDealer.showChangeDealerPanel", "click Learn.LearnGamePanelActive", "click PlayAreaButtonManager.purchaseButtonClick", "click PlayAreaButtonManager.tableinfoButtonClick");
        Run("key escape");
        Assert.False(manager.dealerChangePanel.activeSelf);
        Assert.True(manager.learnPanel.activeSelf);
        Run("key escape");
        Assert.False(manager.learnPanel.activeSelf);
        Assert.True(manager.coinsPurchaseGameObject.activeSelf);
        Run("key escape", "key escape");
        Assert.False(manager.coinsPurchaseGameObject.activeSelf || manager.tableInfoGameObject.activeSelf);
        manager.guestLoginPanel.SetActive(true);
        // With only guestLoginPanel open, escape hides it and shows exitGame without quitting.
        Run("key escape");
        Assert.True(manager.exitGame.activeSelf && !manager.guestLoginPanel.activeSelf);
        Assert.False(PlayerLoop.quit);
    }

    [Fact]
    public void BackKeyClosesAPanelAnotherScriptOpenedAndLeavingShowsTheGameSelection()
    {
        SignIn();
        var play = Get<PlayNow>();
        // Escape closes a panel that PlayNow opened, and backToHome must not appear as a result.
        Run("click PlayNow.showPrivatePanel", "key escape");
        Assert.False(play.privatePanel.activeSelf || Get<PlayAreaButtonManager>().backToHome.activeSelf);
        Run("click Setting.settingPanelActive", "key escape");
        Assert.False(Get<Setting>().settingPanel.activeSelf);
        Run("click PlayNow.playNow normal", "wait 1", "click PlayAreaButtonManager.backToHomePanel");
        Assert.False(play.playAreaGameObject.activeSelf);
        Assert.True(Get<GuestUserLogin>().gameSelectionGameObject.activeSelf);
    }

    [Fact]
    public void GiftsBetweenRemoteSeatsAnimateAndReachTheReceiversButton()
    {
        PlayNow();
        var cd = Get<CardDistribution>();
        // With me at seat 0, each player's server seat equals their local position: vir2 is 2,
        // vir3 is 3 and vir4 is 4.
        Run(Push(1, Seating("guest1,vir1,vir2,vir3,vir4")));
        Run(Push(22, "\"sender_id\":\"vir2\",\"reciver_id\":\"vir3\",\"gift_id\":1"));
        Assert.True(cd.giftAnim2[2].activeSelf);
        Run(Push(22, "\"sender_id\":\"vir3\",\"reciver_id\":\"vir4\",\"gift_id\":2"));
        Assert.True(cd.giftAnim3[3].activeSelf);
        Run("wait 2");
        // After 2 s the animation is off, and each receiver's gift button shows giftImages at
        // gift_id minus 1. Gift 1 puts image 0 on vir3's button 3, and gift 2 puts image 1 on
        // vir4's button 4.
        Assert.False(cd.giftAnim3[3].activeSelf);
        Assert.Same(cd.giftImages[0], cd.giftButtons[3].GetComponent<Image>().sprite);
        Assert.Same(cd.giftImages[1], cd.giftButtons[4].GetComponent<Image>().sprite);
    }

    [Fact]
    public void PackedAtTheLastSeatOrMineLabelsThatSeat()
    {
        PlayNow();
        Deal("guest1,vir1,vir2,vir3,vir4");
        var cd = Get<CardDistribution>();
        // vir4, at position 4, packs: its packed panel is expected to show, and the label at
        // position 3 to read Packed.
        Run(Push(5, "\"player_id\":\"vir4\",\"me_prev_id\":\"vir3\",\"me_prev_status\":\"Blind\",\"me_next_status\":\"Blind\""));
        Assert.Equal("Packed", cd.playerNameAndStatus[3].text);
        Assert.True(cd.packedPanel[4].activeSelf);
        Run(Push(5, "\"player_id\":\"guest1\",\"me_prev_id\":\"vir4\",\"me_prev_status\":\"Blind\",\"me_next_status\":\"Blind\""));
        Assert.True(cd.packedPanel[0].activeSelf && !cd.cardsGameObject[0].activeSelf);
        Assert.Equal("Blind", cd.playerNameAndStatus[0].text);
    }

    [Fact]
    public void EveryLocalWinAddsThePotAndKeepsTheRecords()
    {
        PlayNow();
        Deal();
        int coins = CardDistribution.myCoinsAmount;
        // Two local wins, with pots of 40 and then 30, add 70 to my coins.
        foreach (int pot in new[] { 40, 30 })
            Run(Push(8, "\"players\":[\"guest1\",\"vir1\"],\"players_cards\":[1,2,3,4,5,6],\"winner_id\":\"guest1\",\"winner_card1\":1,\"winner_card2\":2,\"winner_card3\":3,\"table_value\":" + pot + ",\"table_id\":\"1\",\"wait_time\":5,\"message\":\"\""), "wait 1");
        Assert.Equal(coins + 70, CardDistribution.myCoinsAmount);
        // maxpotwin keeps the larger pot, 40, rather than the last one, while highestchips holds
        // the new total.
        Assert.Equal(40, PlayerPrefs.GetInt("maxpotwin"));
        Assert.Equal(coins + 70, PlayerPrefs.GetInt("highestchips"));
    }

    [Fact]
    public void NamesAndPlayerDataFollowTheSeatPastAnEmptySeat()
    {
        SignIn();
        var cd = Get<CardDistribution>();
        // Seat 1 is empty, so p3 stays at position 3 and guest2 at position 4. The panel and the
        // coins request must name p3, not the player in the next filled seat.
        Run(Push(1, Seating("guest1,0,vir1,p3,guest2")), "click PlayAreaButtonManager.activePlayerInfoPanel 3");
        Assert.Equal("p3", Get<PlayAreaButtonManager>().playerName.text);
        Assert.Equal("p3", Requests("get_player_coins").Single()["player_id"]);
        Run("click SendGift.activeGiftPanel 4", "click SendGift.selectGift 1", "click SendGift.sendOneGift");
        Assert.Equal("guest2", Requests("send_one_gift").Single()["reciver_id"]);
        // The side show (9), tip (18) and variation (14) pushes must each be shown against p3 by
        // id.
        Run(Push(9, "\"request_id\":\"vir1\",\"requested_id\":\"p3\""));
        Assert.Equal("Virtual have side show request to p3", Get<PushSample>().sideShowName.text);
        Run(Push(18, "\"player_id\":\"p3\",\"amount\":50"));
        Assert.Equal("Thanks For the Tip-p3", cd.thanksText.text);
        Run(Push(14, "\"player_id\":\"p3\",\"wait_time\":10,\"flag\":1"));
        Assert.StartsWith("p3 is selecting Variation", cd.varionTimerText.text);
    }

    [Fact]
    public void OtherPlayersTipsAndADealerBoughtWithGoldLeaveMyCoins()
    {
        PlayNow();
        Deal();
        int coins = CardDistribution.myCoinsAmount;
        // Post acts as another device, crediting 10 golds to guest1 before the dealer change is
        // paid with gold.
        Post("add_golds", "player_id=guest1&golds=10");
        Run(Push(18, "\"player_id\":\"vir1\",\"amount\":50"), "click TipToDealer.changeDealerusingGold 2");
        // Neither vir1's tip nor the gold-paid dealer change may alter my coins.
        Assert.Equal(coins, CardDistribution.myCoinsAmount);
    }

    [Fact]
    public void EachChatBubbleHidesThreeSecondsAfterItWasShown()
    {
        PlayNow();
        var cd = Get<CardDistribution>();
        // Worked timing: vir2's bubble appears at 0 s and vir4's at 1 s. At 3 s the first has been
        // shown for 3 s and hides, while the second has been shown for 2 s and stays.
        Run(Push(1, Seating("guest1,vir1,vir2,vir3,vir4")), Push(19, "\"sender_id\":\"vir2\",\"message\":\"Hi\""), "wait 1",
            Push(19, "\"sender_id\":\"vir4\",\"message\":\"Hey\""), "wait 2");
        Assert.False(cd.chatTextGameObject[2].activeSelf);
        Assert.True(cd.chatTextGameObject[4].activeSelf);
        // At 4 s vir4's bubble has had its 3 s and hides.
        Run("wait 1");
        Assert.False(cd.chatTextGameObject[4].activeSelf);
    }

    [Fact]
    public void UnansweredSideShowRequestIsRejectedAfterTenSeconds()
    {
        PlayNow();
        Deal();
        // Accepting before the 10 s run out must send exactly one accept_slide_show, with no
        // second one when the time expires.
        Run(Push(9, "\"request_id\":\"vir1\",\"requested_id\":\"guest1\""), "click SideShowAcceptReject.acceptRequest", "wait 10");
        Assert.Single(Requests("accept_slide_show"));
        // Left unanswered, the panel is still up at 9.5 s and gone at 10 s, and the timeout sends
        // a request with status "2".
        Run(Push(9, "\"request_id\":\"vir1\",\"requested_id\":\"guest1\""), "wait 9.5");
        Assert.True(Get<SideShowAcceptReject>().sideShowPanel.activeSelf);
        Run("wait 0.5");
        Assert.False(Get<SideShowAcceptReject>().sideShowPanel.activeSelf);
        Assert.Equal("2", Requests("accept_slide_show")[1]["status"]);
    }
}
