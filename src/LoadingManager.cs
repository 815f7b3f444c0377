/*
 * Runs in the loading scene. On wake it keeps the screen from sleeping and requests a 720x1280
 * fullscreen mode. After half a second it turns on the two background objects and loads either the
 * prologue or the main scene.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// ロードシーンで処理するクラス
/// </summary>
public class LoadingManager : MonoBehaviour
{
    /// <summary>
    /// Awake
    /// </summary>
    void Awake()
    {
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        Screen.SetResolution(720, 1280, true, 30);
    }

    /// <summary>
    /// Start
    /// </summary>
    void Start()
    {
        StartCoroutine(Process());
    }

    /// <summary>
    /// 背景を表示してからシーンを読み込む
    /// </summary>
    IEnumerator Process()
    {
        yield return new WaitForSeconds(.5f);
        GameObject.Find("Canvas/Background/Image").SetActive(true);
        GameObject.Find("Canvas/Background/CompanyName").SetActive(true);
        // The prologue is loaded if it was never completed or if TemporaryData.IsEpilogue is set;
        // otherwise play goes to the main scene.
        if (!Cdm.Ins.CompPrologue ||
            TemporaryData.IsEpilogue == true)
        {
            SceneCtrl.Load(SceneCtrl.Type.Prologue);
        }
        else
        {
            SceneCtrl.Load(SceneCtrl.Type.Main);
        }
    }
}
