/*
 * Drives the host scene by scene with text commands and checks what is printed, what the scene
 * tree shows and what gets saved. Each test inherits a fresh HostSession, so Start returns every
 * line from its scene on, including scene lines the game triggers itself. send names an object and
 * a message, swipe gives a target and two numbers, and wait gives seconds. A command that is short
 * or has a bad number prints a line starting with commands: and the game goes on.
 */
using InAppPurchase;
using Soomla.Store;
using UnityEngine;
using UnityEngine.UI;
using UserData;
using Xunit;

// What every scene but the card table does, through the host's scenes and commands.
public class SceneTests : HostSession
{
    [Fact]
    public void TheOpeningMovieLeadsToTheMenu()
    {
        Assert.Equal("scene Opening\nPlayFullScreenMovie Opening.mp4 Hidden AspectFill\nscene Menu\n", Start("Opening", "wait 1"));
        // Playing the movie once saves SkipOpeningMovie as 1.
        Assert.Equal(1, Saved(UserDataHelper.SkipOpeningMovie));

        // Sending OnEnd to Video reaches Menu without waiting for the movie.
        Assert.EndsWith("scene Menu\n", Start("Opening", "send Video OnEnd"));
    }

    [Fact]
    public void ACommandShortOfItsWordsOrNumbersIsRefusedAndTheGameGoesOn()
    {
        Start("Menu");
        // Some of these lack words. In wait 1s and swipe Start 0 up, a number field does not
        // parse.
        foreach (string command in new[] { "click", "show", "wait", "send Menu", "swipe Start 0", "wait 1s", "swipe Start 0 up" })
        {
            Assert.StartsWith("commands: ", Run(command));
        }
        // The language handler takes a number, so English fails inside SendMessage and an Error
        // line is printed instead of a usage line.
        Assert.StartsWith("Error: SendMessage OnLanuageSelectBtn: ", Run("send Menu OnLanuageSelectBtn English"));
        // host.Run still returns true after these refusals, and the option box opens.
        Assert.True(host.Run("send Menu OnOptionBtn"));
        Assert.True(Find("OptionBox").activeSelf);
    }

    [Fact]
    public void TheCarouselTurnsAndOpensOnlyItsFrontEntry()
    {
        Start("Menu", "swipe Start 0 100", "wait 2");
        // A 100 swipe followed by 2 seconds of wait leaves the carousel at 321 degrees, checked to
        // one decimal place.
        Assert.Equal(321, Find("Carousel").transform.localEulerAngles.y, 1);

        Assert.Equal("", Run("swipe Start 0 0"));
        // After the turn, a zero swipe on Start does nothing, while Tutorial opens the Opening
        // scene.
        Assert.Equal("scene Opening\n", Run("swipe Tutorial 0 0"));
    }

    [Fact]
    public void TheMenuOffersEndingOnceBeatenAndARetryOnceAfterALoss()
    {
        Start("Menu");
        Assert.False(Find("EndingBtn").activeSelf);
        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.BeatTheGame, 1);
        // Menu is started again so that it reads the newly saved BeatTheGame.
        Start("Menu");
        Assert.True(Find("EndingBtn").activeSelf);

        UserDataHelper.Instatce.setLevel(2);
        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.LostCount, 1);
        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.WatchAdCount, 0);
        // At level 2, with one loss and no watched ad, Start leads straight to MainGame.
        Assert.StartsWith("scene MainGame\n", Run("swipe Start 0 0"));
        // The same swipe in a new Menu now leads to Chapter, so the retry is offered only once.
        // The Substring skips the scene Menu line that Start prints.
        Assert.StartsWith("scene Chapter\n", Start("Menu", "swipe Start 0 0").Substring("scene Menu\n".Length));
    }

    [Fact]
    public void TheChosenLanguageIsUsedByTheBook()
    {
        // Language 3 is chosen and the option box closed before the book opens. The file text is
        // read after 0.1 s.
        Start("Menu", "send Menu OnOptionBtn", "send Menu OnLanuageBtn", "send Menu OnLanuageSelectBtn 3", "send Menu OnCloseOptionBtn");
        Assert.False(Find("OptionBox").activeSelf);
        Run("send Menu OnLoadLevelBtn Files", "wait 0.1");
        Assert.StartsWith("Name: Beauty Girl", Find<Text>("FileText").text);

        // Language 1 works even without closing the option box first.
        Start("Menu", "send Menu OnOptionBtn", "send Menu OnLanuageBtn", "send Menu OnLanuageSelectBtn 1", "send Menu OnLoadLevelBtn Files", "wait 0.1");
        Assert.StartsWith("姓名：美女", Find<Text>("FileText").text);
    }

    [Fact]
    public void TheQuitBoxAndTheLinks()
    {
        // The rating button prints an OpenURL line for the market page.
        Assert.Contains("OpenURL market://details?id=example.game.app", Start("Menu", "send Menu OnRatingBtn"));
        Run("send Menu OnCloseApp");
        Assert.Equal("Quit Game ?", Find<Text>("Menu/MessageBox/Text").text);
        Assert.True(Find("Menu/MessageBox/QuitMode").activeInHierarchy);
        // QuitGameBtn makes host.Run return false, unlike the true returned by ordinary commands.
        Assert.False(host.Run("send Menu/MessageBox QuitGameBtn"));
    }

    [Fact]
    public void TheRemoveAdsPurchaseIsUnpaid()
    {
        string output = Start("Menu", "send Menu OnIAPBtn", "send Menu OnIAPReStore");
        // Both buying and restoring go through a market that takes no payment, so AdsBtn stays
        // shown and ads are not marked removed.
        Assert.Contains("the market did not take payment for lamia_ads", output);
        Assert.True(Find("Menu/AdsBtn").activeSelf);
        Assert.False(StoreHelper.Instance.HasLamiaItem());
        Assert.False(StartLoad.Instance.getBool_isAdsRemoved());
    }

    [Fact]
    public void TheEndingOffersTheVideoUntilRemoveAdsIsOwned()
    {
        // A balance written straight into PlayerPrefs does not count as owning the item: the box
        // stays and no video shows.
        PlayerPrefs.SetInt("SoomlaBalance.lamia_ads", 1);
        Start("Win", "send Ending/MessageBox BuyIAPBtn");
        Assert.True(Find("Ending/MessageBox").activeSelf);
        Assert.False(Find("Ending/Video").activeSelf);

        // Once GiveItem grants the item, the Video shows and Back2Menu leads to Menu. The finally
        // removes the item again.
        StoreInventory.GiveItem(QuateViaStore.LAMIA_ADS_PRODUCT_ID, 1);
        try
        {
            Start("Win");
            Assert.True(Find("Ending/Video").activeSelf);
            Assert.Equal("scene Menu\n", Run("send Ending/MessageBox Back2Menu"));
        }
        finally
        {
            StoreInventory.GiveItem(QuateViaStore.LAMIA_ADS_PRODUCT_ID, -1);
        }
    }

    [Fact]
    public void TheChapterCardShowsTheSavedChapterThenTheGame()
    {
        // JumpToLevel sent to ForTest saves level 3, and the Chapter scene then shows the sprite
        // named number 2.
        Start("Menu", "send ForTest JumpToLevel 3");
        Start("Chapter");
        Assert.True(Find("Chapter/S").activeSelf);
        Assert.Equal("number 2", Find<Image>("Chapter/S").sprite.name);
        // Nothing is printed at 1.9 s, and 0.2 s later MainGame loads, so the card lasts about 2
        // seconds.
        Assert.Equal("", Run("wait 1.9"));
        Assert.StartsWith("scene MainGame\n", Run("wait 0.2"));
    }

    [Fact]
    public void GameOverRetriesOnceThenStartsAgain()
    {
        UserDataHelper.Instatce.setLevel(3);
        // From level 3, retrying loads MainGame, counts one watched ad and keeps winCount at 3.
        Assert.StartsWith("scene MainGame\n", Start("GameOver", "send GameOver OnRetunrClick").Substring("scene GameOver\n".Length));
        Assert.Equal(1, Saved(UserDataHelper.WatchAdCount));
        Assert.Equal(3, UserDataHelper.Instatce.winCount);

        // Going back to the menu clears WatchAdCount and winCount.
        Assert.Contains("scene Menu", Start("GameOver", "send GameOver OnBackClick"));
        Assert.Equal(0, Saved(UserDataHelper.WatchAdCount));
        Assert.Equal(0, UserDataHelper.Instatce.winCount);

        Start("GameOver", "send GameOver OnBackClick");
        // After these backs, the saved LostCount reads 1.
        Assert.Equal(1, Saved(UserDataHelper.LostCount));

        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.LanuageSelect, 3);
        Start("GameOver", "send GameOver CallQuestionnaireBox");
        Assert.StartsWith("Thanks for playing!", Find<Text>("GameOver/MessageBox/Text").text);
        // The questionnaire button prints only an OpenURL line.
        Assert.Equal("OpenURL https://forms.example/questionnaire\n", Run("send GameOver/MessageBox QuestionnaireUrl"));
    }

    [Fact]
    public void ABookPageTurnShowsTheNextCharacter()
    {
        UserDataHelper.Instatce.SetIntUserDataByKey(UserDataHelper.LanuageSelect, 3);
        // A leftward 100 swipe turns the page, and after 1 s the head sprite is BeautyGirl.
        Start("Files", "swipe Book -100 0", "wait 1");
        Assert.Equal("BeautyGirl", Find<Image>("Book/Head").sprite.name);

        // At 0.4 s into the next turn, the text still shows the old character. By 0.6 s the head
        // and text both show Fatman and the pen FSM has received Begin.
        Run("swipe Book -100 0", "wait 0.4");
        Assert.StartsWith("Name: Beauty Girl", Find<Text>("FileText").text);
        Run("wait 0.2");
        Assert.Equal("Fatman", Find<Image>("Book/Head").sprite.name);
        Assert.StartsWith("Name: Fatman", Find<Text>("FileText").text);
        Assert.Equal("Begin", Find<PlayMakerFSM>("BookAni/PenFsm").lastEvent);
    }

    [Fact]
    public void CreditsGoBackToTheMenu()
    {
        // Going back prints the Credits line and then the Menu line, in that order.
        Assert.Equal("scene Credits\nscene Menu\n", Start("Credits", "send Credits OnBackClick"));
    }
}
