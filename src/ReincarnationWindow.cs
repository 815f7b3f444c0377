/*
 * ReincarnationManager decides when a reset is allowed, computes its reward and applies it, while
 * ReincarnationWindow shows the bonus breakdown and the three buttons. The reward is a stage-based
 * amount, plus 10% of it for a watched ad, plus a percentage from the SP_REINCARNATION_UP shop
 * item. The diamond option costs 300 diamonds and doubles the whole sum. The ad flag set by
 * PlayedAdsMovie feeds the movie bonus and is cleared by every reset. Bonus texts and button
 * states are computed when the window is shown.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class ReincarnationManager{

    private const int DIAMOND_REINCARNATION = 300;
    private static ReincarnationManager instance;

    public enum Types{
        Nomal, Diamond
    }

    private ReincarnationManager(){
        this.IsPlayedAdsMovie = false;
    }

    public static ReincarnationManager Ins{
        get {
            if (instance == null) instance = new ReincarnationManager();
            return instance;
        }
    }

    public bool     IsPlayedAdsMovie { get; private set; }
    public bool     CanReincarnation{
        // Requires stage 101 or higher; at exactly stage 100 no reset is possible.
        get { return (100 < Cdm.Ins.StageNo); }
    }
    public bool     CanMovieReincarnation{
        // Having removed ads counts the same as a playable ad. IsPlayedAdsMovie blocks a second
        // claim until the next reset clears it.
        get { return (this.CanReincarnation && (AdsManager.Ins.CanPlayAdsMovie || Cdm.Ins.IsDelAds) && !this.IsPlayedAdsMovie); }
    }
    public bool     CanDiamondReincarnation{
        get { return (this.CanReincarnation && DIAMOND_REINCARNATION <= Cdm.Ins.Diamond); }
    }
    public long     BonusStage{
        // The power term is truncated toward zero before the floor of 7 is added. At stage 101 it
        // is about 3276, times 0.0286 is about 93.7, truncated to 93, giving 100.
        get { return (long)(0.0286f * Math.Pow(Cdm.Ins.StageNo, 1.7539f)) + 7; }
    }
    public long     BonusMovie{
        // Ten percent of the stage bonus, rounded half away from zero: 100 gives 10, and 105 gives
        // 10.5, which rounds to 11. It is 0 until the ad flag is set.
        get { return (this.IsPlayedAdsMovie) ? (long)Math.Round(this.BonusStage * 0.1f, MidpointRounding.AwayFromZero) : 0; }
    }
    public long     BonusWing{
        // SP_REINCARNATION_UP's value is a percentage of the stage bonus; a value of 50 with stage bonus
        // 93 gives 46.5, rounded to 47.
        get { return (long)Math.Round(this.BonusStage * ((float)ShopManager.Ins.GetItem(ShopDefine.SP_REINCARNATION_UP).Val / 100), MidpointRounding.AwayFromZero); }
    }
    public long     BonusSum{
        get { return this.BonusStage + this.BonusMovie + this.BonusWing; }
    }

    public void PlayedAdsMovie(){
        this.IsPlayedAdsMovie = true;
    }

    public void Reincarnation(Types type){
        // The bonus is read before any state changes, because BonusStage depends on the current
        // stage and BonusMovie on the ad flag, and both are reset below.
        var bonus = this.BonusSum;
        // A diamond request without enough diamonds falls through to a normal reset, with no
        // charge and no doubling.
        if(type == Types.Diamond && this.CanDiamondReincarnation){
            bonus *= 2;
            Cdm.Ins.Diamond -= DIAMOND_REINCARNATION;
        }
        this.IsPlayedAdsMovie = false;
        Cdm.Ins.BraveStone += bonus;
        Cdm.Ins.ReincarnationCnt++;
        // Stage, enemy count and gold are reset, while brave stones, the reset count and diamonds
        // carry over.
        Cdm.Ins.StageNo = 1;
        Cdm.Ins.EnemuCnt = 0;
        Cdm.Ins.Gold = 0;
        CharaManager.Ins.Reincarnation();
    }
}

public class ReincarnationWindow : Window {

    private static ReincarnationWindow instance;

    private Transform ok, ng;
    private Button nomalBtn, movieBtn, diamondBtn;
    private Text stageBonus, movieBonus, wingBonus, sumBonus;

    private ReincarnationWindow(){
        this.ok = Bg.Find("Ok");
        this.ng = Bg.Find("Ng");
        this.nomalBtn = ok.Find("NomalButton").GetComponent<Button>();
        this.movieBtn = ok.Find("MovieButton").GetComponent<Button>();
        this.diamondBtn = ok.Find("DiamondButton").GetComponent<Button>();
        this.stageBonus = ok.Find("Stage/StageBs").GetComponent<Text>();
        this.movieBonus = ok.Find("Movie/MovieBs").GetComponent<Text>();
        this.wingBonus  = ok.Find("Wing/WingBs").GetComponent<Text>();
        this.sumBonus   = ok.Find("SumBs").GetComponent<Text>();

        this.nomalBtn.onClick.AddListener(() => this.OnClick(ReincarnationManager.Types.Nomal));
        this.diamondBtn.onClick.AddListener(() => this.OnClick(ReincarnationManager.Types.Diamond));
        this.movieBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            // Playing the ad does not reset anything; the movie bonus counts only once
            // PlayedAdsMovie has set the flag.
            AdsManager.Ins.PlayAdsMovie(AdsManager.MovieTypes.Reincarnation);
        });
    }

    public static ReincarnationWindow Ins{
        get {
            if (instance == null) instance = new ReincarnationWindow();
            return instance;
        }
    }

    public void DestroyIns(){
        instance = null;
    }

    protected override string WinName{
        get { return "ReincarnationWindow"; }
    }

    protected override void AfterShowWindow(){
        // Exactly one of the two panels is visible, depending on whether the stage allows a reset.
        ViewCtrl.SetActive(this.ok, ReincarnationManager.Ins.CanReincarnation);
        ViewCtrl.SetActive(this.ng, !ReincarnationManager.Ins.CanReincarnation);

        this.stageBonus.text = NumCvt.Long2String(ReincarnationManager.Ins.BonusStage);
        this.movieBonus.text = NumCvt.Long2String(ReincarnationManager.Ins.BonusMovie);
        this.wingBonus.text = NumCvt.Long2String(ReincarnationManager.Ins.BonusWing);
        this.sumBonus.text = NumCvt.Long2String(ReincarnationManager.Ins.BonusSum);
        this.nomalBtn.interactable = ReincarnationManager.Ins.CanReincarnation;
        this.movieBtn.interactable = ReincarnationManager.Ins.CanMovieReincarnation;
        this.diamondBtn.interactable = ReincarnationManager.Ins.CanDiamondReincarnation;
    }

    private void OnClick(ReincarnationManager.Types type){
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
        ReincarnationManager.Ins.Reincarnation(type);
        // The reset is applied before the game switches to its reincarnation state and the window
        // closes.
        Gm.Ins.SetType(Gm.Types.Reincarnation);
        this.SwitchWindow(false);
    }

    
}
