/*
 * Drives the equipment screen, a lazily created singleton bound to the
 * "Canvas/Menu/EquipmentPanel" hierarchy. The constructor looks up every label and button once and
 * wires their click handlers. Each handler calls EquipmentManager, CharaManager or a popup window,
 * then refreshes the view. The state they share is the selected equipment id, where 0 means
 * nothing is selected, and the active list type. AddContent rebuilds the four per-type item lists
 * from the equipment list, UpdateContent restyles the visible list, UpdateSelectedItem fills the
 * detail and cost labels, and UpdatePanel sets which buttons can be pressed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class EquipmentViewer {
    /// <summary>
    /// Backing field for Ins; DestroyIns sets it to null so the next access builds a new viewer
    /// against the current scene.
    /// </summary>
    private static EquipmentViewer instance;

    /// <summary>
    /// Chooses which of the four list containers UpdateContent restyles; only MenuBtnOnClick
    /// changes it.
    /// </summary>
    private EquipmentBase.Types panelType = EquipmentBase.Types.Weapon;

    private Text dataEqMagicScroll, dataRemovalStone, dataCaveStone;

    // EquipBtnの下のViewport/Content
    private Transform weaponContent, armorContent, shieldContent, accesorryContent;

    // Detail
    private Image dtlImage;
    private Text dtlRate, dtlName, dtlValueText, dtlValue, dtlNext;
    private Text dtlOp1, dtlOp2, dtlOp3;

    // 進化・精錬・リムーブ・破棄・マレイ
    private Button equipBtn;
    private Button lvUpBtn, refineBtn, removalBtn, mareiBtn, dismantleBtn;
    private Button batchDismantleBtn, synthesisBtn, fusionBtn;

    private Text lvUpGold, lvUpEqMagicScroll, refineWorldStone, removalStone, mareiCaveStone, dismantleBraveStone;

    /// <summary>
    /// Private so that instances come only from Ins. Every lookup below throws if the panel
    /// hierarchy or a named child or component is missing, so the scene must already hold these
    /// objects on first access.
    /// </summary>
    private EquipmentViewer() {
        Transform canvas = GameObject.Find("Canvas").transform;
        Transform equipView = canvas.Find("Menu/EquipmentPanel");

        {
            Transform data = equipView.Find("Data");
            dataEqMagicScroll = data.Find("EqMagicScroll").GetComponent<Text>();
            dataRemovalStone = data.Find("RemovalStone").GetComponent<Text>();
            dataCaveStone = data.Find("CaveStone").GetComponent<Text>();
        }

        // ボタンリスト①
        {
            Transform content = equipView.Find("ButtonList/Viewport/Content");
            // Each lambda passes a fixed type, so the four tab buttons share one handler.
            content.Find("WeaponButton").GetComponent<Button>().onClick.AddListener(() => { MenuBtnOnClick(EquipmentBase.Types.Weapon); });
            content.Find("ArmorButton").GetComponent<Button>().onClick.AddListener(() => { MenuBtnOnClick(EquipmentBase.Types.Armor); });
            content.Find("ShieldButton").GetComponent<Button>().onClick.AddListener(() => { MenuBtnOnClick(EquipmentBase.Types.Shield); });
            content.Find("AccesorryButton").GetComponent<Button>().onClick.AddListener(() => { MenuBtnOnClick(EquipmentBase.Types.Accessory); });
        }

        // リスト②
        {
            Transform content = equipView.Find("ItemList/Viewport/Content");
            weaponContent = content.Find("WeponContent");
            armorContent = content.Find("ArmorContent");
            shieldContent = content.Find("ShieldContent");
            accesorryContent = content.Find("AccesoryContent");
        }

        {
            Transform detail = equipView.Find("Detail");
            dtlImage = detail.Find("Frame/Image").GetComponent<Image>();
            dtlRate = detail.Find("Rate").GetComponent<Text>();
            dtlName = detail.Find("Name").GetComponent<Text>();
            dtlValueText = detail.Find("ValueText").GetComponent<Text>();
            dtlValue = detail.Find("Value").GetComponent<Text>();
            dtlNext = detail.Find("Next").GetComponent<Text>();
            dtlOp1 = detail.Find("Op1").GetComponent<Text>();
            dtlOp2 = detail.Find("Op2").GetComponent<Text>();
            dtlOp3 = detail.Find("Op3").GetComponent<Text>();
        }

        // ボタンリスト③
        {
            Transform content = equipView.Find("Menu/Viewport/Content");

            Transform lvUpBtnTran = content.Find("LvUpButton");
            Transform refineBtnTran = content.Find("RefineButton");
            Transform removalBtnTran = content.Find("RemovalButton");
            Transform dismantleBtnTran = content.Find("DismantleButton");
            Transform mareiBtnTran = content.Find("MareiButton");

            equipBtn = content.Find("EquipButton").GetComponent<Button>();
            batchDismantleBtn = content.Find("BatchDismantleButton").GetComponent<Button>();
            fusionBtn = content.Find("FusionButton").GetComponent<Button>();
            synthesisBtn = content.Find("SynthesisButton").GetComponent<Button>();

            lvUpBtn = lvUpBtnTran.GetComponent<Button>();
            lvUpGold = lvUpBtnTran.Find("Gold").GetComponent<Text>();
            lvUpEqMagicScroll = lvUpBtnTran.Find("EqMagicScroll").GetComponent<Text>();

            refineBtn = refineBtnTran.GetComponent<Button>();
            refineWorldStone = refineBtnTran.Find("WorldStone").GetComponent<Text>();

            removalBtn = removalBtnTran.GetComponent<Button>();
            removalStone = removalBtnTran.Find("RemovalStone").GetComponent<Text>();

            dismantleBtn = dismantleBtnTran.GetComponent<Button>();
            dismantleBraveStone = dismantleBtnTran.Find("BraveStone").GetComponent<Text>();

            mareiBtn = mareiBtnTran.GetComponent<Button>();
            mareiCaveStone = mareiBtnTran.Find("CaveStone").GetComponent<Text>();
        }

        // Accessories go through AcceEquipWindow, while other types are equipped directly on
        // CharaManager. The following UpdateContent refreshes the equipped markers in the list.
        equipBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.EquipButton);

            // This button is interactable only when an item is selected (see UpdatePanel), so the
            // id is normally non-zero here.
            EquipmentBase.Types type = EquipmentManager.Ins.GetEq(SelectedEquipmentId).Type;
            if (type == EquipmentBase.Types.Accessory) {
                AcceEquipWindow.Ins.ShowWindow();
            } else {
                CharaManager.Ins.SetEquipment(type, true, SelectedEquipmentId, 0);
            }

            UpdateContent();
        });

        lvUpBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.LvUpButton);

            // Level-up changes both the detail values and the list entry, so both views are
            // refreshed.
            EquipmentManager.Ins.LvUp(SelectedEquipmentId);
            UpdateSelectedItem();
            UpdateContent();
        });

        refineBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.StatusUpButton);

            // Only the detail pane is refreshed after refining; list entries keep their current
            // text.
            EquipmentManager.Ins.Refine(SelectedEquipmentId);
            UpdateSelectedItem();
        });

        removalBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

            RemovalWindow.Ins.ShowWindow();
        });


        mareiBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

            MareiWindow.Ins.ShowWindow();
        });

        dismantleBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

            Equipment eq = EquipmentManager.Ins.GetEq(SelectedEquipmentId);
            // The dismantle only runs in the yes callback, and passing null for the no case leaves
            // everything unchanged. The message shows the item name and its DismantleWorldStone
            // amount.
            MessageWindow.Ins.ShowYesNoWindow(
                Loc.Ins.Get(LocKey.MW_T_CONFIRM),
                string.Format(Loc.Ins.Get(LocKey.MW_M_EQ_DISMANTLE), eq.Name, eq.DismantleWorldStone),
                () => {
                    EquipmentManager.Ins.Dismantle(SelectedEquipmentId);
                    // The dismantled id no longer points to a held item, so the selection is reset
                    // before the lists are rebuilt and the detail is redrawn.
                    SelectedEquipmentId = 0;
                    AddContent();
                    UpdateSelectedItem();
                },
                null
            );
        });

        batchDismantleBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

            // The callback resets the selection and rebuilds every list, like the single dismantle
            // path, because any number of items may be gone.
            BatchDismantleWindow.Ins.ShowWindow(() => {
                SelectedEquipmentId = 0;
                AddContent();
                UpdateSelectedItem();
            });
        });

        synthesisBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

            SynthesisWindow.Ins.ShowWindow();
        });

        fusionBtn.onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

            FusionWindow.Ins.ShowWindow();
        });

        // Starts with nothing selected and builds all four lists. Visibility of the list
        // containers is left as set in the scene until a tab is pressed.
        SelectedEquipmentId = 0;
        AddContent();
        UpdateSelectedItem();
    }

    /// <summary>
    /// Lazy creation, so the first read of Ins runs the constructor and all of its scene lookups.
    /// </summary>
    public static EquipmentViewer Ins => instance == null ? (instance = new EquipmentViewer()) : instance;

    public void DestroyIns() {
        instance = null;
    }

    public int SelectedEquipmentId { get; private set; }

    /// <summary>
    /// Example for the fusion button: a MaxStageNo of 1000 hides it, and 1001 shows it.
    /// </summary>
    public void Init() {
        SelectedEquipmentId = 0;
        UpdateSelectedItem();
        UpdateContent();
        ViewCtrl.SetActive(fusionBtn.transform, 1000 < Cdm.Ins.MaxStageNo);
    }

    /// <summary>
    /// Besides setting which buttons can be pressed, this consumes EquipmentManager's
    /// IsAddEquipment flag. When new equipment has arrived, the lists are rebuilt first and the
    /// flag is cleared afterwards.
    /// </summary>
    public void UpdatePanel() {
        bool isSelected = SelectedEquipmentId != 0;

        lvUpBtn.interactable = EquipmentManager.Ins.CanLvUp(SelectedEquipmentId);
        refineBtn.interactable = EquipmentManager.Ins.CanRefine(SelectedEquipmentId);
        removalBtn.interactable = EquipmentManager.Ins.CanRemoval(SelectedEquipmentId);
        mareiBtn.interactable = EquipmentManager.Ins.CanMarei(SelectedEquipmentId);

        equipBtn.interactable = isSelected;
        // Short-circuit evaluation skips GetEq when nothing is selected, and locked items cannot
        // be dismantled.
        dismantleBtn.interactable = isSelected && !EquipmentManager.Ins.GetEq(SelectedEquipmentId).IsLock;

        if (EquipmentManager.Ins.IsAddEquipment) {
            AddContent();
            EquipmentManager.Ins.IsAddEquipment = false;
        }
    }

    /// <summary>
    /// Restyles only the list for panelType. Each row is looked up by the id stored in its
    /// ButtonData, which gets its name, a red frame if it is the selected item (white otherwise),
    /// and its equipped marker.
    /// </summary>
    public void UpdateContent() {
        // weaponContent is preset so that an unhandled type logs a message and then falls back to
        // the weapon list.
        Transform content = weaponContent;
        if (panelType == EquipmentBase.Types.Weapon) {
            content = weaponContent;
        } else if (panelType == EquipmentBase.Types.Armor) {
            content = armorContent;
        } else if (panelType == EquipmentBase.Types.Shield) {
            content = shieldContent;
        } else if (panelType == EquipmentBase.Types.Accessory) {
            content = accesorryContent;
        } else {
            Debug.Log("未実装:" + panelType.ToString());
        }

        foreach (Transform tran in content) {
            int id = tran.GetComponent<ButtonData>().Id;
            Equipment eq = EquipmentManager.Ins.GetEq(id);

            tran.Find("Name").GetComponent<Text>().text = eq.Name;
            tran.Find("Frame").GetComponent<Image>().color = id == SelectedEquipmentId ? ColorCtrl.Get(ColorCtrl.Color.Red) : ColorCtrl.Get(ColorCtrl.Color.White);
            ViewCtrl.SetActive(tran.Find("Icon/Equip"), CharaManager.Ins.GetEquipmentIds().Contains(id));

            // Only a Rate of exactly 10 fires the "Rainbow" trigger. AddContent enables the
            // Animator for Rate 8 and above.
            if (eq.Rate == 10) {
                tran.Find("Name").GetComponent<Animator>().SetTrigger("Rainbow");
            }
        }
    }

    /// <summary>
    /// Refreshes the material counters and the detail pane. GetEq is called even when the id is 0,
    /// so the image, rate and name come from whatever GetEq returns for 0, while the value, next
    /// and option lines are blanked.
    /// </summary>
    public void UpdateSelectedItem() {
        bool isSelected = SelectedEquipmentId != 0;

        dataEqMagicScroll.text = NumCvt.Long2String(Cdm.Ins.EqMagicScroll);
        dataRemovalStone.text = NumCvt.Long2String(Cdm.Ins.RemovalStone);
        dataCaveStone.text = NumCvt.Long2String(Cdm.Ins.CaveStone);

        Equipment eq = EquipmentManager.Ins.GetEq(SelectedEquipmentId);
        dtlImage.sprite = eq.Image;
        dtlRate.text = eq.RateString;
        dtlName.text = eq.Name;
        dtlValueText.text = isSelected ? eq.ValType.ToString() : string.Empty;
        dtlValue.text = isSelected ? NumCvt.Long2String(eq.Val) : string.Empty;
        // The "+next" gain and the level-up costs are only shown below EQ_MAX_LV. At the maximum
        // level, or with no selection, the cost labels read "---".
        dtlNext.text = isSelected && eq.Lv < EquipmentManager.EQ_MAX_LV ? "+" + NumCvt.Long2String(eq.NextUpVal) : string.Empty;
        // Reads Options at indexes 0 to 2, so any selected item must have at least three options.
        dtlOp1.text = isSelected ? eq.Options[0].Description : string.Empty;
        dtlOp2.text = isSelected ? eq.Options[1].Description : string.Empty;
        dtlOp3.text = isSelected ? eq.Options[2].Description : string.Empty;

        lvUpGold.text = isSelected && eq.Lv < EquipmentManager.EQ_MAX_LV ? NumCvt.Long2String(EquipmentManager.Ins.GetLvUpGold(SelectedEquipmentId)) : "---";
        lvUpEqMagicScroll.text = isSelected && eq.Lv < EquipmentManager.EQ_MAX_LV ? NumCvt.Long2String(EquipmentManager.Ins.GetLvUpEqMagicScroll(SelectedEquipmentId)) : "---";
        refineWorldStone.text = isSelected ? NumCvt.Long2String(EquipmentManager.Ins.GetRefineWorldStone(SelectedEquipmentId)) : "---";
        removalStone.text = isSelected ? NumCvt.Long2String(EquipmentManager.Ins.GetRemovalStone(SelectedEquipmentId)) : "---";
        dismantleBraveStone.text = isSelected ? NumCvt.Long2String((int)EquipmentManager.Ins.GetEq(SelectedEquipmentId).DismantleWorldStone) : "---";
        mareiCaveStone.text = isSelected ? NumCvt.Long2String((int)EquipmentManager.Ins.GetEq(SelectedEquipmentId).MareiCaveStone) : "---";
    }

    // リストに装備を追加します。
    private void AddContent() {
        // Every existing row in all four lists is passed to InvokeCtrl.Ins.Dest with 0 before the
        // lists are rebuilt from GetEqList.
        foreach (Transform tran in weaponContent) {
            InvokeCtrl.Ins.Dest(tran, 0);
        }
        foreach (Transform tran in shieldContent) {
            InvokeCtrl.Ins.Dest(tran, 0);
        }
        foreach (Transform tran in armorContent) {
            InvokeCtrl.Ins.Dest(tran, 0);
        }
        foreach (Transform tran in accesorryContent) {
            InvokeCtrl.Ins.Dest(tran, 0);
        }

        GameObject prefab = Resources.Load<GameObject>("Prefabs/EqItem");

        foreach (Equipment eq in EquipmentManager.Ins.GetEqList()) {
            // The id is copied per item, so each row's click and lock handlers act on their own
            // equipment.
            int id = eq.Id;              // クロージャ対策
            Transform tran = InvokeCtrl.Ins.Inst(prefab);
            // UpdateContent later reads this Id to find the equipment for each row.
            tran.GetComponent<ButtonData>().Id = id;                        // Buttonにボタンの数値を設定

            tran.Find("Name").GetComponent<Text>().text = eq.Name;
            tran.Find("Rate").GetComponent<Text>().text = eq.RateString;
            tran.Find("Icon/Image").GetComponent<Image>().sprite = eq.Image;
            ViewCtrl.SetActive(tran.Find("Icon/Equip"), CharaManager.Ins.IsEquip(id));

            if (8 <= eq.Rate) {
                tran.Find("Name").GetComponent<Animator>().enabled = true;
            }

            // Selecting a row stores its id, then redraws the detail pane and the list highlight.
            tran.GetComponent<Button>().onClick.AddListener(() => {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                SelectedEquipmentId = id;

                UpdateSelectedItem();
                UpdateContent();
            });

            Transform lockBtn = tran.Find("LockButton");
            lockBtn.Find("Image").GetComponent<Image>().sprite = eq.LockImage;
            // The lock toggle only updates its own icon; UpdatePanel's dismantle check reads the
            // new lock state the next time it runs.
            lockBtn.GetComponent<Button>().onClick.AddListener(() => {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

                EquipmentManager.Ins.SwitchIsLock(id);
                lockBtn.Find("Image").GetComponent<Image>().sprite = EquipmentManager.Ins.GetEq(id).LockImage;
            });


            // タイプ別に分けます。
            if (eq.Type == EquipmentBase.Types.Weapon) {
                tran.SetParent(weaponContent, false);
            } else if (eq.Type == EquipmentBase.Types.Armor) {
                tran.SetParent(armorContent, false);
            } else if (eq.Type == EquipmentBase.Types.Shield) {
                tran.SetParent(shieldContent, false);
            } else if (eq.Type == EquipmentBase.Types.Accessory) {
                tran.SetParent(accesorryContent, false);
            } else {
                Debug.Log("未実装:" + eq.Type.ToString());
            }
        }
    }


    // メニューボタンが押された時のイベント
    private void MenuBtnOnClick(EquipmentBase.Types type) {
        // Switching tabs clears the selection, so the detail pane and costs reset before the new
        // list is shown.
        panelType = type;
        SelectedEquipmentId = 0;
        UpdateSelectedItem();
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

        // All four containers are hidden first, and then only the one that matches the type is
        // shown. An unhandled type leaves them all hidden.
        ViewCtrl.SetActive(weaponContent, false);
        ViewCtrl.SetActive(armorContent, false);
        ViewCtrl.SetActive(shieldContent, false);
        ViewCtrl.SetActive(accesorryContent, false);

        if (type == EquipmentBase.Types.Weapon) {
            ViewCtrl.SetActive(weaponContent, true);
        } else if (type == EquipmentBase.Types.Armor) {
            ViewCtrl.SetActive(armorContent, true);
        } else if (type == EquipmentBase.Types.Shield) {
            ViewCtrl.SetActive(shieldContent, true);
        } else if (type == EquipmentBase.Types.Accessory) {
            ViewCtrl.SetActive(accesorryContent, true);
        } else {
            Debug.Log("未実装:" + type.ToString());
        }

        UpdateContent();
    }
}
