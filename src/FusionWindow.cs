/*
 * Runs the fusion screen, where two max-level pieces of equipment of rank 7, 8 or 9 are spent for
 * a chance at one piece a rank higher. The constructor builds one button per rank. A rank click
 * calls SelectRateContent to load that rank's costs and clear the picks, then fills the equipment
 * list, whose buttons toggle ids in selectedIds and call SelectEq to refresh the fusion button.
 * The slider spends BraveStone to raise successRate, and the fusion button pays CaveStone and
 * BraveStone, rolls against successRate and then deletes both picks whether the roll succeeds or
 * fails. Ins builds the single instance on first access.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 合成ウィンドウ
/// </summary>
public class FusionWindow : Window
{
    // 選択しうる装備数の上限
    private const int SELECT_MAX = 2;
    // インスタンス
    private static FusionWindow instance;

    // 装備コンテント
    private Transform eqContent;
    // 確率コンテント
    private Transform rateContent;
    // メッセージ
    private Transform msg;
    // メッセージ２
    private Transform msg2;

    // 選択された装備のID
    private List<int> selectedIds;
    // 投入できるBraveStoneの最大値
    private int maxBs { get { return rateBs * 40; } }
    // サクセススライダー
    private Slider slider;

    // 現在の装備ランク
    private int selectedRate = -1;
    // 成功確率が１上がるのに必要なBraveStoneの量
    private int rateBs;
    // 必要なCaveStone
    private int needCaveStone;
    // 基本成功確率
    private int baseSuccessRate;


    /// <summary>
    /// 成功確率（スライダーで選ばれた値を交える）
    /// </summary>
    private int successRate
    { get { return baseSuccessRate + (int)(slider.value / rateBs) + ShopManager.Ins.GetItem(ShopDefine.SP_FUSION_BOOK).Val; } }

    // 合成ボタン
    private Button doButton;
    // 成功率テキスト
    private Text valText;
    // 選択数テキスト
    private Text cntText;
    // BraveStoneテキスト
    private Text bsText;
    // 必要CaveStoneテキスト
    private Text caveStoneText;

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private FusionWindow()
    {

        this.selectedIds = new List<int>();
        this.rateContent = Bg.Find("RateScroll/Viewport/Content");
        GameObject eqPrefab = Resources.Load<GameObject>("Prefabs/SyEqButton");
        GameObject rPrefab = Resources.Load<GameObject>("Prefabs/FuRateButton");
        // Starts with six stars and each loop pass appends one, so ranks 7, 8 and 9 show seven,
        // eight and nine stars.
        string starString = "★★★★★★";

        for (int i = 7; i <= 9; i++)
        {
            
             Transform rItem= InvokeCtrl.Ins.Inst(rPrefab).transform;
            // Copied on each pass so every lambda captures its own rank; the for-loop variable i
            // is one shared variable that all closures would see at its final value.
            int rate = i;
            starString += "★";
            rItem.Find("Frame/Text").GetComponent<Text>().text = starString;

            rItem.GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

                this.selectedRate = rate;
                this.SelectRateContent();
                // SelectRateContent turns every rank frame white, so this frame is colored red
                // only after that call.
                rItem.Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.Red);

                // Clears the previous rank's list; only equipment at EquipmentManager.EQ_MAX_LV is
                // listed below, so lower-level pieces of this rank cannot be fused.
                this.DeleteEqContent();
                List<Equipment> eqList = EquipmentManager.Ins.GetEqList(rate);
                foreach (Equipment eq in eqList)
                {
                    if (eq.Lv == EquipmentManager.EQ_MAX_LV)
                    {
                        int eqId = (int)eq.Id;
                        Transform eItem = InvokeCtrl.Ins.Inst(eqPrefab).transform;
                        eItem.Find("Rate").GetComponent<Text>().text = eq.RateString;
                        eItem.Find("Name").GetComponent<Text>().text = eq.Name;
                        eItem.Find("Icon/Image").GetComponent<Image>().sprite = eq.Image;
                        eItem.Find("LockButton/Image").GetComponent<Image>().sprite = eq.LockImage;
                        // Marks pieces a character currently wears; they can still be selected
                        // here.
                        ViewCtrl.SetActive(eItem.Find("Icon/Equip"), CharaManager.Ins.IsEquip(eqId));

                        //クリックリスナー登録
                        eItem.GetComponent<Button>().onClick.AddListener(() =>
                        {
                            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

                            Image frame = eItem.Find("Frame").GetComponent<Image>();
                            // Adds only when the id is new and fewer than SELECT_MAX are chosen.
                            // Otherwise the frame turns white and the id is removed, so clicking a
                            // selected piece deselects it, and clicking a third piece leaves it
                            // unselected.
                            if (selectedIds.Contains(eqId) == false && selectedIds.Count < SELECT_MAX)
                            {
                                //クリックされたらフレームを色変え
                                frame.color = ColorCtrl.Get(ColorCtrl.Color.Red);
                                //選択装備Id登録
                                selectedIds.Add(eqId);

                            }
                            else
                            {
                                //set frame color
                                frame.color = ColorCtrl.Get(ColorCtrl.Color.White);
                                //delete selected id
                                selectedIds.Remove(eqId);
                            }

                            // Refreshes the count text and whether the fusion button can be
                            // pressed.
                            this.SelectEq();
                        });

                        // eqContent is assigned after this loop in the constructor, but this
                        // lambda only runs on a click, by which time the field is set.
                        eItem.SetParent(this.eqContent, false);
                    }

                }
            });
            rItem.SetParent(this.rateContent, false);
            
        }
        //装備を表示する装備ScrollRectを取得
        this.eqContent = Bg.Find("EqScroll/Viewport/Content");
        //メッセージを取得
        this.msg = Bg.Find("Msg");
        this.msg2 = Bg.Find("Msg2");
        //成功率テキスト取得
        this.valText = Bg.Find("Val").GetComponent<Text>();
        //選択数テキスト取得
        this.cntText = Bg.Find("Cnt").GetComponent<Text>();
        //必要CaveStoneテキスト取得
        this.caveStoneText = Bg.Find("DoButton/CaveStone").GetComponent<Text>();
        
        
        doButton = Bg.Find("DoButton").GetComponent<Button>();
        doButton.onClick.AddListener(() =>
        {
            // -1 is the field's initial value; AfterShowWindow sets 0, and SelectEq enables the
            // button only with two picks and enough CaveStone.
            if (selectedRate != -1)
            {
                this.SwitchWindow(false);
                // Costs are paid before the roll, so they are lost on failure too; the BraveStone
                // spent is the snapped slider value.
                Cdm.Ins.CaveStone -= this.needCaveStone;
                Cdm.Ins.BraveStone -= (long)this.slider.value;
                int eqGachaCount = 0;

                List<Equipment> selectedEqList = new List<Equipment>();
                //選択された装備の取得
                foreach (int id in this.selectedIds)
                {
                    Equipment eq = EquipmentManager.Ins.GetEq(id);
                    selectedEqList.Add(eq);
                    // One gacha-drawn piece among the inputs is enough to flag the result as gacha
                    // through 1 <= eqGachaCount below.
                    if (eq.IsGacha)
                    {
                        eqGachaCount += 1;
                    }
                }
                //成功率から合成成功or失敗
                if (RndCtrl.GetValue() < (float)this.successRate / 100)
                {
                    // The result is one rank above the chosen rank and has three options. Matching
                    // input types keep that type, and otherwise CreateEquipment picks the type. It
                    // reads entries 0 and 1, relying on SelectEq's two-pick rule.
                    Equipment eq;
                    //同じ種類だったら、同じ種類の装備を作る
                    if (selectedEqList[0].Type == selectedEqList[1].Type)
                        eq = EquipmentManager.Ins.CreateEquipment(this.selectedRate + 1, selectedEqList[0].Type, (1 <= eqGachaCount), 3);
                    else
                        eq = EquipmentManager.Ins.CreateEquipment(this.selectedRate + 1, (1 <= eqGachaCount), 3);
                    GetWindow.Show(eq);
                }
                else
                {
                    MessageWindow.Ins.ShowOkWindow("しっぱい", "ゆうごうに\nしっぱいしました(T_T)", null);
                }
                //選択された装備の削除
                foreach (int id in this.selectedIds)
                {
                    // Both inputs are deleted on success and failure alike, and the id list is
                    // then cleared.
                    EquipmentManager.Ins.Delete(id);
                }
                this.selectedIds.Clear();
            }
        });
        //BraveStoneテキスト取得
        this.bsText = Bg.Find("BraveStone").GetComponent<Text>();
        //BraveStoneスライダー取得
        this.slider = Bg.Find("Slider").GetComponent<Slider>();
        this.slider.onValueChanged.AddListener((float val) =>
        {
            // Snaps the slider down to a whole multiple of rateBs so stones are only spent in full
            // percent steps. With rateBs 500, dragging to 1234 gives 1000, which is +2%. Assigning
            // slider.value re-enters this listener with the snapped value, which leaves it
            // unchanged.
            long value = (long)(val / rateBs) * rateBs;
            this.slider.value = value;
            bsText.text = NumCvt.Long2String(value) + " / " + NumCvt.Long2String((long)slider.maxValue);
        valText.text = this.successRate + " %";
        });

    }

    /// <summary>
    /// インスタンス
    /// </summary>
    public static FusionWindow Ins
    {
        get
        {
            // Created on first access; after DestroyIns the next access builds a new window and
            // registers its listeners again.
            if (FusionWindow.instance == null)
            {
                FusionWindow.instance = new FusionWindow();
            }
            return FusionWindow.instance;
        }
    }
    //インスタンス破棄
    public void DestroyIns()
    {
        FusionWindow.instance = null;
    }
    /// <summary>
    /// ウィンドウの名前
    /// </summary>
    protected override string WinName
    {
        get
        {
            return "FusionWindow";
        }
    }
    /// <summary>
    /// ウィンド表示後処理
    /// </summary>
    protected override void AfterShowWindow()
    {
        EquipmentViewer.Ins.Init();
        // 0 matches no rank, so SelectRateContent zeroes every cost and clears the picks until a
        // rank button is pressed.
        this.selectedRate = 0;
        this.SelectRateContent();
        this.DeleteEqContent();
        this.valText.text = "0 %";
    }

    /// <summary>
    /// 装備ランク選択時
    /// </summary>
    private void SelectRateContent()
    {
        // For each rank: the BraveStone per extra percent, the CaveStone cost and the base success
        // percent. For rank 7, maxBs is 500 × 40 = 20000 stones, worth up to +40%.
        if (this.selectedRate == 7)
        {
            rateBs = 500;
            needCaveStone = 150;
            baseSuccessRate = 30;
        }
        else if (this.selectedRate == 8)
        {
            rateBs = 800;
            needCaveStone = 300;
            baseSuccessRate = 15;
        }
        else if (this.selectedRate == 9)
        {
            rateBs = 1000;
            needCaveStone = 500;
            baseSuccessRate = 0;
        }
        else
        {
            rateBs = 0;
            needCaveStone = 0;
            baseSuccessRate = 0;
        }


        // The value is reset to 0, and maxValue becomes the smaller of the player's BraveStone and
        // maxBs, so the slider cannot ask for more stones than the player owns.
        this.slider.value = 0;
        this.slider.maxValue = (long)(Cdm.Ins.BraveStone < this.maxBs ? Cdm.Ins.BraveStone : maxBs);
        this.bsText.text = NumCvt.Long2String((long)this.slider.minValue) + " / " + NumCvt.Long2String((long)this.slider.maxValue);

        this.caveStoneText.text = this.needCaveStone.ToString();

        // Changing rank discards any picks from the previous list.
        this.selectedIds.Clear();
        this.SelectEq();

        // Shows the shortage message when the player lacks this rank's CaveStone.
        ViewCtrl.SetActive(this.msg, this.needCaveStone > Cdm.Ins.CaveStone);

        foreach (Transform rtransform in this.rateContent)
        {
            rtransform.Find("Frame").GetComponent<Image>().color = ColorCtrl.Get(ColorCtrl.Color.White);
        }
        this.valText.text = this.successRate + " %";
    }
    /// <summary>
    /// 装備選択時
    /// </summary>
    private void SelectEq()
    {

        // Enabled only with exactly SELECT_MAX picks and enough CaveStone; msg2 stays visible
        // until both picks are made.
        this.doButton.interactable = (selectedIds.Count == SELECT_MAX && needCaveStone <= Cdm.Ins.CaveStone);

        this.cntText.text = selectedIds.Count.ToString() + " / " + SELECT_MAX;

        ViewCtrl.SetActive(this.msg2, selectedIds.Count != SELECT_MAX);
    }

    /// <summary>
    /// 装備コンテント消去
    /// </summary>
    private void DeleteEqContent()
    {
        // Passes every child of the equipment list to InvokeCtrl.Dest with a zero argument.
        foreach (Transform x in this.eqContent)
        {
            InvokeCtrl.Ins.Dest(x.gameObject, 0);
        }
    }
}
