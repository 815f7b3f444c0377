using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// 広告関連
/// </summary>
public class AdsManager
{
    //-----变量-----

    /// <summary>ダイヤのグループID</summary>
    private const string DIAMOND_GROUP_ID = "DB_GR";

    /// <summary>広告削除のグループID</summary>
    private const string DEL_ADS_GROUP_ID = "DB_GR2";

    /// <summary>唯一的实例</summary>
    private static AdsManager instance;

    /// <summary>動画広告</summary>
    private AdfurikunMovieRewardUtility adfurikun;

    /// <summary>AppC初期化</summary>
    private AppCInit appCInit;

    //-----系统-----

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private AdsManager()
    {
        this.MovieType = MovieTypes.None;

        // AppC初期化
        GameObject appCInitObj = GameObject.Find("AppCInitObj");
        // AppCInitObj may be absent; then appCInit stays null and SucceedAppCInit reports false.
        this.appCInit = appCInitObj != null ? appCInitObj.GetComponent<AppCInit>() : null;
        // The video SDK object is created only while ads are not removed. Otherwise adfurikun
        // stays null and CanPlayAdsMovie is false.
        if (Cdm.Ins.IsDelAds == false)
        {
            // あどふり
            GameObject adfRes = Resources.Load<GameObject>("Prefabs/AdfurikunMovieRewardUtility");
            Transform adfTrans = InvokeCtrl.Ins.Inst(adfRes);
            adfTrans.name = "AdfurikunMovieRewardUtility";
            this.adfurikun = adfTrans.GetComponent<AdfurikunMovieRewardUtility>();
            this.adfurikun.MovieFinished = () => AfterMovie.Do(AfterMovie.Result.Success);
        }
    }

    //-----物件-----

    /// <summary>
    /// インスタンス取得
    /// </summary>
    public static AdsManager Ins
    {
        get
        {
            if (instance == null)
            {
                instance = new AdsManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// 動画を再生中の種類
    /// </summary>
    public MovieTypes MovieType { get; private set; }

    /// <summary>
    /// AppC SDK初期化成功
    /// </summary>
    public bool SucceedAppCInit
    {
        get
        {
            return this.appCInit != null ? this.appCInit.SucceedAppCInit : false;
        }
    }

    /// <summary>
    /// AppCのInquiryKey
    /// </summary>
    public string AppCInquiryKey
    {
        get
        {
            // Returns an empty string instead of null.
            return AppC.GetInquiryKey() != null ? AppC.GetInquiryKey() : "";
        }
    }

    /// <summary>
    /// 動画広告を再生できるか
    /// </summary>
    public bool CanPlayAdsMovie
    {
        get
        {
            return this.adfurikun != null ? this.adfurikun.isPreparedMovieReward() : false;
        }
    }

    //-----公共-----

    /// <summary>
    /// アイテムストア
    /// </summary>
    public void ShowItemStore()
    {
        AppC.ItemStore.OpenItemStoreView();
    }

    /// <summary>
    /// 広告を表示する
    /// </summary>
    /// <param name="type">動画タイプ</param>
    public void PlayAdsMovie(MovieTypes type)
    {
        // With ads removed, no video plays and the reward is granted at once as a success.
        // MovieType must be set before AfterMovie.Do, because Do reads it.
        if (Cdm.Ins.IsDelAds == true)
        {
            this.MovieType = type;
            AfterMovie.Do(AfterMovie.Result.Success);
            return;
        }
        // Without the SDK object nothing happens and MovieType keeps its old value. MovieType is
        // set before playing so the later AfterMovie.Do, which reads it, grants the matching
        // reward.
        if (this.adfurikun != null)
        {
            this.MovieType = type;
            this.adfurikun.playMovieReward();
        }
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
    }

    /// <summary>
    /// 動画視聴完了
    /// </summary>
    public void CompAdsMovie()
    {
        // AfterMovie.Do calls this last, so a repeated Do without a new movie neither counts a
        // view nor grants a reward.
        this.MovieType = MovieTypes.None;
    }

    /// <summary>
    /// ダイヤを取得
    /// </summary>
    /// <returns>ダイヤ</returns>
    public int GetDiamond()
    {
        return AppC.ItemStore.GetItemCount(DIAMOND_GROUP_ID);
    }

    /// <summary>
    /// 広告削除するか
    /// </summary>
    public int GetDelAds()
    {
        return AppC.ItemStore.GetItemCount(DEL_ADS_GROUP_ID);
    }

    /// <summary>
    /// ダイヤを加算
    /// </summary>
    /// <param name="value">加算量</param>
    public void AddDiamond(int value)
    {
        // Diamonds are kept as the item count of group DIAMOND_GROUP_ID in the AppC store; GetDiamond
        // reads the same count.
        AppC.ItemStore.AddItemCount(DIAMOND_GROUP_ID, value);
    }

    /// <summary>
    /// 広告削除
    /// </summary>
    public void SetAdsDel()
    {
        // Stores 1 in group DEL_ADS_GROUP_ID; GetDelAds returns that count.
        AppC.ItemStore.SetItemCount(DEL_ADS_GROUP_ID, 1);
    }

    //-----结构/类-----

    /// <summary>
    /// 動画を再生中の種類
    /// </summary>
    public enum MovieTypes
    {
        None,
        Reincarnation,
        Gold,
        Diamond,
        MaxSpeed,
    }
}
