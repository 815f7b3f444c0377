using UnityEngine;
using Xunit;

public class StartTest : Play
{
    [Fact]
    public void LoadingShowsBackgroundThenAsksForPrologueOnFirstRunAndMainAfter()
    {
        bool shownAtLeave = false;
        System.Action leaving = () => shownAtLeave = Game.Find("Canvas/Background/Image").activeSelf && Game.Find("Canvas/Background/CompanyName").activeSelf;
        Player.SceneUnloading += leaving;
        Game.Run(0.4f);
        Shown("Canvas/Background/CompanyName", false);
        StartTo("Prologue");
        Player.SceneUnloading -= leaving;
        Assert.True(shownAtLeave);

        Cdm.Ins.CompletePrologue();
        Restart();
        Assert.Equal("Loading", Player.SceneName);
        StartTo("Main");
    }

    [Fact]
    public void SavesSurviveARestart()
    {
        Cdm.Ins.Gold = 1234;
        Cdm.Ins.StageNo = 7;
        Cdm.Ins.AutoDismantleRun = true;
        Restart();
        Assert.Equal(1234L, (long)Cdm.Ins.Gold);
        Assert.Equal(7, (int)Cdm.Ins.StageNo);
        Assert.Equal(7, (int)Cdm.Ins.MaxStageNo);
        Assert.True(Cdm.Ins.AutoDismantleRun);
        Assert.DoesNotContain("SAVE_GOLD", System.IO.File.ReadAllText(System.IO.Path.Combine(DataPath, "PlayerPrefs.txt")));
    }
}
