/*
 * Each test starts the game as a player would and drives it through Run with script lines such as
 * "click Type.method arg", "set", "wait", "key" and "press", or with a push built by Push. The
 * checks then read script fields, PlayerPrefs, texts and sprites on screen, and the form fields of
 * the requests the test server recorded, fetched by request name through Requests. Most tests
 * first call SignIn, PlayNow or Deal and check from there.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>One test a job of shared/JOBS.md, started as the player starts it.</summary>
public class JobTests : Table
{
    [Fact]
    public void ConnectivityCheckShowsNoInternetAndReadsTheStartOfAPage()
    {
        var check = Get<InternetConnectionManger>();
        Assert.True(check.NoInternetConnection.activeSelf);
        // A path the test server does not know answers with a JSON 404 body, and only the start of
        // the page is checked.
        string page = check.GetHtmlFromUri(server.url + "unknown&");
        Assert.StartsWith("{\"response_code\":404}", page);
        // Port 0 cannot be reached, and the failed read comes back as an empty string instead of
        // an exception.
        Assert.Equal("", check.GetHtmlFromUri("http://localhost:0/"));
    }

    [Fact]
    public void PushRegistrationStoresTheDeviceTokenAndType()
    {
        // Registration happens at start-up with no click; the android prefix and type match the
        // platform the engine stub reports.
        Assert.StartsWith("android-67889298239", PlayerPrefs.GetString("devicetoken"));
        Assert.Equal("android", PlayerPrefs.GetString("devicetype"));
    }

    [Fact]
    public void GuestSignInStoresTheIdAndCoinsAndShowsGameSelection()
    {
        SignIn();
        Assert.Equal("guest1", PlayerPrefs.GetString("fbid"));
        // A new guest starts with 100000 coins, the figure that later tests subtract from.
        Assert.Equal(100000, CardDistribution.myCoinsAmount);
        Assert.True(Get<GuestUserLogin>().gameSelectionGameObject.activeSelf);
        Assert.Equal("Alice", Requests("Autho2")[0]["name"]);
    }

    [Fact]
    public void GuestAvatarShowsTheChosenSpriteInAllThreeImages()
    {
        // Index 2 picks the third sprite, and the selection image, the in-game image and the
        // profile picture must all show it.
        Run("click GuestImageSelection.imageSelected 2");
        var avatar = Get<GuestImageSelection>();
        foreach (GameObject image in new[] { avatar.image, avatar.imageInGame, avatar.profilePic })
            Assert.Same(avatar.spriteImages[2], image.GetComponent<UnityEngine.UI.Image>().sprite);
    }

    [Fact]
    public void PlayNowSeatsThePlayerAndAsksForTheDealTwoSecondsBeforeTheCountdownEnds()
    {
        SignIn();
        Run("click PlayNow.playNow normal", "wait 2");
        Assert.Equal("normal", Requests("assign_table")[0]["table_type"]);
        // boolPosition marks taken seats with 1: after Play Now, the guest and one other player
        // hold the first two seats.
        Assert.Equal(new[] { 1, 1, 0, 0, 0 }, Get<CardDistribution>().boolPosition);
        Assert.True(Get<PlayNow>().playAreaGameObject.activeSelf);
        // The deal is asked for between 2 and 4 s after Play Now, so the first 2 s wait must see
        // no distribute_card request.
        Assert.Empty(Requests("distribute_card"));
        Run("wait 2");
        Assert.Equal("1", Requests("distribute_card")[0]["table_id"]);
    }

    [Fact]
    public void PrivateTableTakesTheBootOfTheSliderTier()
    {
        SignIn();
        // Slider value 0.37 selects the tier with a boot of 250; the pot limit shown is 1024 times
        // the boot (250 × 1024 = 256000) and the max bet is 128 times it (250 × 128 = 32000).
        Run("click PlayNow.showPrivatePanel", "set PlayNow.scroll 0.37", "click PlayNow.scrollValueChanged");
        var play = Get<PlayNow>();
        Assert.Equal("Boot Amount:250", play.bootAmountText.text);
        Assert.Equal("Pot Limit:256000", play.potLimitText.text);
        Assert.Equal("Max Bet:32000", play.maxBitText.text);
        Run("click PlayNow.privateTablePlay");
        Assert.Equal(250, server.tableList.Single().boot);
        Assert.True(play.playAreaGameObject.activeSelf);
    }

    [Fact]
    public void TournamentTakesTheFeeAndDealsTenSecondsAfterThreePlayersSit()
    {
        SignIn();
        Run("click PlayNow.showTournamentPanel", "set PlayNow.scrollTournament 0.8", "click PlayNow.scrollValueChangedOnTournment", "click PlayNow.tournamentPlay");
        Assert.Equal("Entry Fee:20000", Get<PlayNow>().entryFeeText.text);
        // The 20000 entry fee leaves 100000 − 20000 = 80000 coins, and the tournament table's boot
        // is 500.
        Assert.Equal(80000, server.players["guest1"].coins);
        Assert.Equal(500, server.tableList.Single().boot);
        // Waits of 7.5 s and then 1 s bracket the deal request: there is none 7.5 s after the
        // seating push and exactly one by 8.5 s.
        Run(Push(1, Seating("guest1,vir1,vir2,0,0")), "wait 7.5");
        Assert.Empty(Requests("distribute_card"));
        Run("wait 1");
        Assert.Single(Requests("distribute_card"));
        Run("click PlayNow.showTournamentPanel", "click PlayNow.tournamentPlay");
        // Index 1 reads the second entry's start_tounamint request.
        Assert.Equal("10", Requests("start_tounamint")[1]["current_rs"]);
    }

    [Fact]
    public void SeatingFollowsJoinLeaveNotRespondingAndLoggedOutPushes()
    {
        PlayNow();
        var cd = Get<CardDistribution>();
        var manager = Get<PlayAreaButtonManager>();
        // Seating strings list the five seats in order, with 0 for an empty one; vir2 holds seat
        // 2, so that seat's detail panel turns on.
        Run(Push(1, Seating("guest1,vir1,vir2,0,0")));
        Assert.True(cd.playerDetaialGameObject[2].activeSelf);
        // Push 3 leaves the guest alone at the table, which makes the game send exit_from_game and
        // show the coins on game selection.
        Run(Push(3, Seating("guest1,0,0,0,0")));
        Assert.Single(Requests("exit_from_game"));
        Assert.Equal("100000", manager.myCoinsTextOnGameSelection.text);
        // Push 12 opens the exit screen and hides the play area; push 0 logs out to the login
        // panel.
        Run(Push(12, "\"x\":0"));
        Assert.True(manager.exitGame.activeSelf);
        Assert.False(manager.playArea.activeSelf);
        Run(Push(0, "\"x\":0"));
        Assert.True(Get<Setting>().fbLoginPanel.activeSelf);
    }

    [Fact]
    public void AHandByPushCollectsBootDealsAndShowsTheWinnersCards()
    {
        PlayNow();
        Deal();
        var cd = Get<CardDistribution>();
        // A table value of 20 fits two seated players each paying a boot of 10.
        Assert.Equal("20", cd.coinsOnTableText.text);
        Assert.True(cd.cardsImages[0].activeSelf && cd.cardsImages[11].activeSelf);
        Assert.True(cd.ChancePanel.activeSelf);
        // Push 7 passes the turn; with vir1 as current, seat 1's timer bar shows.
        Run(Push(7, "\"current_chance\":\"vir1\",\"current_rs\":10,\"status\":\"Blind\",\"last_chance\":\"guest1\",\"pack_status\":\"0\",\"chall_amount\":10,\"table_value\":30"));
        Assert.True(cd.loadingBar[1].gameObject.activeSelf);
        // Push 6 reports a look at the cards and push 5 a pack; label 0 reads Seen and then
        // Packed, and the pack also shows seat 1's packed panel.
        Run(Push(6, "\"player_id\":\"vir1\",\"me_prev_id\":\"guest1\",\"status\":\"Blind\""));
        Assert.Equal("Seen", cd.playerNameAndStatus[0].text);
        Run(Push(5, "\"player_id\":\"vir1\",\"me_prev_id\":\"guest1\",\"me_prev_status\":\"Blind\",\"me_next_status\":\"Blind\""));
        Assert.Equal("Packed", cd.playerNameAndStatus[0].text);
        Assert.True(cd.packedPanel[1].activeSelf);
        Run(Push(8, "\"players\":[\"guest1\",\"vir1\"],\"players_cards\":[1,2,3,4,5,6],\"winner_id\":\"guest1\",\"winner_card1\":1,\"winner_card2\":2,\"winner_card3\":3,\"table_value\":40,\"table_id\":\"1\",\"wait_time\":5,\"message\":\"Next hand\""));
        // Card ids are 1-based: ids 1 to 6 in players_cards end up on the first six cards as
        // sprites 0 to 5 of cardsSprite.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 5 }, cd.cards.Take(6).Select(c => System.Array.IndexOf(cd.cardsSprite, c.GetComponent<UnityEngine.UI.Image>().sprite)));
        Assert.Equal("Alice has won this chance ", cd.winnerNameText.text);
        Assert.Equal(1, PlayerPrefs.GetInt("handswon"));
        // The result push gives wait_time 5; 8.5 s later the next hand's deal has been asked for,
        // which is the second distribute_card request.
        Run("wait 8.5");
        Assert.Equal(2, Requests("distribute_card").Length);
        Run(Push(11, "\"winner_id\":\"vir1\",\"wait_time\":5"));
        // Push 11 uses another wording: two spaces after the name and a closing full stop.
        Assert.Equal("Guest  has won this chance.", cd.winnerNameText.text);
    }

    [Fact]
    public void MyTurnDoublesAndHalvesTheStakeAndChallsIt()
    {
        PlayNow();
        Deal();
        var cd = Get<CardDistribution>();
        Assert.False(Get<PlayAreaButtonManager>().exitGame.activeSelf);
        // The stake starts at 10: plus doubles it to 20, minus halves it back to 10, and close
        // hides the chance panel.
        Run("click CardDistribution.plusChallAmount");
        Assert.Equal("20", cd.coinsChallAmountText.text);
        Run("click CardDistribution.minusChallAmount", "click CardDistribution.close");
        Assert.Equal("10", cd.coinsChallAmountText.text);
        Assert.False(cd.ChancePanel.activeSelf);
        Run("click CardDistribution.chall");
        Assert.Equal("10", Requests("chal")[0]["conis"]);
        // A boot of 10 and a chall of 10 taken from 100000 give 99980; the coin text is padded
        // with two leading spaces.
        Assert.Equal("  99980", cd.myCoinsText.text);
        // Three challs send no seen request, and the fourth sends one.
        Run("click CardDistribution.chall", "click CardDistribution.chall");
        Assert.Empty(Requests("seen"));
        Run("click CardDistribution.chall");
        Assert.Single(Requests("seen"));
        Assert.Equal("2", Requests("chal")[0]["pot_limit"]);
        // After a push with table_value 10235, the next chal carries pot_limit 1 instead of 2.
        Run(Push(7, "\"current_chance\":\"guest1\",\"current_rs\":10,\"status\":\"Seen\",\"last_chance\":\"vir1\",\"pack_status\":\"0\",\"chall_amount\":10,\"table_value\":10235"), "click CardDistribution.chall");
        Assert.Equal("1", Requests("chal").Last()["pot_limit"]);
    }

    [Fact]
    public void SeeCardShowsMyThreeCardsAndDoublesTheStake()
    {
        SignIn();
        Run("click PlayNow.playNow normal", "wait 1");
        int stake = CardDistribution.challAmount;
        // Before the deal, seeing the cards changes nothing: the stake stays as it was and
        // seenStatus stays 0.
        Run("click SeeCard.seeCard", "wait 3");
        Assert.Equal(stake, CardDistribution.challAmount);
        Assert.Equal(0, CardDistribution.seenStatus);
        Deal();
        Run("click SeeCard.seeCard");
        var see = Get<SeeCard>();
        int[] mine = server.tableList[0].cards["guest1"];
        // Each own card id c shows as cardSprite[c - 1], taken from the cards the server dealt to
        // guest1; seeing also doubles the stake from 10 to 20.
        Assert.Equal(mine.Select(c => see.cardSprite[c - 1]), see.myCardImage.Select(i => i.sprite));
        Assert.Equal(20, CardDistribution.challAmount);
    }

    [Fact]
    public void PackHidesTheCardsAndShowsThePackPanel()
    {
        PlayNow();
        Deal();
        Run("click SeeCard.packCard");
        Assert.Equal("guest1", Requests("pack")[0]["player_id"]);
        Assert.True(Get<SeeCard>().packPanel.activeSelf);
        Assert.False(Get<SeeCard>().seeButton.activeSelf);
    }

    [Fact]
    public void ShowAsksForTheWinnerOnlyWhenTheStatusIsShow()
    {
        PlayNow();
        Deal();
        // Outside the Show status, the button asks for a side show (slide_show) with the boot and
        // pot-limit flag, and asks for no winner.
        Run("click CardDistribution.sideShowCard");
        Assert.Equal("10", Requests("slide_show")[0]["boot_amount"]);
        Assert.Equal("2", Requests("slide_show")[0]["pot_limit"]);
        Assert.Empty(Requests("get_winner"));
        Run(Push(7, "\"current_chance\":\"guest1\",\"current_rs\":10,\"status\":\"Blind\",\"last_chance\":\"vir1\",\"pack_status\":\"0\",\"chall_amount\":10,\"table_value\":10235"), "click CardDistribution.sideShowCard");
        Assert.Equal("1", Requests("slide_show")[1]["pot_limit"]);
        // Only after a push sets the status to Show does the side-show button appear and a click
        // ask for get_winner.
        Run(Push(7, "\"current_chance\":\"guest1\",\"current_rs\":10,\"status\":\"Show\",\"last_chance\":\"vir1\",\"pack_status\":\"0\",\"chall_amount\":10,\"table_value\":30"));
        Assert.True(Get<CardDistribution>().sideShow.activeSelf);
        Run("click CardDistribution.sideShowCard");
        Assert.Single(Requests("get_winner"));
    }

    [Fact]
    public void SideShowPushesAskMeTellOthersAndShowTheResult()
    {
        PlayNow();
        Deal("guest1,vir1,vir2,0,0");
        var push = Get<PushSample>();
        // Push 9 aimed at the guest opens the accept panel and keeps the requester's id; push 9
        // between two other players only shows a text.
        Run(Push(9, "\"request_id\":\"vir1\",\"requested_id\":\"guest1\""));
        Assert.True(push.sideShowPanel.activeSelf);
        Assert.Equal("Virtual has side show request ", push.sideShowNameonacceptpanel.text);
        Assert.Equal("vir1", SideShowAcceptReject.request_id);
        Run(Push(9, "\"request_id\":\"vir1\",\"requested_id\":\"vir2\""));
        Assert.Equal("Virtual have side show request to Virtual", push.sideShowName.text);
        // Push 10 reveals both hands: requester vir1 sits in seat 1, so its first card id 7 shows
        // as cardsSprite[6] on cardsImages[1], and the loser vir1 gets seat 1's packed panel.
        Run(Push(10, "\"request_id\":\"vir1\",\"requested_id\":\"guest1\",\"status\":1,\"winner_id\":\"guest1\",\"pack_id\":\"vir1\",\"request_id_card1\":7,\"request_id_card2\":8,\"request_id_card3\":9,\"requested_id_card1\":1,\"requested_id_card2\":2,\"requested_id_card3\":3"));
        var cd = Get<CardDistribution>();
        Assert.Same(cd.cardsSprite[6], cd.cardsImages[1].GetComponent<UnityEngine.UI.Image>().sprite);
        Assert.Equal("you won the side show request", push.sideShowName.text);
        Assert.True(cd.packedPanel[1].activeSelf);
    }

    [Fact]
    public void AnsweringASideShowSendsAcceptOrReject()
    {
        PlayNow();
        Deal();
        // Accepting sends status 1 and hides the panel; rejecting afterwards sends status 2, still
        // naming vir1, whose id was kept from the push.
        Run(Push(9, "\"request_id\":\"vir1\",\"requested_id\":\"guest1\""), "click SideShowAcceptReject.acceptRequest");
        Assert.Equal("1", Requests("accept_slide_show")[0]["status"]);
        Assert.False(Get<SideShowAcceptReject>().sideShowPanel.activeSelf);
        Run("click SideShowAcceptReject.rejectRequest");
        Assert.Equal("2", Requests("accept_slide_show")[1]["status"]);
        Assert.Equal("vir1", Requests("accept_slide_show")[1]["request_id"]);
    }

    [Fact]
    public void VariationIsPickedPassedOnAndShown()
    {
        PlayNow();
        var cd = Get<CardDistribution>();
        // Push 14 with flag 1 names the guest as chooser and opens the variation panel; with flag
        // 2 another player chooses and a countdown text shows.
        Run(Push(14, "\"player_id\":\"guest1\",\"wait_time\":10,\"flag\":1"));
        Assert.True(cd.variationPanel.activeSelf);
        Run("click CardDistribution.variationSelection 2");
        Assert.Equal("Alice", Requests("select_variation")[0]["name"]);
        Assert.Equal("2", Requests("select_variation")[0]["variation_id"]);
        Run(Push(14, "\"player_id\":\"vir1\",\"wait_time\":3,\"flag\":2"));
        Assert.StartsWith("Virtual is selecting Variation", cd.varionTimerText.text);
        // When vir1's 3 s wait_time runs out, next_chance_variation is sent once, with flag 2.
        Run("wait 3");
        Assert.Equal("2", Requests("next_chance_variation").Single()["flag"]);
        // Push 15 sets the variation: id 4 shows as Joker, and card_id 7 becomes the joker card.
        Run(Push(15, "\"variation_id\":4,\"card_id\":7"));
        Assert.Equal("Current Variation is Joker", Get<PushSample>().variationtext.text);
        Assert.Equal(7, CardDistribution.JOKER_ID);
    }

    [Fact]
    public void TurnTimeoutAsksForTheNextTurnAndTakesIt()
    {
        PlayNow();
        Deal();
        // After 33 s with no move, the turn times out: check_next names guest1 as the previous
        // player, the turn moves to seat 1 and the table value reads 20.
        Run("wait 33");
        Assert.Equal("guest1", Requests("check_next").Single()["prev_player"]);
        Assert.Equal(1, Get<CardDistribution>().currentChancePlayerpos);
        Assert.Equal(20, CardDistribution.tableValue);
    }

    [Fact]
    public void VirtualPlayerChallsAfterMyTurn()
    {
        PlayNow();
        Deal();
        Run("click CardDistribution.chall", Push(7, "\"current_chance\":\"vir1\",\"current_rs\":10,\"status\":\"Blind\",\"last_chance\":\"guest1\",\"pack_status\":\"0\",\"chall_amount\":10,\"table_value\":30"));
        Assert.Single(Requests("chal"));
        // The virtual player's chal comes within 5 s of the push that gives it the turn.
        Run("wait 5");
        Assert.Equal(2, Requests("chal").Length);
    }

    [Fact]
    public void ChatSendsToAllOrOneAndShowsAReceivedBubbleForThreeSeconds()
    {
        PlayNow();
        // Message index 3 is the canned text Nice Game.
        Run("click Chatting.getMessageIndexAndSet 3", "click Chatting.sendMessageToAll");
        Assert.Equal("Nice Game", Requests("send_all_messaage")[0]["message"]);
        // Opening seat 1's info panel makes vir1 the receiver of the typed message.
        Run("click PlayAreaButtonManager.activePlayerInfoPanel 1", "set PlayAreaButtonManager.messagetText Hello", "click PlayAreaButtonManager.sendMessage");
        Assert.Equal("vir1", Requests("send_one_messaage")[0]["reciver_id"]);
        Assert.Equal("Hello", Requests("send_one_messaage")[0]["message"]);
        var cd = Get<CardDistribution>();
        // A received message shows in the sender's seat bubble, index 1 for vir1, and the bubble
        // hides again after 3 s.
        Run(Push(19, "\"sender_id\":\"vir1\",\"message\":\"Hi\""));
        Assert.True(cd.chatTextGameObject[1].activeSelf);
        Assert.Equal("Hi", cd.chattingText[1].text);
        Run("wait 3");
        Assert.False(cd.chatTextGameObject[1].activeSelf);
    }

    [Fact]
    public void PlayerInfoShowsOwnStatsOrAChatBoxAndTheCoins()
    {
        PlayNow();
        var manager = Get<PlayAreaButtonManager>();
        // Seat 0 is the player's own seat and shows the stats; seat 1 shows the chat input
        // instead, with that player's name and coins.
        Run("click PlayAreaButtonManager.activePlayerInfoPanel 0");
        Assert.Equal("Alice", manager.playerName.text);
        Assert.Equal("100000", manager.coins.text);
        Assert.True(manager.highestCoinsText.activeSelf);
        Assert.Equal("Hands Won: 0", manager.totalHndsWonText.GetComponent<UnityEngine.UI.Text>().text);
        Run("click PlayAreaButtonManager.activePlayerInfoPanel 1");
        Assert.True(manager.inputField.activeSelf);
        Assert.Equal("guest", manager.playerName.text);
        Assert.Equal("100000", manager.coins.text);
    }

    [Fact]
    public void LeavingTheTableShowsTheCoinsOfTheReply()
    {
        PlayNow();
        // The 12345 set on the server before leaving reaches both coin texts, so the shown coins
        // come from the exit reply.
        server.players["guest1"].coins = 12345;
        Run("click PlayAreaButtonManager.backToHomePanel");
        var manager = Get<PlayAreaButtonManager>();
        Assert.Equal("guest1", Requests("exit_from_game").Single()["player_id"]);
        Assert.Equal("12345", manager.myCoinsTextOnGameSelection.text);
        Assert.Equal("12345", manager.MyCoinstextInGamePlay.text);
        Assert.True(manager.exitGame.activeSelf);
    }

    [Fact]
    public void BackKeyOpensTheLeaveConfirmationAndQuitsFromTheExitScreen()
    {
        var manager = Get<PlayAreaButtonManager>();
        // Escape opens the leave confirmation on the first press and closes it on the second; on
        // the exit screen it quits, which sets PlayerLoop.quit.
        Run("key escape");
        Assert.True(manager.backToHome.activeSelf);
        Run("key escape");
        Assert.False(manager.backToHome.activeSelf);
        Run("click PlayAreaButtonManager.exitIfNotResponding", "key escape");
        Assert.True(PlayerLoop.quit);
    }

    [Fact]
    public void GiftsAreSentAndAReceivedOneAnimatesToTheReceiversButton()
    {
        PlayNow();
        Deal();
        // Gift type 2 shows the funny gifts panel and hides the cool one.
        Run("click SendGift.activeGiftPanel 1", "click SendGift.selectGiftType 2");
        var gift = Get<SendGift>();
        Assert.True(gift.funnyGiftPanel.activeSelf && !gift.coolGiftPanel.activeSelf);
        Run("click SendGift.selectGift 3", "click SendGift.sendOneGift", "click SendGift.sendToAllGift", "click SendGift.notificationPanelact");
        Assert.Equal("vir1", Requests("send_one_gift")[0]["reciver_id"]);
        Assert.Equal("3", Requests("send_one_gift")[0]["gift_id"]);
        Assert.Equal("200", Requests("send_all_gift")[0]["coins"]);
        Assert.True(gift.notificationPanel.activeSelf);
        var cd = Get<CardDistribution>();
        // Push 22 plays the gift animation for 2 s and then puts the gift on seat 1's gift button;
        // gift id 3 maps to giftImages[2].
        Run(Push(22, "\"sender_id\":\"guest1\",\"reciver_id\":\"vir1\",\"gift_id\":3"));
        Assert.True(cd.giftAnim0[0].activeSelf);
        Run("wait 2");
        Assert.False(cd.giftAnim0[0].activeSelf);
        Assert.Same(cd.giftImages[2], cd.giftButtons[1].GetComponent<UnityEngine.UI.Image>().sprite);
    }

    [Fact]
    public void TipIsTakenOnceAndTheDealerIsBoughtWithCoinsOrGold()
    {
        PlayNow();
        Deal();
        int coins = CardDistribution.myCoinsAmount;
        var tip = Get<TipToDealer>();
        // The tip steps like the stake: plus gives 20 and minus returns to 10, and giving it takes
        // 10 from the coins, both in state and on screen.
        Run("click TipToDealer.activeTipPanel", "click TipToDealer.plusTip");
        Assert.Equal("20", tip.tipAmountText.text);
        Run("click TipToDealer.minusTip", "click TipToDealer.giveTip");
        Assert.Equal("10", Requests("give_tip")[0]["amount"]);
        Assert.Equal(coins - 10, CardDistribution.myCoinsAmount);
        Assert.Equal("" + (coins - 10), tip.coinsInPlayArea.text);
        Assert.Equal("Thanks For the Tip-Alice", Get<CardDistribution>().thanksText.text);
        // Dealer 1 costs 1000 coins, sent as cut_coins, and takes dealerImages[1].
        Run("click TipToDealer.changeDealer 1");
        Assert.Equal("1000", Requests("cut_coins")[0]["coins"]);
        Assert.Same(tip.dealerImages[1], tip.dealerImage.sprite);
        // With 10 gold added on the server, buying dealer 2 with gold leaves 5, so it costs 5
        // gold.
        Post("add_golds", "player_id=guest1&golds=10");
        Run("click TipToDealer.changeDealerusingGold 2");
        Assert.Equal(5, server.players["guest1"].gold);
        // Push 18 thanks the dealer for another player's tip, under that player's name.
        Run(Push(18, "\"player_id\":\"vir1\",\"amount\":50"));
        Assert.Equal("Thanks For the Tip-Virtual", Get<CardDistribution>().thanksText.text);
    }

    [Fact]
    public void ThemeIsBoughtOnceThenAppliedFree()
    {
        SignIn();
        var theme = Get<ThemeChange>();
        Run("click ThemeChange.openThemePanel");
        Assert.Equal("Buy $10000", theme.btnbuyorapplytext.text);
        Run("click ThemeChange.selectTheme 1", "click ThemeChange.purchaseAndApplyTheme");
        Assert.Equal("10000", Requests("cut_coins").Single()["coins"]);
        Assert.Same(theme.themesList[1], theme.changedTheme.sprite);
        // Theme index 1 is stored as bought under the PlayerPrefs key theme2, one above the index.
        Assert.Equal(1, PlayerPrefs.GetInt("theme2"));
        // Once the theme is bought, selecting it again offers Apply, and applying it cuts no more
        // coins.
        Run("click ThemeChange.selectTheme 0", "click ThemeChange.selectTheme 1");
        Assert.Equal("Apply", theme.btnbuyorapplytext.text);
        Run("click ThemeChange.purchaseAndApplyTheme");
        Assert.Single(Requests("cut_coins"));
    }

    [Fact]
    public void SettingsToggleTheSoundAndLogOut()
    {
        var setting = Get<Setting>();
        var icon = setting.image.GetComponent<UnityEngine.UI.Image>();
        Assert.Same(setting.spriteimage[0], icon.sprite);
        Run("click Setting.settingPanelActive", "click Setting.soundOnOff");
        // The sound flag goes to 1 and then back to 0, and the icon returns to spriteimage[0], the
        // one it started with.
        Assert.Equal(1, PlayerPrefs.GetInt("sound"));
        Run("click Setting.soundOnOff");
        Assert.Equal(0, PlayerPrefs.GetInt("sound"));
        Assert.Same(setting.spriteimage[0], icon.sprite);
        Run("click Setting.logOut");
        Assert.True(setting.fbLoginPanel.activeSelf && !setting.settingPanel.activeSelf);
    }

    [Fact]
    public void InviteListHasARowPerFriendAndARowInvitesThatFriend()
    {
        SignIn();
        Run("click PlayNow.privateTablePlay", "click InviteFacebookFriendToPlay.setValue Bob 1001", "click InviteFacebookFriendToPlay.setValue Carol 1002", "click InviteFacebookFriendToPlay.populateList 0");
        // Skip(1) drops the earliest-made SampleButtonScript, which the stub returns first,
        // leaving one row per friend added.
        var rows = Object.FindObjectsOfType<SampleButtonScript>().Skip(1).ToArray();
        Assert.Equal(new[] { "  Bob", "  Carol" }, rows.Select(r => r.name.text));
        // Pressing friend 1002's row invites that friend to table 1 on behalf of guest1.
        Run("press 1002");
        Assert.Equal("1002", Requests("invite_frnd").Single()["player_id"]);
        Assert.Equal("guest1", Requests("invite_frnd").Single()["sender_id"]);
        Assert.Equal("1", Requests("invite_frnd").Single()["table_id"]);
        Run("click InviteFacebookFriendToPlay.populateLadderBoard");
        // The last row, made by the ladder, has its invite button scaled to 0 on x.
        Assert.Equal(0, Object.FindObjectsOfType<SampleButtonScript>().Last().inviteButton.transform.localScale.x);
        // The stub never drops a registered component, so an unchanged count means that filling
        // both lists again made no new rows.
        int made = Object.FindObjectsOfType<SampleButtonScript>().Length;
        Run("click InviteFacebookFriendToPlay.populateList 0", "click InviteFacebookFriendToPlay.populateLadderBoard");
        Assert.Equal(made, Object.FindObjectsOfType<SampleButtonScript>().Length);
        // After the scene is built again and one frame runs Start on its scripts, new rows must
        // land under the new content and ladder panels.
        Scene.Build();
        PlayerLoop.RunFrame();
        Run("click InviteFacebookFriendToPlay.setValue Bob 1001", "click InviteFacebookFriendToPlay.populateList 0", "click InviteFacebookFriendToPlay.populateLadderBoard");
        var invite = Get<InviteFacebookFriendToPlay>();
        Assert.NotNull(invite.contentPanel.gameObject.GetComponentInChildren<SampleButtonScript>());
        Assert.NotNull(invite.laddercontent.gameObject.GetComponentInChildren<SampleButtonScript>());
    }

    [Fact]
    public void InvitationByPushShowsTheSenderAndAcceptingJoinsTheTable()
    {
        SignIn();
        Post("Autho2", "name=Bob");
        Post("private_table", "player_id=guest2&table_type=normal&boot_amount=50");
        var push = Get<PushSample>();
        // Push 16 shows an invitation with the sender's id, and push 17 for the same table hides
        // it.
        Run(Push(16, "\"table_id\":\"1\",\"sender_id\":\"guest2\""));
        Assert.True(push.invitationPanel.activeSelf);
        Assert.Equal("guest2", push.nameOfInvite.text);
        Run(Push(17, "\"table_id\":\"1\""));
        Assert.False(push.invitationPanel.activeSelf);
        Run("click PushSample.accept_InVitation");
        // Accepting seats guest1 in the free seat next to the inviting guest2 and makes table 1
        // the current table.
        Assert.Equal(new[] { "guest2", "guest1", "0", "0", "0" }, server.tableList[0].seats);
        Assert.Equal("1", CardDistribution.table_Id);
        Assert.True(push.playAreaGameObject.activeSelf);
    }

    [Fact]
    public void PurchasesFailUnpaidAndAPaidOneAddsCoinsOrGold()
    {
        SignIn();
        var purchaser = Get<CompleteProject.Purchaser>();
        // Without payment, both purchases and the restore fail, and no coins are added.
        Run("click Purchaser.BuyConsumable7000rs50cr", "click Purchaser.Buygold300rs100gold", "click Purchaser.RestorePurchases");
        Assert.Equal("Purchase failed", purchaser.message.text);
        Assert.Empty(Requests("add_coins"));
        // Once paid, the purchases complete within 0.1 s: 100 gold and 700000 coins are added, and
        // the coin text shows 100000 + 700000 = 800000.
        UnityPurchasing.PayForTest("com.ultrattenpatti.gold.100");
        UnityPurchasing.PayForTest("com.ultrattenpatti.7lac");
        Run("wait 0.1");
        Assert.Equal(100, server.players["guest1"].gold);
        Assert.Equal(100, CardDistribution.goldAmount);
        Assert.Equal("700000", Requests("add_coins").Single()["coins"]);
        Assert.Equal("800000", purchaser.myCoinsText.text);
    }

    [Fact]
    public void SentPushesReachThisDevicesListener()
    {
        var manager = Get<PlayAreaButtonManager>();
        // A type 12 push reaches this device only when sent to YourUserName; the one to the other
        // user leaves the exit screen hidden.
        Run("click PushSample.sendPushToUser Bob {\"notification_type\":12}");
        Assert.False(manager.exitGame.activeSelf);
        Run("click PushSample.sendPushToUser YourUserName {\"notification_type\":12}");
        Assert.True(manager.exitGame.activeSelf);
        // A push to all of type 0 also reaches the device, logs out, and stays readable as the
        // last push message.
        Run("click PushSample.sendPushToAll {\"notification_type\":0}");
        Assert.True(Get<Setting>().fbLoginPanel.activeSelf);
        Assert.Equal("{\"notification_type\":0}", App42Push.getLastPushMessage());
    }

    [Fact]
    public void SmallPanelsShowAndHideAsCoded()
    {
        var learn = Get<Learn>();
        // Learn entry 1 shows the variation game and not the basic one.
        Run("click Learn.LearnGamePanelActive", "click Learn.learnGame 1");
        Assert.True(learn.LearnPanel.activeSelf && learn.variationGame.activeSelf && !learn.basicGame.activeSelf);
        SignIn();
        Run("click GameSelectionLisener.playNow");
        Assert.False(Get<GuestUserLogin>().gameSelectionGameObject.activeSelf);
        Run("click PlayNow.playNow normal", "wait 4");
        Deal();
        // The chance panel's own listener challs and hides the panel, as the main chall button
        // does.
        Run("click Chancepanellistener.chall");
        Assert.False(Get<CardDistribution>().ChancePanel.activeSelf);
        // The switch-table panel is turned on directly, so that hideSwitchTable has something to
        // hide.
        Get<PlayNow>().switchTablePanel.SetActive(true);
        Run("click PlayNow.hideSwitchTable", "click PlayScreenButtonclickFunction.plusCoins", "click PlayScreenButtonclickFunction.minusCoins");
        Assert.False(Get<PlayNow>().switchTablePanel.activeSelf);
        Run("click StackForGameObject.pushGameObject StackForGameObject.toast", "click StackForGameObject.popGameObject");
    }
}
