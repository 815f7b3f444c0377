using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using UnityEngine;
using Xunit;

/// <summary>The game's server stand-in (through WWW.Proxy), the rewarded-movie join and the share sheet.</summary>
public class ServerTest : Play
{
    const string Message = "Canvas/Window/MessageWindow/Background/";
    const string Ranking = "Canvas/Window/RankingWindow/Background/";
    const string Rows = Ranking + "Scroll View/Viewport/Content/RankItem(Clone)";

    /// <summary>The game server stand-in on a free port, with the game's requests pointed at it.</summary>
    sealed class Server : IDisposable
    {
        /// <summary>
        /// Owned by this object, and killed and disposed in Dispose.
        /// </summary>
        readonly Process process;

        public Server(string version)
        {
            // Standard output is redirected to read the address, and standard error so it can be
            // drained.
            var info = new ProcessStartInfo("dotnet") { RedirectStandardOutput = true, RedirectStandardError = true };
            // Port 0 lets the server pick a free port; the version argument is what the game later
            // reads back as the latest version.
            foreach (var a in new[] { Path.Combine(AppContext.BaseDirectory, "GameServer.dll"), "--port", "0", "--version", version }) { info.ArgumentList.Add(a); }
            process = Process.Start(info);
            // Reading standard error in the background keeps its pipe from filling and blocking
            // the process.
            process.BeginErrorReadLine();
            // The first output line is taken as "listening on host:port", and the prefix is cut to
            // build the proxy address; this blocks until that line is written.
            WWW.Proxy = new Uri("http://" + process.StandardOutput.ReadLine().Replace("listening on ", ""));
        }

        /// <summary>Stops the server; the game's requests still go to its address and fail.</summary>
        public void Stop()
        {
            // A process that has already exited is left alone.
            if (!process.HasExited) { process.Kill(); process.WaitForExit(); }
        }

        public void Dispose()
        {
            Stop();
            process.Dispose();
            // Clears the proxy so later requests no longer go to this address.
            WWW.Proxy = null;
        }
    }

    /// <summary>Runs the game while real time passes, until the condition holds (replies come in real time).</summary>
    static void Await(Func<bool> condition)
    {
        var clock = Stopwatch.StartNew();
        // Allows up to 10 seconds of wall clock, in game steps of 0.1 s with 10 ms sleeps between
        // them; the final assert fails if the condition never held.
        while (!condition() && clock.Elapsed.TotalSeconds < 10) { Game.Run(0.1f); Thread.Sleep(10); }
        Assert.True(condition());
    }


    /// <summary>Starts Main and waits until the version check at start has been answered.</summary>
    void StartMainAnswered(string version)
    {
        // A value no server answers with, so the wait below only passes on a reply from this
        // start.
        TemporaryData.LatestGameVersion = "---";
        StartMain();
        Await(() => TemporaryData.LatestGameVersion == version);
        // An extra half second lets any prompt appear.
        Game.Run(0.5f);
    }

    [Fact]
    public void VersionCheckAtStartPromptsOnlyForANewerVersionAndOpensTheStore()
    {
        using (new Server(Application.version)) {
            // A server reporting the running version brings no prompt.
            StartMainAnswered(Application.version);
            Shown("Canvas/Window/MessageWindow", false);
        }
        using (new Server("9.9.9")) {
            // A higher version brings the new-version prompt; Yes prints the store address being
            // opened and closes the window.
            StartMainAnswered("9.9.9");
            Shown("Canvas/Window/MessageWindow");
            Assert.Equal(Loc.Ins.Get(LocKey.MW_M_NEW_VERSION), Game.Text(Message + "Message"));
            Assert.Contains("open: http://games.example/Common/Redirect.php?SITE=And", Printed(() => Click(Message + "YesNo/YesButton")));
            Shown("Canvas/Window/MessageWindow", false);
        }
    }

    [Fact]
    public void ReviewPromptAfterThreeHoursGivesTwoHundredDiamondsOnce()
    {
        using (new Server(Application.version)) {
            // PlayTime is in seconds: 3 × 60 × 60 − 60 = 10740, one minute short of three hours,
            // so no prompt.
            Cdm.Ins.PlayTime = 3 * 60 * 60 - 60;
            StartMainAnswered(Application.version);
            Shown("Canvas/Window/MessageWindow", false);

            // 10801 seconds passes three hours and brings the review prompt with its 200 diamonds.
            Cdm.Ins.PlayTime = 3 * 60 * 60 + 1;
            StartMainAnswered(Application.version);
            Assert.Equal(string.Format(Loc.Ins.Get(LocKey.MW_M_REVIEW), 200), Game.Text(Message + "Message"));
            long diamonds = Cdm.Ins.Diamond;
            Assert.Contains("open: http://games.example/Common/Redirect.php?SITE=And", Printed(() => Click(Message + "YesNo/YesButton")));
            Assert.Equal(diamonds + 200, (long)Cdm.Ins.Diamond);

            // A third start brings no prompt, so the reward is given once.
            StartMainAnswered(Application.version);
            Shown("Canvas/Window/MessageWindow", false);
        }
    }

    [Fact]
    public void RankingSendsEachPlayersFiguresListsThemInOrderSharesTheRankAndToldWhenOffline()
    {
        using (var server = new Server(Application.version)) {
            // the first player: far on, low level
            // (named before the start, so the figures sent at start carry the name too)
            Cdm.Ins.StageNo = 300;
            CharaManager.Ins.SetName("さきのひと");
            StartMain();
            Click("Canvas/Top/RankingButton");
            Await(() => Game.Text(Ranking + "Message/Text") != "");
            // Alone on the server, the first player is rank 1.
            Assert.Equal(string.Format(Loc.Ins.Get(LocKey.RW_M_RANK), "さきのひと", 1), Game.Text(Ranking + "Message/Text"));

            // a second player on another install: higher level, less far
            File.Delete(Path.Combine(DataPath, "PlayerPrefs.txt"));
            // Deleting PlayerPrefs.txt before Restart starts the second player from an empty save,
            // while the server keeps the first player's figures.
            Restart();
            Cdm.Ins.StageNo = 50;
            Cdm.Ins.Gold = 100000;
            // LvUp(10) on the fresh character reads back as level 11 in the list below.
            CharaManager.Ins.LvUp(10);
            CharaManager.Ins.SetName("ゆうしゃ");
            StartMain();
            Click("Canvas/Menu/ButtonList/SubMenuButton");
            // Gives the sub menu time to open before its button is clicked.
            Game.Run(0.3f);
            Click("Canvas/Menu/SubMenuPanel/RankingButton");
            Await(() => Game.Text(Ranking + "Message/Text") != "");
            // The level ranking puts the second player first.
            Assert.Equal(string.Format(Loc.Ins.Get(LocKey.RW_M_RANK), "ゆうしゃ", 1), Game.Text(Ranking + "Message/Text"));
            Assert.Equal("ゆうしゃ", Game.Text(Rows + "[0]/Status1/Name"));
            Assert.Equal("11", Game.Text(Rows + "[0]/Status1/AllLv"));
            Assert.Equal("さきのひと", Game.Text(Rows + "[1]/Status1/Name"));
            // Only the two players sent figures.
            Assert.Null(Game.Find(Rows + "[2]"));

            Click(Ranking + "MaxStageButton");
            // Waits for the rank in the message to change to 2, since the earlier message holds a
            // 1.
            Await(() => Game.Text(Ranking + "Message/Text").Contains("2"));
            Game.Run(0.1f);
            Assert.Equal(string.Format(Loc.Ins.Get(LocKey.RW_M_RANK), "ゆうしゃ", 2), Game.Text(Ranking + "Message/Text"));
            Assert.Equal("さきのひと", Game.Text(Rows + "[0]/Status1/Name"));
            // Stage 300 beats stage 50, so the first player leads this list.
            Assert.Equal("300", Game.Text(Rows + "[0]/Status2/MaxStage"));
            Assert.Equal("ゆうしゃ", Game.Text(Rows + "[1]/Status1/Name"));

            var input = Console.In;
            // The share sheet reads a line from Console.In, and the single newline lets it return
            // at once.
            Console.SetIn(new StringReader("\n"));
            try {
                Assert.Contains(string.Format(Loc.Ins.Get(LocKey.RW_M_TWEET2), 2), Printed(() => Click(Ranking + "TweetButton")));
            } finally { Console.SetIn(input); }

            // With the server gone, the next list request fails.
            server.Stop();
            Click(Ranking + "LvRankButton");
            Await(() => Game.Text(Ranking + "Message/Text") == Loc.Ins.Get(LocKey.RW_EM_FAILD));
            Shown(Ranking + "LoadingImage", false);
            // The failure message replaces the text, the loading image goes away and the rows from
            // the max-stage list stay.
            Assert.Equal("さきのひと", Game.Text(Rows + "[0]/Status1/Name"));
        }
    }

    [Fact]
    public void AdBonusPaysDiamondsAfterTheMovieAndStartsItsCooldown()
    {
        const string Free = "Canvas/Menu/ShopPanel/ItemList/Viewport/Content/FreeContent/ShItem2(Clone)[0]/";
        StartMain();
        Click("Canvas/Menu/ButtonList/ShopButton");
        Click("Canvas/Menu/ShopPanel/ButtonList/Viewport/Content/FreeButton");
        long diamonds = Cdm.Ins.Diamond;
        Click(Free + "Button");
        // The movie pays between 3 and 15 diamonds and counts one showing.
        Assert.InRange(Cdm.Ins.Diamond - diamonds, 3, 15);
        Assert.Equal(1L, (long)Cdm.Ins.AllShowMovie);
        Game.Run(1.1f);
        // About a second into the cooldown the timer reads 0:11:, under twelve minutes.
        Assert.StartsWith("0:11:", Game.Text(Free + "Using/Text"));

        Click("Canvas/Menu/ShopPanel/ButtonList/Viewport/Content/ItemButton");
        Click("Canvas/Menu/ShopPanel/ButtonList/Viewport/Content/FreeButton");
        // After leaving the free tab and coming back, the button still refuses while cooling down.
        Assert.NotNull(Game.Click(Free + "Button"));
        // Moves the game's clock 13 minutes on without waiting, past the cooldown.
        UnbiasedTime.Instance.Offset = TimeSpan.FromMinutes(13);
        Game.Run(1.1f);
        Shown(Free + "Using", false);
    }

    [Fact]
    public void AdRebirthAddsATenthOfTheStageBonusOnce()
    {
        const string Ok = "Canvas/Window/ReincarnationWindow/Background/Ok/";
        // StageNo 101 is set before the start, and the test asserts that the tenth below comes out
        // above 0.
        Cdm.Ins.StageNo = 101;
        StartMain();
        Click("Canvas/Menu/CharaPanel/Status/Viewport/Content/ButtonList/ReincarnationButton");
        Assert.Equal("0", Game.Text(Ok + "Movie/MovieBs"));
        Click(Ok + "MovieButton");
        // A tenth of the stage bonus, with halves rounded away from zero: a bonus of 125 gives
        // 12.5 → 13, and one of 124 gives 12.
        long stage = ReincarnationManager.Ins.BonusStage, movie = (long)Math.Round(stage * 0.1, MidpointRounding.AwayFromZero);
        Assert.True(movie > 0);
        Assert.Equal(NumCvt.Long2String(movie), Game.Text(Ok + "Movie/MovieBs"));
        // The movie bonus is given once.
        Assert.NotNull(Game.Click(Ok + "MovieButton"));

        long stones = Cdm.Ins.BraveStone, wing = ReincarnationManager.Ins.BonusWing;
        Click(Ok + "NomalButton");
        // A normal rebirth pays the stage, movie and wing bonuses together.
        Assert.Equal(stones + stage + movie + wing, (long)Cdm.Ins.BraveStone);
        Assert.Equal(1, (int)Cdm.Ins.ReincarnationCnt);
        // The movie bonus is cleared after the rebirth.
        Assert.Equal(0L, ReincarnationManager.Ins.BonusMovie);
    }

    /// <summary>The share sheet's user: stays in the sheet for a while, then closes it.</summary>
    sealed class SlowUser : TextReader
    {
        /// <summary>
        /// Blocks 3.2 s of real time per read, then returns an empty line.
        /// </summary>
        public override string ReadLine() { Thread.Sleep(3200); return ""; }
    }

    [Fact]
    public void RecordsShareRewardIsGivenOnceThenRefusedWithinTwelveHours()
    {
        const string Records = "Canvas/Window/RecodeWindow/Background/";
        StartMain();
        Click("Canvas/Menu/ButtonList/SubMenuButton");
        Game.Run(0.3f);
        Click("Canvas/Menu/SubMenuPanel/RecodeButton");
        Shown(Records + "TweetTime", false);
        long diamonds = Cdm.Ins.Diamond;
        var input = Console.In;
        Console.SetIn(new SlowUser());
        try {
            // The share runs while the game steps 0.5 s more, and the printed output must show the
            // sheet.
            Assert.Contains("share: ", Printed(() => { Click(Records + "TweetButton"); Game.Run(0.5f); }));
            Assert.Equal(diamonds + 30, (long)Cdm.Ins.Diamond);
            Assert.Equal(string.Format(Loc.Ins.Get(LocKey.MW_M_GET_WS), 30), Game.Text(Message + "Message"));
            Click(Message + "Ok/OkButton");
            Game.Run(0.5f);
            Shown(Records + "TweetTime");
            // Just after sharing, the next reward is almost 12 hours away.
            Assert.StartsWith("11:59:", Game.Text(Records + "TweetTime/Time"));

            // Eleven hours on, the share is refused: no diamonds are added, and the timer shows an
            // hour left.
            UnbiasedTime.Instance.Offset = TimeSpan.FromHours(11);
            Click(Records + "TweetButton");
            Game.Run(0.5f);
            Assert.Equal(diamonds + 30, (long)Cdm.Ins.Diamond);
            Assert.StartsWith("0:59:", Game.Text(Records + "TweetTime/Time"));
        } finally { Console.SetIn(input); }
    }
}
