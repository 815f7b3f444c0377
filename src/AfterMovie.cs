/*
 * Applies the reward for the movie type set in AdsManager once an ad has ended. Do is reached from
 * the ad utility's MovieFinished callback, or directly from PlayAdsMovie when ads are removed. It
 * reads AdsManager.Ins.MovieType to pick a branch and credits Cdm or starts a timed effect. It
 * then shows a popup and ends with CompAdsMovie, which resets the type to None. The Result
 * argument only changes amounts or whether the reward is given.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 動画終了後の処理について
/// </summary>
public class AfterMovie
{
    //-----公共-----

    /// <summary>
    /// データ処理
    /// </summary>
    /// <param name="ret">視聴結果</param>
    public static void Do(Result ret)
    {
        // Only counts a view when a movie type is pending, so a call made while the type is None
        // does not raise the total.
        if (AdsManager.Ins.MovieType != AdsManager.MovieTypes.None)
        {
            Cdm.Ins.AllShowMovie++;
        }

        // ダイヤ
        if (AdsManager.Ins.MovieType == AdsManager.MovieTypes.Diamond)
        {
            // A result other than Success still grants 3 diamonds; Success draws an amount between
            // 3 and 15 from RndCtrl.
            int diamond = 3;
            if (ret == Result.Success)
            {
                diamond = RndCtrl.GetValue(3, 15);
            }
            Cdm.Ins.Diamond += diamond;
            EffectCtrl.Ins.GetMessage("", "", diamond.ToString());
            List<Talk> talkList = new List<Talk>();
            talkList.Add(new Talk(Talk.Type.King, "ダイヤを" + diamond + "こゲットじゃ！"));
            PopUpManager.Ins.Show(talkList, null);
        }
        // ゴールド
        else if (AdsManager.Ins.MovieType == AdsManager.MovieTypes.Gold)
        {
            // The gold is BaseGold × percentage × rnd, where rnd is drawn from 0.8 to 1.2. With
            // BaseGold 1000 and rnd 1.0, Success yields 100000 and any other result 5000.
            int percentage = 5; // 500%
            if (ret == Result.Success)
            {
                percentage = 100; // 10000%
            }
            float rnd = RndCtrl.GetValue(0.8f, 1.2f);
            // The cast to long drops the fractional part of the product.
            long goldValue = (long)(StageDefine.Ins.Get(Cdm.Ins.StageNo).BaseGold * percentage * rnd);
            Cdm.Ins.Gold += goldValue;
            EffectCtrl.Ins.GetMessage(NumCvt.Long2String(goldValue), "", "");
            List<Talk> talkList = new List<Talk>();
            talkList.Add(new Talk(Talk.Type.King, NumCvt.Long2String(goldValue) + "ゴールドこかくとくじゃ！"));
            PopUpManager.Ins.Show(talkList, null);
        }
        // 転生
        else if (AdsManager.Ins.MovieType == AdsManager.MovieTypes.Reincarnation)
        {
            // Reincarnation is granted only on Success; other results give nothing, though the
            // type is still reset below.
            if (ret == Result.Success)
            {
                ReincarnationManager.Ins.PlayedAdsMovie();
                ReincarnationWindow.Ins.ShowWindow();
            }
        }
        // 速度最大1分間
        else if (AdsManager.Ins.MovieType == AdsManager.MovieTypes.MaxSpeed)
        {
            if (ret == Result.Success)
            {
                // The flag must be set before UpdateStatus and UpdateSpeed, because they read it
                // to apply the boost.
                TemporaryData.IsSpeedMax = true;
                CharaManager.Ins.Chara.UpdateStatus();
                Gm.Ins.Gv.UpdateSpeed();
                List<Talk> talkList = new List<Talk>();
                talkList.Add(new Talk(Talk.Type.King, "わしのさいこうけっさくじゃ！"));
                talkList.Add(new Talk(Talk.Type.Steward, "(なにかのしきょうひんではなかったでしょうか・・・)"));
                PopUpManager.Ins.Show(talkList, null);

                // Schedules the reverse steps after 60, the one minute named by the branch
                // comment, so the flag is cleared and stats are recomputed.
                InvokeCtrl.Ins.Do(() =>
                {
                    TemporaryData.IsSpeedMax = false;
                    CharaManager.Ins.Chara.UpdateStatus();
                    Gm.Ins.Gv.UpdateSpeed();
                }, 60);
            }
        }
        else
        {
            Debug.Log("未実装:" + AdsManager.Ins.MovieType);
        }
        // Resetting to None stops a later Do call from paying the same reward again without a new
        // PlayAdsMovie.
        AdsManager.Ins.CompAdsMovie();
    }

    //-----结构/类-----

    /// <summary>
    /// 視聴結果
    /// </summary>
    public enum Result
    {
        /// <summary>
        /// Do compares only against Success, so Faild and Skip are handled alike.
        /// </summary>
        Success,
        Faild,
        Skip,
    }
}
