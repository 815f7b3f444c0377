/*
 * Binds the character panel under Canvas/Menu/CharaPanel to CharaManager. The constructor looks up
 * every label, button and image by hierarchy path, wires the click handlers and fills the status
 * values once. UpdatePanel is meant to be polled: it refreshes the pet count and the level-up
 * buttons every time, but redraws status only when CharaManager.IsUpdateChara is set, and it
 * clears that flag. View redraws the six equipment slots and then either the status block or the
 * pet page, whichever is shown. Button handlers change data through CharaManager, which raises the
 * flag that the next UpdatePanel call consumes.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using DG.Tweening;

/// <summary>
/// キャラViewクラス
/// </summary>
public class CharaViewer {

    // singletonパターン
    static CharaViewer instance = null;
    CharaViewer() {
        // Transform.Find returns null for a missing path, so if a scene object is renamed or
        // moved, the GetComponent calls below throw here.
        Transform canvas = GameObject.Find("Canvas").transform;
        Transform charaPanel = canvas.Find("Menu/CharaPanel");
        // ペット
        pet = charaPanel.Find("Data/Pet").GetComponent<Text>();
        // ボタンリスト
        Transform btnList = charaPanel.Find("ButtonList");
        Transform petPage = charaPanel.Find("Pet");
        // ステータス
        stPanel = charaPanel.Find("Status");
        Transform content = stPanel.Find("Viewport/Content");

        // ステータス表示ボタン
        Transform stBtn = btnList.Find("StatusButton");
        // The status and pet tabs exclude each other: each handler shows its own page and hides
        // the other.
        stBtn.GetComponent<Button>().onClick.AddListener(delegate {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            EffectCtrl.Ins.Shake(stBtn);
            ViewCtrl.SetActive(stPanel, true);
            ViewCtrl.SetActive(petPage, false);
        });
        // ペット表示ボタン
        Transform petBtn = btnList.Find("PetButton");
        // Opening the pet tab also asks PetViewer to draw, because View redraws pets only while
        // the status page is hidden.
        petBtn.GetComponent<Button>().onClick.AddListener(delegate {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            EffectCtrl.Ins.Shake(petBtn);
            ViewCtrl.SetActive(stPanel, false);
            ViewCtrl.SetActive(petPage, true);
            // ペットページも表示
            PetViewer.Ins.View();
        });
        // 生まれ変わりボタン
        Transform reincarnationBtn = content.Find("ButtonList/ReincarnationButton");
        reincarnationBtn.GetComponent<Button>().onClick.AddListener(delegate {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            EffectCtrl.Ins.Shake(reincarnationBtn);
            ReincarnationWindow.Ins.ShowWindow();
        });
        // 配置表示ボタン
        Transform coBtn = content.Find("ButtonList/CoordButton");
        coBtn.GetComponent<Button>().onClick.AddListener(delegate {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            EffectCtrl.Ins.Shake(coBtn);
            CoordWondow.Ins.ShowWindow();
        });
        // 汎用的な情報
        Transform general = content.Find("General");
        // The name label is set only here, so a later SetName does not show until the viewer is
        // rebuilt.
        general.Find("Name").GetComponent<Text>().text = CharaManager.Ins.Chara.Name;
        lv = general.Find("Lv").GetComponent<Text>();
        sp = general.Find("Sp").GetComponent<Text>();
        // 1レベルアップするボタン
        lvUpGold = general.Find("LvUpButton/NeedGold").GetComponent<Text>();
        lvUpBtn = general.Find("LvUpButton").GetComponent<Button>();
        // Order is guide window, then the purchase through CharaManager.LvUp, then effects. The
        // labels refresh later, when UpdatePanel sees IsUpdateChara set.
        lvUpBtn.onClick.AddListener(delegate {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.LvUpButton);
            // 説明
            GuideWindow.Ins.ShowWindow(Guide.Types.LvUp);
            // レベルアップ
            CharaManager.Ins.LvUp(1);
            EffectCtrl.Ins.Shake(lvUpBtn.transform);
            EffectCtrl.Ins.LvUp();
        });
        // 10レベルアッップするボタン
        lvUp10Btn = general.Find("LvUp10Button").GetComponent<Button>();
        lvUp10Gold = general.Find("LvUp10Button/NeedGold").GetComponent<Text>();
        // Runs the same sequence as the single-level button but asks for ten levels; LvUp skips
        // any level the gold cannot cover.
        lvUp10Btn.onClick.AddListener(delegate {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.LvUpButton);
            // 説明
            GuideWindow.Ins.ShowWindow(Guide.Types.LvUp);
            // レベルアップ
            CharaManager.Ins.LvUp(10);
            EffectCtrl.Ins.Shake(lvUp10Btn.transform);
            EffectCtrl.Ins.LvUp();
        });
        // 10レベルボタンはレベルアップボタン長押しで表示
        EventTrigger.Entry entry = new EventTrigger.Entry {
            callback = new EventTrigger.TriggerEvent(),
            eventID = EventTriggerType.PointerDown
        };
        // Pressing down on the single level-up button reveals the ten-level button and calls
        // SetTime on its HideButton. The entry is appended to an EventTrigger that must already be
        // on lvUpBtn.
        entry.callback.AddListener((eventData) => {
            ViewCtrl.SetActive(lvUp10Btn.transform, true);
            lvUp10Btn.GetComponent<HideButton>().SetTime();
        });
        lvUpBtn.GetComponent<EventTrigger>().triggers.Add(entry);
        // ステータス強化
        Transform statusUp = content.Find("StatusUp");
        str = statusUp.Find("Str").GetComponent<Text>();
        vit = statusUp.Find("Vit").GetComponent<Text>();
        dex = statusUp.Find("Dex").GetComponent<Text>();
        luk = statusUp.Find("Luk").GetComponent<Text>();
        strBtn = statusUp.Find("StrPlusButton").GetComponent<Button>();
        vitBtn = statusUp.Find("VitPlusButton").GetComponent<Button>();
        dexBtn = statusUp.Find("DexPlusButton").GetComponent<Button>();
        lukBtn = statusUp.Find("LukPlusButton").GetComponent<Button>();
        // Every plus button goes through StatusUpBtnOnClick; the +1 and +10 buttons differ only in
        // the amount passed.
        strBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(strBtn.transform, Status.Sub.Str, 1); });
        vitBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(vitBtn.transform, Status.Sub.Vit, 1); });
        dexBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(dexBtn.transform, Status.Sub.Dex, 1); });
        lukBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(lukBtn.transform, Status.Sub.Luk, 1); });
        // 10増加ボタン
        strAllBtn = statusUp.Find("StrAllButton").GetComponent<Button>();
        vitAllBtn = statusUp.Find("VitAllButton").GetComponent<Button>();
        dexAllBtn = statusUp.Find("DexAllButton").GetComponent<Button>();
        lukAllBtn = statusUp.Find("LukAllButton").GetComponent<Button>();
        strAllBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(strAllBtn.transform, Status.Sub.Str, 10); });
        vitAllBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(vitAllBtn.transform, Status.Sub.Vit, 10); });
        dexAllBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(dexAllBtn.transform, Status.Sub.Dex, 10); });
        lukAllBtn.onClick.AddListener(delegate { StatusUpBtnOnClick(lukAllBtn.transform, Status.Sub.Luk, 10); });
        // メインステータス
        Transform mainStatus = content.Find("MainStatus");
        // 最大HP
        hp = mainStatus.Find("MaxHp").GetComponent<Text>();
        hpBase = mainStatus.Find("MaxHpBase").GetComponent<Text>();
        hpUpVal = mainStatus.Find("MaxHpUpVal").GetComponent<Text>();
        // 攻撃力
        atk = mainStatus.Find("Atk").GetComponent<Text>();
        atkBase = mainStatus.Find("AtkBase").GetComponent<Text>();
        atkUpVal = mainStatus.Find("AtkUpVal").GetComponent<Text>();
        // 防御力
        def = mainStatus.Find("Def").GetComponent<Text>();
        defBase = mainStatus.Find("DefBase").GetComponent<Text>();
        defUpVal = mainStatus.Find("DefUpVal").GetComponent<Text>();
        // 命中
        hit = mainStatus.Find("Hit").GetComponent<Text>();
        hitBase = mainStatus.Find("HitBase").GetComponent<Text>();
        hitUpVal = mainStatus.Find("HitUpVal").GetComponent<Text>();
        // 回避
        agi = mainStatus.Find("Agi").GetComponent<Text>();
        agiBase = mainStatus.Find("AgiBase").GetComponent<Text>();
        agiUpVal = mainStatus.Find("AgiUpVal").GetComponent<Text>();
        // クリ率
        cc = mainStatus.Find("Cc").GetComponent<Text>();
        ccBase = mainStatus.Find("CcBase").GetComponent<Text>();
        ccUpVal = mainStatus.Find("CcUpVal").GetComponent<Text>();
        // クリ強さ
        cd = mainStatus.Find("Cd").GetComponent<Text>();
        cdBase = mainStatus.Find("CdBase").GetComponent<Text>();
        cdUpVal = mainStatus.Find("CdUpVal").GetComponent<Text>();
        // 運
        cr = mainStatus.Find("Cr").GetComponent<Text>();
        crBase = mainStatus.Find("CrBase").GetComponent<Text>();
        crUpVal = mainStatus.Find("CrUpVal").GetComponent<Text>();
        // 装備
        Transform equipment = content.Find("Equipment");
        // 名前
        weaponName = equipment.Find("WeaponName").GetComponent<Text>();
        armorName = equipment.Find("ArmorName").GetComponent<Text>();
        shieldName = equipment.Find("ShieldName").GetComponent<Text>();
        acce0Name = equipment.Find("Accessory0Name").GetComponent<Text>();
        acce1Name = equipment.Find("Accessory1Name").GetComponent<Text>();
        acce2Name = equipment.Find("Accessory2Name").GetComponent<Text>();
        // 画像
        weaponImage = equipment.Find("WeaponButton/Image").GetComponent<Image>();
        armorImage = equipment.Find("ArmorButton/Image").GetComponent<Image>();
        shieldImage = equipment.Find("ShieldButton/Image").GetComponent<Image>();
        acce0Image = equipment.Find("Accessory0Button/Image").GetComponent<Image>();
        acce1Image = equipment.Find("Accessory1Button/Image").GetComponent<Image>();
        acce2Image = equipment.Find("Accessory2Button/Image").GetComponent<Image>();

        // Fills the status labels now, so the panel is correct before the first UpdatePanel call.
        UpdateStatus();
    }
    /// <summary>
    /// Builds the viewer lazily on first access, which needs the Canvas hierarchy to exist in the
    /// loaded scene at that moment.
    /// </summary>
    public static CharaViewer Ins {
        get {
            // 存在しない場合は新しく生成
            if (instance == null) {
                instance = new CharaViewer();
            }
            return instance;
        }
    }
    /// <summary>
    /// Dropping the instance makes the next Ins access look up the scene objects and register all
    /// listeners again.
    /// </summary>
    public void DestroyIns() {
        instance = null;
    }

    // ステータス、ペット
    Transform stPanel;
    Text pet;

    // 汎用ステータス
    Text lv;
    Text sp;
    /// <summary>
    /// The two cost labels are written by UpdateStatus from GetNeedLvUpGold(1) and
    /// GetNeedLvUpGold(10).
    /// </summary>
    Text lvUpGold;
    Button lvUpBtn;
    Text lvUp10Gold;
    Button lvUp10Btn;
    // 強さ,体力,速さ,運
    Text str;
    Text vit;
    Text dex;
    Text luk;
    // ステータス強化ボタン
    Button strBtn;
    Button vitBtn;
    Button dexBtn;
    Button lukBtn;
    Button strAllBtn;
    Button vitAllBtn;
    Button dexAllBtn;
    Button lukAllBtn;

    // 基本ステータス
    // HP
    Text hp;
    Text hpBase;
    Text hpUpVal;
    // 攻撃力
    Text atk;
    Text atkBase;
    Text atkUpVal;
    // 防御力
    Text def;
    Text defBase;
    Text defUpVal;
    // 命中
    Text hit;
    Text hitBase;
    Text hitUpVal;
    // 回避
    Text agi;
    Text agiBase;
    Text agiUpVal;
    // クリ率
    Text cc;
    Text ccBase;
    Text ccUpVal;
    // クリ強さ
    Text cd;
    Text cdBase;
    Text cdUpVal;
    // 運
    Text cr;
    Text crBase;
    Text crUpVal;

    // 装備
    // 名前
    Text weaponName;
    Text armorName;
    Text shieldName;
    Text acce0Name;
    Text acce1Name;
    Text acce2Name;
    // 画像
    Image weaponImage;
    Image armorImage;
    Image shieldImage;
    Image acce0Image;
    Image acce1Image;
    Image acce2Image;

    /// <summary>
    /// 更新
    /// </summary>
    public void UpdatePanel() {
        // ペットが増えるかもしれないので更新
        pet.text = PetManager.Ins.PetCntString;
        // レベルアップボタンの更新
        lvUpBtn.interactable = CharaManager.Ins.CanLvUp(1);
        // Both level buttons are enabled when one level is affordable; a ten-level press then buys
        // as many levels as the gold covers.
        lvUp10Btn.interactable = CharaManager.Ins.CanLvUp(1);
        // ステータス更新
        if (CharaManager.Ins.IsUpdateChara) {
            // The flag is cleared before the redraw, so each change flagged by CharaManager leads
            // to one UpdateStatus call.
            CharaManager.Ins.IsUpdateChara = false;
            UpdateStatus();
        }
    }

    /// <summary>
    /// 描画
    /// </summary>
    public void View() {
        // Indexes 0 to 5 are read as weapon, armor, shield and three accessories, so the id array
        // must hold at least six entries. Each id is resolved through EquipmentManager.
        int[] ids = CharaManager.Ins.GetEquipmentIds();
        Equipment weapon = EquipmentManager.Ins.GetEq(ids[0]);
        weaponName.text = weapon.Name;
        weaponImage.sprite = weapon.Image;
        // Rate 8 or more turns on the name animation, and rate 10 also fires the rainbow trigger.
        // A lower rate turns it off again.
        if (8 <= weapon.Rate) {
            // 強化＆レインボー
            weaponName.transform.GetComponent<Animator>().enabled = true;
            // The trigger fires again on every View call while the rate is 10; rates 8 and 9 only
            // enable the animator.
            if (weapon.Rate == 10) {
                weaponName.transform.GetComponent<Animator>().SetTrigger("Rainbow");
            }
        } else {
            weaponName.transform.GetComponent<Animator>().enabled = false;
        }
        // Armor, shield and the three accessories repeat the weapon's pattern with their own
        // labels and images.
        Equipment armor = EquipmentManager.Ins.GetEq(ids[1]);
        armorName.text = armor.Name;
        armorImage.sprite = armor.Image;
        if (8 <= armor.Rate) {
            armorName.transform.GetComponent<Animator>().enabled = true;
            if (armor.Rate == 10) {
                armorName.transform.GetComponent<Animator>().SetTrigger("Rainbow");
            }
        } else {
            armorName.transform.GetComponent<Animator>().enabled = false;
        }
        Equipment shield = EquipmentManager.Ins.GetEq(ids[2]);
        shieldName.text = shield.Name;
        shieldImage.sprite = shield.Image;
        if (8 <= shield.Rate) {
            shieldName.transform.GetComponent<Animator>().enabled = true;
            if (shield.Rate == 10) {
                shieldName.transform.GetComponent<Animator>().SetTrigger("Rainbow");
            }
        } else {
            shieldName.transform.GetComponent<Animator>().enabled = false;
        }
        Equipment acce0 = EquipmentManager.Ins.GetEq(ids[3]);
        acce0Name.text = acce0.Name;
        acce0Image.sprite = acce0.Image;
        if (8 <= acce0.Rate) {
            acce0Name.transform.GetComponent<Animator>().enabled = true;
            if (acce0.Rate == 10) {
                acce0Name.transform.GetComponent<Animator>().SetTrigger("Rainbow");
            }
        } else {
            acce0Name.transform.GetComponent<Animator>().enabled = false;
        }
        Equipment acce1 = EquipmentManager.Ins.GetEq(ids[4]);
        acce1Name.text = acce1.Name;
        acce1Image.sprite = acce1.Image;
        if (8 <= acce1.Rate) {
            acce1Name.transform.GetComponent<Animator>().enabled = true;
            if (acce1.Rate == 10) {
                acce1Name.transform.GetComponent<Animator>().SetTrigger("Rainbow");
            }
        } else {
            acce1Name.transform.GetComponent<Animator>().enabled = false;
        }
        Equipment acce2 = EquipmentManager.Ins.GetEq(ids[5]);
        acce2Name.text = acce2.Name;
        acce2Image.sprite = acce2.Image;
        if (8 <= acce2.Rate) {
            acce2Name.transform.GetComponent<Animator>().enabled = true;
            if (acce2.Rate == 10) {
                acce2Name.transform.GetComponent<Animator>().SetTrigger("Rainbow");
            }
        } else {
            acce2Name.transform.GetComponent<Animator>().enabled = false;
        }
        // Only the visible page is redrawn: the status labels when the status panel is active,
        // otherwise the pet page.
        if (stPanel.gameObject.activeSelf) {
            UpdateStatus();
        } else {
            // ペットページも表示
            PetViewer.Ins.View();
        }
    }

    /// <summary>
    /// ステータスのみ更新
    /// </summary>
    void UpdateStatus() {
        // Each main stat is shown three ways: the total, the base in brackets, and the difference
        // in parentheses. For example, MaxHp 150 with MaxHpBase 120 shows 150, [ 120 ] and ( 30 ),
        // each number formatted by NumCvt.Long2String.
        Chara ch = CharaManager.Ins.Chara;
        // レベル
        lv.text = NumCvt.Long2String(ch.Lv);
        sp.text = NumCvt.Long2String(ch.Sp);
        // Both costs are recomputed from the current level on each call, so both prices change
        // after any level-up.
        lvUpGold.text = CharaManager.Ins.GetNeedLvUpGold(1);
        lvUp10Gold.text = CharaManager.Ins.GetNeedLvUpGold(10);
        // 強さ
        str.text = NumCvt.Long2String(ch.Str);
        vit.text = NumCvt.Long2String(ch.Vit);
        dex.text = NumCvt.Long2String(ch.Dex);
        luk.text = NumCvt.Long2String(ch.Luk);
        // ステータスボタン更新
        strBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        vitBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        dexBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        lukBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        strAllBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        vitAllBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        dexAllBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        lukAllBtn.interactable = CharaManager.Ins.CanStatusUp(1);
        // HP
        hp.text = NumCvt.Long2String(ch.MaxHp);
        hpBase.text = "[ " + NumCvt.Long2String(ch.MaxHpBase) + " ]";
        hpUpVal.text = "( " + NumCvt.Long2String(ch.MaxHp - ch.MaxHpBase) + " )";
        // 攻撃力
        atk.text = NumCvt.Long2String(ch.Atk);
        atkBase.text = "[ " + NumCvt.Long2String(ch.AtkBase) + " ]";
        atkUpVal.text = "( " + NumCvt.Long2String(ch.Atk - ch.AtkBase) + " )";
        // 防御力
        def.text = NumCvt.Long2String(ch.Def);
        defBase.text = "[ " + NumCvt.Long2String(ch.DefBase) + " ]";
        defUpVal.text = "( " + NumCvt.Long2String(ch.Def - ch.DefBase) + " )";
        // 命中力
        hit.text = NumCvt.Long2String(ch.Hit);
        hitBase.text = "[ " + NumCvt.Long2String(ch.HitBase) + " ]";
        hitUpVal.text = "( " + NumCvt.Long2String(ch.Hit - ch.HitBase) + " )";
        // 回避
        agi.text = NumCvt.Long2String(ch.Agi);
        // From here on, the bracketed value is a sub-stat rather than a Base property: Luk for Agi
        // and Cr, Dex for Cc, Str for Cd. The parenthesized part is the total minus that sub-stat.
        agiBase.text = "[ " + NumCvt.Long2String(ch.Luk) + " ]";
        agiUpVal.text = "( " + NumCvt.Long2String(ch.Agi - ch.Luk) + " )";
        // クリ率
        cc.text = NumCvt.Long2String(ch.Cc);
        ccBase.text = "[ " + NumCvt.Long2String(ch.Dex) + " ]";
        ccUpVal.text = "( " + NumCvt.Long2String(ch.Cc - ch.Dex) + " )";
        // クリ強さ
        cd.text = NumCvt.Long2String(ch.Cd);
        cdBase.text = "[ " + NumCvt.Long2String(ch.Str) + " ]";
        cdUpVal.text = "( " + NumCvt.Long2String(ch.Cd - ch.Str) + " )";
        // 運
        cr.text = NumCvt.Long2String(ch.Cr);
        crBase.text = "[ " + NumCvt.Long2String(ch.Luk) + " ]";
        crUpVal.text = "( " + NumCvt.Long2String(ch.Cr - ch.Luk) + " )";
    }

    /// <summary>
    /// ステータスアップボタン押下時処理
    /// </summary>
    /// <param name="t">押下したボタンのトランスフォーム</param>
    /// <param name="type">ステータスの種類</param>
    /// <param name="upVal">上げる量</param>
    void StatusUpBtnOnClick(Transform t, Status.Sub type, long upVal) {
        // Sound and shake play first, then the points are spent. The shown values change on the
        // next UpdatePanel call, through the IsUpdateChara flag.
        AudioCtrl.Ins.Play(AudioCtrl.Sound.StatusUpButton);
        EffectCtrl.Ins.Shake(t);
        CharaManager.Ins.StatusUp(type, upVal);
    }
}
