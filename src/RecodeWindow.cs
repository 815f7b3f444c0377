/*
 * Shows the player's lifetime totals and offers a share button that grants
 * Cdm.RECODE_TWEET_DIAMOND diamonds whenever TimeManager reports the reward as available. Opening
 * the window starts a repeating half-second job that writes the remaining cooldown text, and its
 * handle is kept in updateTime so the close button can stop it. UpdateContent copies the totals
 * from Cdm and toggles the cooldown panel. It runs again after a reward is granted, so the panel
 * appears at once.
 */
using UnityEngine;
using UnityEngine.UI;

public class RecodeWindow : Window{

    private static RecodeWindow instance;

    private Text        name, allEnemyCount, playTime, reincarnation, maxStage,
                        allGoldText, allWorldStone, allDiamond,
                        allGetTreasure, allGetEq, allShowMovie, time;
    private Transform   tweetTime;
    /// <summary>
    /// Handle of the repeating timer started in AfterShowWindow, kept so the close button can stop
    /// it.
    /// </summary>
    private Coroutine   updateTime;

    private RecodeWindow(){
        var content = Bg.Find("Scroll View/Viewport/Content");
        this.name = content.Find("Name").GetComponent<Text>();
        this.allEnemyCount = content.Find("AllEnemyCount").GetComponent<Text>();
        this.playTime = content.Find("PlayTime").GetComponent<Text>();
        this.reincarnation = content.Find("Reincarnation").GetComponent<Text>();
        this.maxStage = content.Find("MaxStage").GetComponent<Text>();
        this.allGoldText = content.Find("AllGold").GetComponent<Text>();
        this.allWorldStone = content.Find("AllWorldStone").GetComponent<Text>();
        this.allDiamond = content.Find("AllDiamond").GetComponent<Text>();
        this.allGetTreasure = content.Find("AllGetTreasure").GetComponent<Text>();
        this.allGetEq = content.Find("AllGetEq").GetComponent<Text>();
        this.allShowMovie = content.Find("AllShowMovie").GetComponent<Text>();
        this.tweetTime = Bg.Find("TweetTime");
        this.time = this.tweetTime.Find("Time").GetComponent<Text>();
        
        Bg.Find("TweetButton").GetComponent<Button>().onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            // Eligibility is tested inside the share callback, at the moment it runs.
            // SetRecodeNextTime then starts the next cooldown, so a second share in the same
            // period grants nothing.
            Tweet.Share(Loc.Ins.Get(LocKey.RCW_M_TWEET), () => {
                if (TimeManager.Ins.CanGetRecodeWorldStone) {
                    Cdm.Ins.Diamond += Cdm.RECODE_TWEET_DIAMOND;
                    TimeManager.Ins.SetRecodeNextTime();
                    MessageWindow.Ins.ShowOkWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), string.Format(Loc.Ins.Get(LocKey.MW_M_GET_WS), Cdm.RECODE_TWEET_DIAMOND));
                    this.UpdateContent();
                }
            });
        });
        Bg.Find("CloseButton").GetComponent<Button>().onClick.AddListener(() => {
            InvokeCtrl.Ins.Stop(this.updateTime);
        });
    }

    public static RecodeWindow Ins{
        get{
            if (instance == null) instance = new RecodeWindow();
            return instance;
        }
    }

    public void DestroyIns(){
        instance = null;
    }

    protected override string WinName{
        get { return "RecodeWindow"; }
    }

    protected override void AfterShowWindow(){
        // Repeats every 0.5 seconds until the close button stops it through updateTime.
        this.updateTime = InvokeCtrl.Ins.Do(()=>{
            this.time.text = TimeManager.Ins.GetRemainingRecodeTime;
        }, 0.5f, true);
        this.UpdateContent();
    }

    private void UpdateContent() {
        this.name.text = CharaManager.Ins.Chara.Name;
        this.allEnemyCount.text = Cdm.Ins.AllEnemyCnt.ToString();
        this.playTime.text = NumCvt.Time2String(Cdm.Ins.PlayTime);
        this.reincarnation.text = Cdm.Ins.ReincarnationCnt.ToString();
        this.maxStage.text = Cdm.Ins.MaxStageNo.ToString();
        this.allGoldText.text = NumCvt.Long2String(Cdm.Ins.AllGold);
        this.allWorldStone.text = NumCvt.Long2String(Cdm.Ins.AllWorldStone);
        this.allDiamond.text = NumCvt.Long2String(Cdm.Ins.AllDiamond);
        this.allGetTreasure.text = NumCvt.Long2String(Cdm.Ins.AllGetTreasure);
        this.allGetEq.text = NumCvt.Long2String(Cdm.Ins.AllGetEq);
        this.allShowMovie.text = NumCvt.Long2String(Cdm.Ins.AllShowMovie);
        // The countdown panel is visible only while the share reward is not yet available.
        ViewCtrl.SetActive(this.tweetTime, !TimeManager.Ins.CanGetRecodeWorldStone);
    }
}
