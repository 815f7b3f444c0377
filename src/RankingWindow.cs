/*
 * Shows the player's own stats next to a leaderboard that CmnCtrl delivers through callbacks. Each
 * time the window opens it fills in the local stats and sends a SetRanking request. Only if that
 * request succeeds does it ask for the level ranking. The four rank-type buttons ask for other
 * lists through the same GetRankingAfterProcess callback, which rebuilds the scroll list from a
 * ';'-separated response and stores the player's rank in nowRank. The share button reads nowRank
 * to choose its message, and the loading image stays visible from each request until its callback
 * finishes or fails.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System;
using UnityEngine;
using UnityEngine.UI;

public class RankingWindow : Window{

    private static RankingWindow instance;

    /// <summary>
    /// Player's rank from the latest successful ranking response. While it is 0, the share button
    /// uses the rank-free message instead of formatting a rank into RW_M_TWEET2.
    /// </summary>
    private int nowRank;
    private Transform   content, loading;
    private Text        allLv, reincarnation, enemyCount, maxStage, playTime, message;

    private RankingWindow(){
        this.content = Bg.Find("Scroll View/Viewport/Content");
        this.loading = Bg.Find("LoadingImage");
        this.message = Bg.Find("Message/Text").GetComponent<Text>();

        Bg.Find("TweetButton").GetComponent<Button>().onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            var str = (this.nowRank == 0) ? Loc.Ins.Get(LocKey.RW_M_TWEET1) : string.Format(Loc.Ins.Get(LocKey.RW_M_TWEET2), this.nowRank);
            Tweet.Share(str);
        });
        
        var lvUpBtn = Bg.Find("LvRankButton");
        var enemyBtn = Bg.Find("EnemyCntButton");
        var reincarnationBtn = Bg.Find("ReincarnationRankButton");
        var maxStageBtn = Bg.Find("MaxStageButton");
        lvUpBtn.GetComponent<Button>().onClick.AddListener(() =>        UpdateBtnProcess(lvUpBtn, CmnCtrl.RankTypes.Lv));
        enemyBtn.GetComponent<Button>().onClick.AddListener(() =>       UpdateBtnProcess(enemyBtn, CmnCtrl.RankTypes.EnemyCnt));
        reincarnationBtn.GetComponent<Button>().onClick.AddListener(()=>UpdateBtnProcess(reincarnationBtn, CmnCtrl.RankTypes.Reincarnation));
        maxStageBtn.GetComponent<Button>().onClick.AddListener(() =>    UpdateBtnProcess(maxStageBtn, CmnCtrl.RankTypes.MaxStage));

        var myStt = Bg.Find("MyStatus");
        var myStt1 = myStt.Find("Status1");
        myStt1.Find("Name").GetComponent<Text>().text = CharaManager.Ins.Chara.Name;
        this.allLv = myStt1.Find("AllLv").GetComponent<Text>();
        this.enemyCount = myStt1.Find("EnemyCount").GetComponent<Text>();
        this.reincarnation = myStt1.Find("Reincarnation").GetComponent<Text>();
        var myStt2 = myStt.Find("Status2");
        this.maxStage = myStt2.Find("MaxStage").GetComponent<Text>();
        this.playTime = myStt2.Find("PlayTime").GetComponent<Text>();
    }

    /// <summary>
    /// Built on first access and reused afterwards, so the Find lookups in the constructor run once
    /// per instance.
    /// </summary>
    public static RankingWindow Ins{
        get{
            if (instance == null) instance = new RankingWindow();
            return instance;
        }
    }

    /// <summary>
    /// Drops the cached window, so the next access to Ins runs the constructor again and looks up
    /// the UI afresh.
    /// </summary>
    public void DestroyIns(){
        instance = null;
    }

    protected override string WinName{
        get { return "RankingWindow"; }
    }

    protected override void AfterShowWindow(){
        ViewCtrl.SetActive(this.loading, true);
        // Reset before the request, so a failed fetch leaves the share button on the rank-free
        // message rather than a rank from an earlier opening.
        this.nowRank = 0;
        this.message.text = string.Empty;
        this.allLv.text = NumCvt.Long2String(CharaManager.Ins.Chara.Lv);
        this.enemyCount.text = NumCvt.Long2String(Cdm.Ins.AllEnemyCnt);
        this.reincarnation.text = NumCvt.Long2String(Cdm.Ins.ReincarnationCnt);
        this.maxStage.text = NumCvt.Long2String(Cdm.Ins.MaxStageNo);
        this.playTime.text = NumCvt.Time2String(Cdm.Ins.PlayTime);
        CmnCtrl.SetRanking(SetRankingAfterProcess);
    }

    private void SetRankingAfterProcess(Communication.Status status, string respData){
        if (status != Communication.Status.Success){
            this.message.text = Loc.Ins.Get(LocKey.RW_EM_FAILD);
            ViewCtrl.SetActive(this.loading, false);
            return;
        }

        // The level list is fetched only after SetRanking succeeds; on failure the error text
        // stays and no list is requested.
        CmnCtrl.GetRanking(CmnCtrl.RankTypes.Lv, GetRankingAfterProcess);
    }

    private void UpdateBtnProcess(Transform btn, CmnCtrl.RankTypes rankType){
        ViewCtrl.SetActive(this.loading, true);
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
        EffectCtrl.Ins.Shake(btn);
        CmnCtrl.GetRanking(rankType, GetRankingAfterProcess);
    }

    /// <summary>
    /// On failure the rows already in the list are kept and only the message text and loading image
    /// change.
    /// </summary>
    private void GetRankingAfterProcess(Communication.Status status, string respData){
        if (status != Communication.Status.Success){
            this.message.text = Loc.Ins.Get(LocKey.RW_EM_FAILD);
            ViewCtrl.SetActive(this.loading, false);
            return;
        }

        foreach (Transform item in this.content){
            InvokeCtrl.Ins.Dest(item);
        }

        // Segment 0 is never read and segment 1 is the player's pair, whose two parts fill the
        // RW_M_RANK message. Segments 2 up to the second-to-last are rows in rank order, and the
        // last segment is never read. For 'h;5,X;r1;r2;' the split gives five parts, so cnt is 4
        // and the loop builds r1 as rank 1 and r2 as rank 2, skipping the empty tail.
        var data = respData.Split(';');
        var myData = data[1].Split(',');
        int myRank = this.nowRank = int.Parse(myData[0]);
        this.message.text = string.Format(Loc.Ins.Get(LocKey.RW_M_RANK), myData[1], myData[0]);

        var itemPrb = Resources.Load<GameObject>("Prefabs/RankItem");
        var cnt = data.Length - 1;
        for (int i = 2; i < cnt; i++){
            // A row that fails to parse is logged and skipped, so the remaining rows still get
            // built.
            try{
                var r = data[i].Split(',');
                // Rank comes from the row's position, not from its fields: data[2] is rank 1 and
                // data[3] is rank 2.
                var rank = i - 1;
                var item = InvokeCtrl.Ins.Inst(itemPrb);
                var s1 = item.Find("Status1");
                s1.Find("Name").GetComponent<Text>().text = r[0];
                s1.Find("AllLv").GetComponent<Text>().text = NumCvt.Long2String(long.Parse(r[1]));
                s1.Find("Reincarnation").GetComponent<Text>().text = NumCvt.Long2String(long.Parse(r[2]));
                s1.Find("EnemyCount").GetComponent<Text>().text = NumCvt.Long2String(long.Parse(r[3]));
                var s2 = item.Find("Status2");
                // Max stage is shown as sent, while the other numeric fields go through long.Parse
                // and NumCvt formatting.
                s2.Find("MaxStage").GetComponent<Text>().text = r[4];
                s2.Find("PlayTime").GetComponent<Text>().text = NumCvt.Time2String(long.Parse(r[5]));
                // Highlights the player's own row when their reported rank falls inside the listed
                // range.
                if (myRank == rank) item.Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.Red);

                // Ranks above 3 show their number; ranks 1 to 3 get a coloured trophy instead: 1
                // gold, 2 silver, 3 bronze.
                if(3 < rank){
                    var t = item.Find("Rank");
                    t.GetComponent<Text>().text = rank.ToString();
                    ViewCtrl.SetActive(t, true);
                } else{
                    var c = (rank == 1) ? ColorCtrl.Get(ColorCtrl.Color.Gold) :
                            (rank == 2) ? ColorCtrl.Get(ColorCtrl.Color.Silver) :
                            ColorCtrl.Get(ColorCtrl.Color.Bronze);
                    var t = item.Find("Trophy");
                    t.GetComponent<Image>().color = c;
                    ViewCtrl.SetActive(t, true);
                }
                item.SetParent(this.content, false);
            } catch (Exception e)
            {
                Debug.Log(e.StackTrace);
            }
        }

        // Reached only on success; the failure path hides the loading image itself before
        // returning.
        ViewCtrl.SetActive(this.loading, false);
    }
}
