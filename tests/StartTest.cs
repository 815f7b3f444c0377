/*
 * Covers the app's start: the Loading scene, the Prologue with its name input, saves across
 * Restart, and the guide windows of Main. Facts move between scenes with StartTo and Restart,
 * press UI through Game, and read save fields on Cdm.Ins. StepPrologue advances the prologue by
 * pressing its button until the name window opens or the scene changes.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class StartTest : Play
{
    [Fact]
    public void LoadingShowsBackgroundThenAsksForPrologueOnFirstRunAndMainAfter()
    {
        bool shownAtLeave = false;
        // The handler samples both background objects at the moment Loading unloads. At 0.4 s the
        // company name is still expected to be hidden.
        System.Action leaving = () => shownAtLeave = Game.Find("Canvas/Background/Image").activeSelf && Game.Find("Canvas/Background/CompanyName").activeSelf;
        Player.SceneUnloading += leaving;
        Game.Run(0.4f);
        Shown("Canvas/Background/CompanyName", false);
        StartTo("Prologue");
        // The handler is removed so that later scene unloads cannot overwrite the sampled result.
        Player.SceneUnloading -= leaving;
        Assert.True(shownAtLeave);

        // Once the prologue is marked complete, a restart still passes through Loading but ends in
        // Main.
        Cdm.Ins.CompletePrologue();
        Restart();
        Assert.Equal("Loading", Player.SceneName);
        StartTo("Main");
    }

    /// <summary>Presses the prologue's button as soon as it can be pressed, until the name window opens or Main loads.</summary>
    static void StepPrologue()
    {
        while (Player.SceneName == "Prologue" && !Game.Find("Canvas/NameInputWindow").activeSelf) {
            // Waits up to 5 for an accepted press (null) or a scene change, and fails the fact if
            // neither happens.
            Assert.True(Game.RunUntil(() => Game.Click("Canvas/Button") == null || Player.SceneName != "Prologue", 5));
            Game.Run(0.1f);
        }
    }

    [Fact]
    public void PrologueRefusesAnEmptyNameKeepsATypedOneAndEndsInMain()
    {
        StartTo("Prologue");
        Game.Run(Game.FrameTime);
        Assert.Equal("プロローグ", Game.Text("Canvas/Curtain/Text"));
        Click("Canvas/Button"); // a tap in the scene's first frame
        Game.Run(1f);
        // A second later, the curtain text has moved past the title.
        Assert.Equal("せかいは", Game.Text("Canvas/Curtain/Text"));
        StepPrologue();
        Assert.NotEqual("", Game.Text("Canvas/TalkSet/Msg/Text"));
        Shown("Canvas/NameInputWindow");
        // While the name window is open, the prologue's own button refuses presses.
        Assert.NotNull(Game.Click("Canvas/Button"));

        Click("Canvas/NameInputWindow/OkButton");
        // An empty name gets the error message, and the window stays open.
        Assert.Equal("なまえがにゅうりょくされていません。", Game.Text("Canvas/NameInputWindow/Talk/Text"));
        Shown("Canvas/NameInputWindow");

        // A name containing a comma and '#' is accepted and must read back unchanged after
        // Restart. CompPrologue stays false until Main is reached.
        Assert.Null(Game.Type("Canvas/NameInputWindow/NameInputField", "もん,ばん#1"));
        Click("Canvas/NameInputWindow/OkButton");
        Shown("Canvas/NameInputWindow", false);
        Assert.False(Cdm.Ins.CompPrologue);
        StepPrologue();
        StartTo("Main");
        Assert.True(Cdm.Ins.CompPrologue);

        Restart();
        StartTo("Main");
        Game.Run(0.2f);
        Assert.Equal("もん,ばん#1", CharaManager.Ins.Chara.Name);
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
        // Setting StageNo to 7 is expected to raise MaxStageNo to 7 as well.
        Assert.Equal(7, (int)Cdm.Ins.MaxStageNo);
        Assert.True(Cdm.Ins.AutoDismantleRun);
        // The gold save key must not appear in the plain PlayerPrefs text file.
        Assert.DoesNotContain("SAVE_GOLD", File.ReadAllText(Path.Combine(DataPath, "PlayerPrefs.txt")));
    }

    [Fact]
    public void EachGuideWindowShowsOnceAndIsRemembered()
    {
        StartMain();
        Shown("Canvas/Window/GuideWindow");
        Click("Canvas/Window/GuideWindow/Background/OkButton");
        Shown("Canvas/Window/GuideWindow", false);

        // Gacha and status each open their own guide once, and a second gacha visit shows none.
        Click("Canvas/Menu/ButtonList/GachaButton");
        Shown("Canvas/Window/GuideWindow");
        string gachaGuide = Game.Text("Canvas/Window/GuideWindow/Background/Title");
        Click("Canvas/Window/GuideWindow/Background/OkButton");
        Click("Canvas/Menu/ButtonList/StatusButton");
        Click("Canvas/Window/GuideWindow/Background/OkButton");
        Click("Canvas/Menu/ButtonList/GachaButton");
        Shown("Canvas/Window/GuideWindow", false);

        // After the restart, neither the Main guide nor the gacha guide comes back.
        Restart();
        StartTo("Main");
        Game.Run(0.2f);
        Shown("Canvas/Window/GuideWindow", false);
        Click("Canvas/Menu/ButtonList/GachaButton");
        Shown("Canvas/Window/GuideWindow", false);
        Assert.NotEqual("", gachaGuide);
    }
}
