/*
 * Exercises rewards and windows reached from Main. These are login coins and offline gold, driven
 * by shifting UnbiasedTime.Instance.Offset, plus achievement tiers, reservation codes, records and
 * sharing, outside links, help texts, quitting, nested message windows and the debug window.
 * ComeBackAfter simulates leaving and returning and reports the gold gained, and SubMenu opens the
 * sub menu panel and presses one of its buttons. Console output, such as opened links, is captured
 * with Printed and matched as text.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>Login coins and offline gold, the sub menu's windows and the debug window.</summary>
public class SubMenuTest : Play
{
    const string Message = "Canvas/Window/MessageWindow/Background/";
    /// <summary>
    /// Archive ends at the cloned row name, so callers append an index such as [3].
    /// </summary>
    const string Archive = "Canvas/Window/ArchiveWindow/Background/Scroll View/Viewport/Content/ArItem(Clone)";
    const string Code = "Canvas/Window/CodeInputWindow/Background/";


    static void SubMenu(string button)
    {
        Click("Canvas/Menu/ButtonList/SubMenuButton");
        // The 0.3 s run gives the panel time to open before its button is pressed.
        Game.Run(0.3f);
        Click("Canvas/Menu/SubMenuPanel/" + button);
    }

    /// <summary>Quits as the user does, and starts again after the given time away.</summary>
    long ComeBackAfter(TimeSpan away)
    {
        // The app quits before Restart so it goes through its leaving path. The offset is set
        // before StartTo so that Main's start-up sees the clock already moved.
        Game.Quit();
        Restart();
        UnbiasedTime.Instance.Offset = away;
        long gold = Cdm.Ins.Gold;
        StartTo("Main");
        Game.Run(0.1f);
        // The result counts only gold added during start-up and the first 0.1 s.
        return Cdm.Ins.Gold - gold;
    }

    [Fact]
    public void LoginCoinsWithAPopUpAndOfflineGoldWithAMessage()
    {
        StartMain();
        // Running 3 s leaves time for the login popup to show.
        Game.Run(3f);
        int coins = LoginManager.Ins.LoginCoin;
        Assert.InRange(coins, 1, 3);
        // Screen lines print newlines as \n, so the expected text is escaped the same way.
        Assert.Contains(Game.Screen(), l => l.EndsWith("TalkSet/Msg/Text: " + string.Format(Loc.Ins.Get(LocKey.MW_M_GET_LOGIN_COIN), coins).Replace("\n", "\\n")));

        long gold = ComeBackAfter(TimeSpan.FromHours(2));
        // Offline gold runs near 300 per hour. Two hours gives about 600, accepted within ±10% as
        // 540 to 660.
        Assert.InRange(gold, 9 * 60, 11 * 60);
        Assert.Equal(string.Format(Loc.Ins.Get(LocKey.MW_M_GET_LEAVE), NumCvt.Long2String(gold)), Game.Text(Message + "Message"));
    }

    [Fact]
    public void OfflineGoldAlsoComesWhenTheUserReturnsToTheApp()
    {
        StartMain();
        long gold = Cdm.Ins.Gold;
        // Pausing, then resuming with the clock moved 1 h, pays about 300 before any frame runs.
        // The message appears after 0.1 s.
        Game.Pause(true);
        UnbiasedTime.Instance.Offset = TimeSpan.FromHours(1);
        Game.Pause(false);
        gold = Cdm.Ins.Gold - gold;
        Assert.InRange(gold, 9 * 30, 11 * 30);
        Game.Run(0.1f);
        Assert.Equal(string.Format(Loc.Ins.Get(LocKey.MW_M_GET_LEAVE), NumCvt.Long2String(gold)), Game.Text(Message + "Message"));
    }

    [Fact]
    public void LoginCoinsComeOnceADayAndOfflineGoldStopsAtSixHours()
    {
        StartMain();
        int coins = LoginManager.Ins.LoginCoin;
        // Coming back with no time away yields no gold, no new coins and no message.
        Assert.Equal(0L, ComeBackAfter(TimeSpan.Zero));
        Assert.Equal(coins, (int)LoginManager.Ins.LoginCoin);
        Shown("Canvas/Window/MessageWindow", false);

        // Eight hours away pays the six-hour amount, 6 × 300 = 1800, accepted within 1620 to 1980.
        Assert.InRange(ComeBackAfter(TimeSpan.FromHours(8)), 9 * 180, 11 * 180);

        coins = LoginManager.Ins.LoginCoin;
        // An offset of 32 h reaches a new day and grants 1 to 3 more coins.
        ComeBackAfter(TimeSpan.FromHours(32));
        Assert.InRange(LoginManager.Ins.LoginCoin - coins, 1, 3);
    }

    [Fact]
    public void AchievementClaimFromTheTopButtonPaysDiamondsAndClearsTheNewIcon()
    {
        // The treasure count is set before Main starts, so the top button's NewIcon shows after
        // about a second.
        Cdm.Ins.AllGetTreasure = 10;
        StartMain();
        Game.Run(1.1f);
        Shown("Canvas/Top/ArchiveButton/NewIcon");
        Click("Canvas/Top/ArchiveButton");
        Assert.Equal("10/10", Game.Text(Archive + "[3]/Value"));
        long diamonds = Cdm.Ins.Diamond;
        // The first tier pays 10 diamonds, fills one star and moves the target from 10 to 80. With
        // nothing left to claim, the icon hides.
        Click(Archive + "[3]/GetButton");
        Assert.Equal(diamonds + 10, (long)Cdm.Ins.Diamond);
        Assert.Equal("★☆☆☆☆☆☆☆☆☆", Game.Text(Archive + "[3]/Count"));
        Assert.Equal("10/80", Game.Text(Archive + "[3]/Value"));
        Game.Run(1.1f);
        Shown("Canvas/Top/ArchiveButton/NewIcon", false);
    }

    [Fact]
    public void AchievementTiersRiseByTenDiamondsStopAtTheTenthAndAreKept()
    {
        Cdm.Ins.ReincarnationCnt = 1000;
        Cdm.Ins.AllGetTreasure = 100;
        StartMain();
        SubMenu("ArchiveButton");
        long diamonds = Cdm.Ins.Diamond;
        // Rewards rise by ten per tier, so all ten tiers pay 10 + 20 + … + 100 = 550. After that
        // the button refuses, and both labels show ---.
        for (int i = 0; i < 10; i++) { Click(Archive + "[1]/GetButton"); }
        Assert.Equal(diamonds + 550, (long)Cdm.Ins.Diamond);
        Assert.NotNull(Game.Click(Archive + "[1]/GetButton"));
        Assert.Equal("---", Game.Text(Archive + "[1]/Value"));
        Assert.Equal("---", Game.Text(Archive + "[1]/GetButton/Count"));

        // Item [3] pays 10 then 20, for a total of 580. Its next target, 160, is out of reach at
        // 100, so a third claim is refused.
        Click(Archive + "[3]/GetButton");
        Click(Archive + "[3]/GetButton");
        Assert.Equal(diamonds + 580, (long)Cdm.Ins.Diamond);
        Assert.NotNull(Game.Click(Archive + "[3]/GetButton"));
        Assert.Equal("100/160", Game.Text(Archive + "[3]/Value"));

        // The stars read back after the restart: ten for [1] and two for [3].
        StartMain();
        Click("Canvas/Top/ArchiveButton");
        Assert.Equal("★★★★★★★★★★", Game.Text(Archive + "[1]/Count"));
        Assert.Equal("★★☆☆☆☆☆☆☆☆", Game.Text(Archive + "[3]/Count"));
    }

    [Fact]
    public void ReservationCodeGivesThreeHundredDiamonds()
    {
        StartMain();
        SubMenu("CodeButton");
        long diamonds = Cdm.Ins.Diamond;
        // A null result from Type means the text went into the field.
        Assert.Null(Game.Type(Code + "InputField", "aYkfo4a63b"));
        Click(Code + "OkButton");
        Assert.Equal(diamonds + 300, (long)Cdm.Ins.Diamond);
        Assert.Equal("よやくとくてんの\n「ダイヤ300こ」を\nかくとくしました！", Game.Text(Code + "Message"));
    }

    [Fact]
    public void WrongCodeIsToldAndAUsedCodeIsToldEvenAfterARestart()
    {
        StartMain();
        SubMenu("CodeButton");
        // A code missing its last character gets the wrong-code message, and the full code is then
        // redeemed.
        Game.Type(Code + "InputField", "aYkfo4a63");
        Click(Code + "OkButton");
        Assert.Equal("まちがった「コード」が\nにゅうりょくされました。", Game.Text(Code + "Message"));
        Game.Type(Code + "InputField", "aYkfo4a63b");
        Click(Code + "OkButton");

        // After starting again, the same code is reported as already used and pays nothing.
        StartMain();
        SubMenu("CodeButton");
        long diamonds = Cdm.Ins.Diamond;
        Game.Type(Code + "InputField", "aYkfo4a63b");
        Click(Code + "OkButton");
        Assert.Equal("すでにしゅとくずみの\n「コード」です", Game.Text(Code + "Message"));
        Assert.Equal(diamonds, (long)Cdm.Ins.Diamond);
    }

    [Fact]
    public void RecordsShowLifetimeFiguresAndAShareClosedAtOnceEarnsNothing()
    {
        const string Records = "Canvas/Window/RecodeWindow/Background/";
        Cdm.Ins.StageNo = 25;
        Cdm.Ins.AllGetTreasure = 7;
        StartMain();
        SubMenu("RecodeButton");
        Assert.Equal("25", Game.Text(Records + "Scroll View/Viewport/Content/MaxStage"));
        Assert.Equal("7", Game.Text(Records + "Scroll View/Viewport/Content/AllGetTreasure"));
        long diamonds = Cdm.Ins.Diamond;
        var input = Console.In;
        // A single empty line is fed as input so the share is closed at once. The finally restores
        // the reader for other facts.
        Console.SetIn(new StringReader("\n"));
        try {
            Assert.Contains(Loc.Ins.Get(LocKey.RCW_M_TWEET), Printed(() => { Click(Records + "TweetButton"); Game.Run(1f); }));
        } finally { Console.SetIn(input); }
        // A share closed at once earns no diamonds and leaves TweetTime hidden.
        Assert.Equal(diamonds, (long)Cdm.Ins.Diamond);
        Shown(Records + "TweetTime", false);
    }

    [Fact]
    public void OtherGamesMailHelpGlossaryAndQuit()
    {
        StartMain();
        SubMenu("OtherGameButton");
        Assert.Contains("open: http://games.example/Common/Redirect.php?SITE=AndTsuredure",
            Printed(() => Click("Canvas/Window/OtherGameWindow/Background/TsuredureButton")));
        Click("Canvas/Window/OtherGameWindow/Background/CloseButton");

        // The mail link carries the inquiry key and the app version in URL-escaped form.
        string mail = Printed(() => Click("Canvas/Menu/SubMenuPanel/MailButton"));
        Assert.Contains("open: mailto:support@games.example?subject=", mail);
        Assert.Contains(WWW.EscapeURL("問い合わせ番号:" + AdsManager.Ins.AppCInquiryKey + "\n"), mail);
        Assert.Contains(WWW.EscapeURL("アプリバージョン:" + Application.version), mail);

        Click("Canvas/Menu/SubMenuPanel/HelpButton");
        // [8] and [0] pick the help and glossary rows by position.
        Click("Canvas/Window/HelpWindow/Background/ButtonList/Viewport/Content/HeItem(Clone)[8]/Button0");
        Assert.Contains("1にち1-3まい", Game.Text("Canvas/Window/HelpWindow/Background/Msg/Viewport/Content/Text"));
        Click("Canvas/Menu/SubMenuPanel/TermButton");
        Click("Canvas/Window/TermWindow/Background/ButtonList/Viewport/Content/TeItem(Clone)[0]/Button0");
        Assert.StartsWith("STR(STRENGTH)", Game.Text("Canvas/Window/TermWindow/Background/Msg/Text"));

        Click("Canvas/Menu/SubMenuPanel/QuitButton");
        Assert.Equal(Loc.Ins.Get(LocKey.MW_M_APP_EXIT), Game.Text(Message + "Message"));
        Click(Message + "YesNo/NoButton");
        Shown("Canvas/Window/MessageWindow", false);
        // Releasing Escape opens the same quit prompt as the sub menu's quit button.
        Input.Release(KeyCode.Escape);
        Game.Run(0.1f);
        Assert.Equal(Loc.Ins.Get(LocKey.MW_M_APP_EXIT), Game.Text(Message + "Message"));
        // QuitRequested is reset in finally so that later facts do not start with a quit pending.
        try {
            Click(Message + "YesNo/YesButton");
            Assert.True(Player.QuitRequested);
        } finally { Player.QuitRequested = false; }
    }

    [Fact]
    public void AMessageOpenedFromAMessagesButtonStaysOpen()
    {
        StartMain();
        // The OK window opens from inside the Yes callback. After the Yes press, the window must
        // stay open and show the second message.
        MessageWindow.Ins.ShowYesNoWindow("1", "first", () => MessageWindow.Ins.ShowOkWindow("2", "second"));
        Click(Message + "YesNo/YesButton");
        Shown("Canvas/Window/MessageWindow");
        Assert.Equal("second", Game.Text(Message + "Message"));
    }

    [Fact]
    public void DebugButtonShowsOnlyWhenACallerSetsTheFlagAndItsWindowGivesDiamonds()
    {
        StartMain();
        // Without DebugFlag the button is hidden. The flag is set between Restart and StartTo so
        // that Main's start-up sees it.
        Shown("Canvas/Top/DebugButton", false);
        Restart();
        Cdm.Ins.DebugFlag = true;
        StartTo("Main");
        Game.Run(0.2f);
        long diamonds = Cdm.Ins.Diamond;
        Click("Canvas/Top/DebugButton");
        // DmButton is expected to add 10000 diamonds.
        Click("Canvas/Window/DebugWindow/Background/Scroll View/Viewport/Content/DmButton");
        Assert.Equal(diamonds + 10000, (long)Cdm.Ins.Diamond);
    }
}
