/*
 * Drives the gacha panel. Eight buttons, one per tier and equipment type, each open a
 * treasure-chest window through ShowGacha and pay with Diamonds. A chest click re-checks
 * GachaManager.CanGet, calls Open, refreshes the panel and fills the result view inside the chest.
 * UpdateContent keeps the Diamond count, the full-inventory message and each button's interactable
 * state in step with GachaManager, and runs on Init and after each draw. A talk bubble shows a
 * random localized line on Init and on each tap.
 */
using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// ガチャコンテンツ
/// </summary>
public class GachaViewer
{
    //インスタンス
    private static GachaViewer instance;
    //ガチャパネル
    private Transform gachaPanel;
    //エラーテキスト
    private Transform errorText;
    //テキストのスクリプト
    private TextCtrl textCtrl;
    //ダイヤ所持パネルのテキスト
    private Text diamondTxt;

    //ガチャボタンリスト
    //SRare
    private Button srWeaponBtn;
    private Button srArmorBtn;
    private Button srShieldBtn;
    private Button srAcceBtn;
    //レア
    private Button rWeaponBtn;
    private Button rArmorBtn;
    private Button rShieldBtn;
    private Button rAcceBtn;

    //コンストラクタ
    private GachaViewer()
    {
        // Finds scene objects by path once, so the panel must already exist under a GameObject
        // named Canvas when Ins is first read.
        Transform canvas = GameObject.Find("Canvas").transform;
        this.gachaPanel = canvas.Find("Menu/GachaPanel");
        this.errorText = this.gachaPanel.Find("ErrorMessage");

        this.diamondTxt = this.gachaPanel.Find("Diamond").GetComponent<Text>();


        Transform talk = this.gachaPanel.Find("Talk");
        this.textCtrl = talk.Find("Text").GetComponent<TextCtrl>();
        // Loads five localized talk lines into the TextCtrl that ShowRnd draws on.
        this.textCtrl.Init(new string[]{
            Loc.Ins.Get(LocKey.GACHA_M_1),
            Loc.Ins.Get(LocKey.GACHA_M_2),
            Loc.Ins.Get(LocKey.GACHA_M_3),
            Loc.Ins.Get(LocKey.GACHA_M_4),
            Loc.Ins.Get(LocKey.GACHA_M_5)
        }, 0.3f);
        talk.GetComponent<Button>().onClick.AddListener(()=>
        {
            this.textCtrl.ShowRnd();      
        });
        Transform list = this.gachaPanel.Find("ButtonList/Viewport/Content");
        this. rWeaponBtn= list.Find("RareWeaponButton").GetComponent<Button>();
        this.rArmorBtn = list.Find("RareArmorButton").GetComponent<Button>();
        this.rShieldBtn = list.Find("RareShieldButton").GetComponent<Button>();
        this.rAcceBtn = list.Find("RareAccesorryButton").GetComponent<Button>();
        this.srWeaponBtn = list.Find("sRareWeaponButton").GetComponent<Button>();
        this.srArmorBtn = list.Find("sRareArmorButton").GetComponent<Button>();
        this.srShieldBtn = list.Find("sRareShieldButton").GetComponent<Button>();
        this.srAcceBtn = list.Find("sRareAccesorryButton").GetComponent<Button>();

        // Each button captures its own tier and equipment type and hands them to OnClick.
        this.srWeaponBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.SRare, EquipmentBase.Types.Weapon);
        });
        this.srArmorBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.SRare, EquipmentBase.Types.Armor);
        });
        this.srShieldBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.SRare, EquipmentBase.Types.Shield);
        });
        this.srAcceBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.SRare, EquipmentBase.Types.Accessory);
        });
        this.rWeaponBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.Rare, EquipmentBase.Types.Weapon);
        });
        this.rArmorBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.Rare, EquipmentBase.Types.Armor);
        });
        this.rShieldBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.Rare, EquipmentBase.Types.Shield);
        });
        this.rAcceBtn.onClick.AddListener(() =>
        {
            this.OnClick(GachaManager.Types.Rare, EquipmentBase.Types.Accessory);
        });
    }

    /// <summary>
    /// インスタンス
    /// </summary>
    public static GachaViewer Ins
    {
        get
        {
            // Created on first access; DestroyIns clears it so the next access finds the scene
            // objects again.
            if (GachaViewer.instance == null)
            {
                GachaViewer.instance = new GachaViewer();
            }
            return GachaViewer.instance;
        }
    }
    //インスタンス破棄
    public void DestroyIns()
    {
        GachaViewer.instance = null;
    }
    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        // Shows a fresh talk line and resyncs the balance and button states each time the panel is
        // initialized.
        this.textCtrl.ShowRnd(); 
        this.UpdateContent();
    }

    public void UpdatePanel()
    {

    }
    /// <summary>
    /// ガチャ抽選画面表示
    /// </summary>
    /// <param name="type"></param>
    public void ShowGacha(GachaManager.Types type, GachaManager.NeedItem needItem
        , EquipmentBase.Types eqType, System.Action action=null)
    {
        GameObject prefab = Resources.Load<GameObject>("Prefabs/Gacha");
        Transform obj = InvokeCtrl.Ins.Inst(prefab);

        // If the type matches neither tier, this new sprite stays on the chest and only a log line
        // is written.
        Sprite img = new Sprite();

        if (type == GachaManager.Types.SRare)
        {
            img = ImgCtrl.GetIcon(ImgCtrl.IconTypes.GachaSR);
        }
        else if (type == GachaManager.Types.Rare)
        {
            img = ImgCtrl.GetIcon(ImgCtrl.IconTypes.GachaRare);
        }
        else
        {
            Debug.Log("未実装");
        }
        //宝箱にアイコンをセット
        obj.Find("Image").GetComponent<Image>().sprite = img;

        //閉じるボタンリスナーセット
        obj.Find("CloseButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            // Closing destroys the whole chest window, whether or not a draw happened.
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            InvokeCtrl.Ins.Dest(obj, 0);
        });

        //宝箱押下の処理
        Button TreasureByn = obj.Find("Image").GetComponent<Button>();
        TreasureByn.onClick.AddListener(() =>
        {
            //ガチャを引ける時
            if (GachaManager.Ins.CanGet(type, needItem))
            {
                // CanGet is checked again at click time because the balance or inventory may have
                // changed since the window opened; if it fails, the click does nothing.
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                // The Open trigger starts the chest animation, and the draw and its payment happen
                // in the same click.
                obj.GetComponent<Animator>().SetTrigger("Open");
                //引く
                Equipment eq = GachaManager.Ins.Open(type, needItem, eqType);
                //コンテンツ更新
                this.UpdateContent();
                
                                //引いた装備
                Transform parent = obj.Find("GetWindow/Background");

                // Fills the result view inside this chest from the drawn equipment, reading
                // Options[0] to Options[2], so the equipment must carry three option entries.
                parent.Find("Frame/Image").GetComponent<Image>().sprite = eq.Image;
                parent.Find("Rate").GetComponent<Text>().text = eq.RateString;
                parent.Find("Name").GetComponent<Text>().text = eq.Name;
                parent.Find("ValueText").GetComponent<Text>().text = eq.ValType.ToString();
                parent.Find("Value").GetComponent<Text>().text = NumCvt.Long2String(eq.Val);
                parent.Find("Op1").GetComponent<Text>().text = eq.Options[0].Description;
                parent.Find("Op2").GetComponent<Text>().text = eq.Options[1].Description;
                parent.Find("Op3").GetComponent<Text>().text = eq.Options[2].Description;

                //２回押せたくないので、ボタンをOFF
                TreasureByn.enabled = false;
                // Runs only after a successful draw; OnClick passes null, so nothing runs for
                // panel buttons.
                if (action != null)
                {
                    action();
                }
            }
        });

        // Attached two levels above the gacha panel with worldPositionStays false, so the prefab
        // keeps its own layout values.
        obj.SetParent(
            this.gachaPanel.parent.parent,
            false
            );
    }

    /// <summary>
    /// 確率ボタンクリック時の処理
    /// </summary>
    private void OnClick(GachaManager.Types type,
        EquipmentBase.Types eqType
        )
    {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

        // Every panel button pays with Diamonds, matching the Diamond checks in UpdateContent.
        this.ShowGacha(type, GachaManager.NeedItem.Diamond, eqType,null);
    }
    /// <summary>
    /// コンテンツ更新
    /// </summary>
    private void UpdateContent()
    {
        // The error text shows when the inventory is full; CanGet also fails then, so all eight
        // buttons are disabled together.
        ViewCtrl.SetActive(this.errorText, !EquipmentManager.Ins.CanGetEq());

        this.diamondTxt.text = NumCvt.Long2String(Cdm.Ins.Diamond);

        // The four buttons of a tier share one condition, because the equipment type does not
        // change the price.
        this.srWeaponBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.SRare, GachaManager.NeedItem.Diamond);
        this.srArmorBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.SRare, GachaManager.NeedItem.Diamond);
        this.srShieldBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.SRare, GachaManager.NeedItem.Diamond);
        this.srAcceBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.SRare, GachaManager.NeedItem.Diamond);

        this.rWeaponBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.Rare, GachaManager.NeedItem.Diamond);
        this.rArmorBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.Rare, GachaManager.NeedItem.Diamond);
        this.rShieldBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.Rare, GachaManager.NeedItem.Diamond);
        this.rAcceBtn.interactable =
        GachaManager.Ins.CanGet(GachaManager.Types.Rare, GachaManager.NeedItem.Diamond);
    }
}
