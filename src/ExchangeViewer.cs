/*
 * Builds and refreshes the exchange shop screen. The lazily created instance looks up fixed paths
 * under Canvas/Menu/ExchangePanel, wires four tab buttons and instantiates one ExItem row per
 * catalogue offer under its tab's content. Each row's button buys through ExchangeManager and then
 * calls UpdateContent, which refreshes the currency texts and only the selected tab's rows.
 * SwichContent shows one tab, records it as selected and refreshes it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeViewer
{
    private ExchangeViewer()
    {
        // Every Find here relies on the scene holding these exact paths.
        var canvas = GameObject.Find("Canvas").transform;
        panel = canvas.Find("Menu/ExchangePanel");

        var listContent = panel.Find("ItemList/Viewport/Content");
        itemContent = listContent.Find("ItemContent");
        bookContent = listContent.Find("BookContent");
        potionContent = listContent.Find("PotionContent");
        loginCoinContent = listContent.Find("LoginCoinContent");
        // The Item tab starts as the selected one, so the first refresh covers its rows.
        selectedContent = itemContent;

        var dp = panel.Find("Data");
        loginCoin = dp.Find("LoginCoin").GetComponent<Text>();
        eqMagicScroll = dp.Find("EqMagicScroll").GetComponent<Text>();

        var bp = panel.Find("ButtonList/Viewport/Content");
        portionBtn = bp.Find("PotionButton");

        portionBtn.GetComponent<Button>().onClick.AddListener(() =>
        {
            SwichContent(ExchangeItem.Types.Potion);
        });

        bp.Find("ItemButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            SwichContent(ExchangeItem.Types.Item);
        });

        bp.Find("BookButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            SwichContent(ExchangeItem.Types.Book);
        });

        bp.Find("LoginCoinButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            SwichContent(ExchangeItem.Types.LoginCoin);
        });

        var exItemPrefab = Resources.Load<GameObject>("Prefabs/ExItem");
        // Reading ExchangeManager.Ins here creates the manager and loads saved counts before the
        // rows are filled.
        var emm = ExchangeManager.Ins;

        foreach (var item in emm.ItemList)
        {
            // The id is copied into a local so each button's closure keeps its own offer.
            var id = item.Id;
            var row = InvokeCtrl.Ins.Inst(exItemPrefab);
            row.Find("Icon/Image").GetComponent<Image>().sprite = item.Image;
            row.Find("Description").GetComponent<Text>().text = item.Description;
            row.Find("ExchangeButton/Image").GetComponent<Image>().sprite = item.Icon;
            // This is only the initial price; UpdateContent rewrites it after each purchase.
            row.Find("ExchangeButton/NeedCount").GetComponent<Text>().text = item.NeedCount.ToString();
            // ButtonData.Id is how UpdateContent maps a row back to its offer.
            row.Find("ExchangeButton").GetComponent<ButtonData>().Id = id;
            row.Find("ExchangeButton").GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                ExchangeManager.Ins.Exchange(id);
                UpdateContent();
            });
            // A type that matches no tab leaves the row at the scene's root.
            Transform target = null;
            if (item.Type == ExchangeItem.Types.Item)
            {
                target = itemContent;
            }
            else if (item.Type == ExchangeItem.Types.Book)
            {
                target = bookContent;
            }
            else if (item.Type == ExchangeItem.Types.Potion)
            {
                target = potionContent;
            }
            else if (item.Type == ExchangeItem.Types.LoginCoin)
            {
                target = loginCoinContent;
            }
            else
            {
                Debug.Log("未実装");
            }
            // Passing false keeps the prefab's local layout under the new parent.
            row.SetParent(target, false);
        }
        UpdateContent();
    }

    public static ExchangeViewer Ins
    {
        get
        {
            if (instance == null)
            {
                instance = new ExchangeViewer();
            }
            return instance;
        }
    }

    public void DestroyIns()
    {
        instance = null;
    }

    private static ExchangeViewer instance;

    private Transform panel;
    private Transform itemContent;
    private Transform bookContent;
    private Transform potionContent;
    private Transform loginCoinContent;
    private Transform portionBtn;
    private Text loginCoin;
    private Text eqMagicScroll;
    private Transform selectedContent;

    public void UpdatePanel()
    {

    }

    public void UpdateContent()
    {
        // The potion tab button appears only after at least one reincarnation.
        ViewCtrl.SetActive(portionBtn, 0 < Cdm.Ins.ReincarnationCnt);

        eqMagicScroll.text = NumCvt.Long2String(Cdm.Ins.EqMagicScroll);
        loginCoin.text = NumCvt.Long2String(LoginManager.Ins.LoginCoin);

        // Rows in hidden tabs keep their old prices until their tab is selected, because
        // SwichContent refreshes after switching.
        foreach (Transform child in selectedContent)
        {
            var btnP = child.Find("ExchangeButton");
            var id = btnP.GetComponent<ButtonData>().Id;
            var item = ExchangeManager.Ins.GetItem(id);

            // The button is disabled when the currency is short or the cap is reached.
            btnP.GetComponent<Button>().interactable = ExchangeManager.Ins.CanExchange(id);
            var nt = btnP.Find("NeedCount").GetComponent<Text>();
            nt.text = item.NeedCount.ToString();


            child.Find("Description").GetComponent<Text>().text = item.Description;


            ViewCtrl.SetActive(child.Find("MaxImage"), item.IsMax);
        }
    }

    private void SwichContent(ExchangeItem.Types type)
    {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

        // All four contents are hidden first, so only the chosen one is left visible.
        ViewCtrl.SetActive(bookContent, false);
        ViewCtrl.SetActive(itemContent, false);
        ViewCtrl.SetActive(potionContent, false);
        ViewCtrl.SetActive(loginCoinContent, false);

        if (type == ExchangeItem.Types.Book)
        {
            ViewCtrl.SetActive(bookContent, true);
            selectedContent = bookContent;
        }
        else if (type == ExchangeItem.Types.Item)
        {
            ViewCtrl.SetActive(itemContent, true);
            selectedContent = itemContent;
        }
        else if (type == ExchangeItem.Types.Potion)
        {
            ViewCtrl.SetActive(potionContent, true);
            selectedContent = potionContent;
        }
        else if (type == ExchangeItem.Types.LoginCoin)
        {
            ViewCtrl.SetActive(loginCoinContent, true);
            selectedContent = loginCoinContent;
        }
        else
        {
            Debug.Log("未実装:" + type.ToString());
        }
        UpdateContent();
    }
}
