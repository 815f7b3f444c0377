/*
 * Tests components outside any menu by putting each on a GameObject of its own in a running scene.
 * It covers the camera's viewport fitting, timers that show and hide objects, the fade trigger,
 * the tween demos and a round trip through Crypt2. Timed checks run the game just before and just
 * after a deadline, so each one brackets the moment an object changes.
 */
using DG.Tweening;
using UnityEngine;
using Xunit;

/// <summary>The components a scene may carry, each on an object of its own.</summary>
public class ComponentTest : Play
{
    [Fact]
    public void CameraKeepsANineBySixteenViewport()
    {
        Game.Run(0.1f);
        var camera = Game.Find("Main Camera").GetComponent<Camera>();
        Assert.Equal(new Rect(0, 0, 1, 1), camera.rect);

        // CameraCtrl fits the view when it is added: at 1080 wide a 9:16 view of 1280 high needs
        // 720, so the width is 720 / 1080 ≈ 0.667 and x is centred at ≈ 0.167; setting the
        // resolution back to 720 afterwards leaves that rect as it was.
        Screen.SetResolution(1080, 1280, true, 30);
        var wide = new GameObject("Wide").AddComponent<Camera>();
        wide.gameObject.AddComponent<CameraCtrl>();
        Screen.SetResolution(720, 1280, true, 30);
        Assert.Equal(0.5f - 720f / 1080f / 2, wide.rect.x, 3);
        Assert.Equal(720f / 1080f, wide.rect.width, 3);
    }

    [Fact]
    public void HideButtonFadeAnimAndDropTreasureShowAndHideInTime()
    {
        StartTo("Prologue");
        // Named like the panel's ×10 button; after SetTime it stays up at 4.8 s and is gone by 5.2
        // s.
        var button = new GameObject("LvUp10Button").AddComponent<HideButton>();
        button.SetTime();
        Game.Run(4.8f);
        Assert.True(button.gameObject.activeSelf);
        Game.Run(0.4f);
        Assert.False(button.gameObject.activeSelf);

        var fade = new GameObject("Curtain").AddComponent<FadeAnim>();
        Game.Run(0.1f);
        fade.SetTrigger(FadeAnim.Trigger.FadeOut);
        // SetTrigger passes the enum's name to the Animator as the trigger.
        Assert.Equal("FadeOut", fade.GetComponent<Animator>().LastTrigger);

        var chest = new GameObject("Treasure").AddComponent<DropTreasure>();
        chest.Show();
        // The chest is still shown at 29.5 s and gone by 30.5 s.
        Game.Run(29.5f);
        Assert.True(chest.gameObject.activeSelf);
        Game.Run(1f);
        Assert.False(chest.gameObject.activeSelf);

        StartMain();
        new GameObject("Speaker").AddComponent<AudioPlayer>().Play(AudioCtrl.Sound.Button);
    }

    [Fact]
    public void TweenDemosMoveTheirTargetsAndComeBack()
    {
        StartTo("Prologue");
        var basics = new GameObject("Basics").AddComponent<Basics>();
        basics.cubeA = new GameObject("CubeA").transform;
        basics.cubeB = new GameObject("CubeB").transform;
        var sequences = new GameObject("Sequences").AddComponent<Sequences>();
        sequences.target = new GameObject("Cube").transform;

        Game.Run(1f);
        // After 1 s both cubes reach (-2, 2, 0); after 2 s the first cube is back at the origin,
        // and after 4 s the sequence has brought its target back too.
        Near(new Vector3(-2, 2, 0), basics.cubeA.position);
        Near(new Vector3(-2, 2, 0), basics.cubeB.position);
        Assert.Equal(2f, sequences.target.position.y, 2);
        Assert.Equal(135f, sequences.target.eulerAngles.y, 2);
        Game.Run(1f);
        Near(new Vector3(0, 0, 0), basics.cubeA.position);
        Assert.Equal(0.2f, sequences.target.localScale.y, 2);
        Assert.Equal(4f, sequences.target.position.x, 2);
        Game.Run(2f);
        Near(new Vector3(0, 0, 0), sequences.target.position);
    }

    /// <summary>
    /// Compares only x and y: the squared distance must be under 1e-4, about 0.01 apart; z is not
    /// checked.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual)
    {
        Assert.True((expected - actual).x * (expected - actual).x + (expected - actual).y * (expected - actual).y < 1e-4, expected + " != " + actual);
    }

    [Fact]
    public void Crypt2DecryptsWhatItEncrypted()
    {
        // 300 repeats of one character plus the delimiters ',', '#' and ';' must decrypt back
        // exactly, and that character must not appear in the encrypted text.
        string text = new string('ゆ', 300) + "#,;";
        string secret = Crypt2.Ins.En(text);
        Assert.DoesNotContain("ゆ", secret);
        Assert.Equal(text, Crypt2.Ins.De(secret));
    }
}
