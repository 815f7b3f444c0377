/*
 * Builds a help screen from a fixed list of title and message pairs. Each pair becomes a button in
 * a scrolling list, and pressing a button shows that entry's message in the text area. Entries are
 * laid out two to a row, and each row is an instance of the HeItem prefab with the slots Button0
 * and Button1. The list is built once, in the private constructor that the lazily created Ins
 * singleton reaches, so the labels are read the first time the window is used. Each time the
 * window is shown, the message area is cleared.
 */
using UnityEngine;
using UnityEngine.UI;

public class HelpWindow : Window
{
    private static HelpWindow instance;
    private Text msg;
    private HelpWindow() {

        // リストアイテムの設定
        string[][] strs =
            new string[][] {
                new string[] { Loc.Ins.Get(LocKey.GW_T_CHARA), Loc.Ins.Get(LocKey.GW_M_CHARA)},
                new string[] { "ステータス", "ステータスは8しゅるいあります。\n(しょうさいは「ようご」をかくにん)\n\nかくステータスには3しゅるいすうじがあり\n[]は「ベース」となるあたい\n()は「そうび」や「ステータスアップのしょ」でじょうしょうしたあたい\nいちばんしたに「げんざいのすうち」\nがひょうじされています。"},
                new string[] { Loc.Ins.Get(LocKey.GW_T_EQUIPMENT), Loc.Ins.Get(LocKey.GW_M_EQUIPMENT)},
                new string[] { "せいれん", "そうびに「とくしゅこうか」をつけます。\nブレイブストーンがひつようです。レートによってひつようすうがことなります。\n「とくしゅこうか」のないよう、すうちはランダムにえらばれます。\nすうちはさいだいステージによってへんどうします。"},
                new string[] { "れんま", "そうびから「とくしゅこうか」をさくじょします。\nリムーバルストーンがひつようです。レートによってひつようすうがことなります。\nいちどさくじょすると「とくしゅこうか」をもとにもどすことはできません。"},
                new string[] { "けんま", "そうびから「とくしゅこうか」のあたいをへんこうします。\nケイヴストーンがひつようです。レートによってひつようすうがことなります。\nいちどへんこうすると、もとのあたいにもどすことはできません。"},
                new string[] { "ごうせい", "★7までのそうびをつくることができる。\nそうびを10こえらぶだけ。\nせいこうかくりつは、えらんだそうびのレベルにえいきょうする。\nできあがるそうびのしゅるいはランダム。\n\n<ちゅうい>\nせいこうしても、しっぱいしても、しようするそうびはなくなります。"},
                new string[] { "ゆうごう", "1000Fのボスをたおすとできるようになる。\n★8いこうのそうびをつくることができる。\nそうびもとはレベルがさいだい(※)であるひつようがある。\n(※Lv99)\nせいこうかくりつがひくいが、ブレイブストーンをしょうひして、せいこうりつをあげることができる。\nごうせいもともおなじそうびのしゅるいをえらぶと、おなじしゅるいそうびができる。\n★によって、ブレイブストーンのこうかがへんどうする。\n\n<ちゅうい>\nせいこうしても、しっぱいしても、しようするそうびはなくなります。"},
                new string[] { Loc.Ins.Get(LocKey.GW_T_EXCHANGE), Loc.Ins.Get(LocKey.GW_M_EXCHANGE)},
                new string[] { Loc.Ins.Get(LocKey.GW_T_SHOP), Loc.Ins.Get(LocKey.GW_M_SHOP)},
                new string[] { Loc.Ins.Get(LocKey.GW_T_GACHA), Loc.Ins.Get(LocKey.GW_M_GACHA)},
                new string[] { Loc.Ins.Get(LocKey.GW_T_SETTING), Loc.Ins.Get(LocKey.GW_M_SETTING)},
                new string[] { Loc.Ins.Get(LocKey.GW_T_RANKING), Loc.Ins.Get(LocKey.GW_M_RANKING)},
                new string[] { Loc.Ins.Get(LocKey.GW_T_ARCHIVE), Loc.Ins.Get(LocKey.GW_M_ARCHIVE)},
                new string[] { Loc.Ins.Get(LocKey.GW_T_CODE), Loc.Ins.Get(LocKey.GW_M_CODE)},
                new string[] { Loc.Ins.Get(LocKey.GW_T_RECODE), Loc.Ins.Get(LocKey.GW_M_RECODE)},
                new string[] { "ログインコイン", "ゲームきどうじ\n1にち1-3まいランダムにもらうことができます。\n\n「こうかん」の「ログインコイン」でさまざまなアイテムをしゅとくすることができます。"},
                new string[] { "ステータス\nアップのしょ", "「こうかん」の「ステータスアップ」からこうかんできます。SP(ステータスポイント)でふりわけてじょうしょうしたすうちにこうかがあります。"},
                new string[] { "コーデ", "ショップにてこうにゅうかのうです。こうにゅうしたコーデは、「キャラ」の「コーデ」でへんこうすることができます。\n\nまた、こうかはしょじしているだけではんえいされます。"},
                new string[] { "ブレイブストーン", "たからばこをあけたり\nてんせいするともらえる\nむらさきいろのいし。\nおもに「こうかん」や「そうび」でしようします。"},
                new string[] { "ケイヴストーン", "てきげきたいじにてにはいる\nあかいろのいし。\n「そうび」でしようします。"},
            };

        msg = Bg.Find("Msg/Viewport/Content/Text").GetComponent<Text>();
        var itemList = Bg.Find("ButtonList/Viewport/Content");
        var itemPrefab = Resources.Load<GameObject>("Prefabs/HeItem");
        // Steps by two so each prefab row takes entries i and i+1. With the 21 entries here, rows
        // start at 0, 2, …, 20, so 11 rows are made. In the last row, slot 1 would be entry 21,
        // which does not exist.
        for (int i = 0; i < strs.Length; i += 2)
        {
            var item = InvokeCtrl.Ins.Inst(itemPrefab);
            for (int j = 0; j < 2; j++)
            {
                // no is declared inside the loop, so each click handler captures its own index
                // rather than the shared loop variables i and j.
                var no = i + j;
                if (no < strs.Length)
                {
                    // Concatenating with string.Empty turns a null title into an empty label
                    // instead of a null text.
                    var str = string.Empty + strs[no][0];
                    var button = item.Find("Button" + j).GetComponent<Button>();
                    button.transform.Find("Text").GetComponent<Text>().text = str;
                    button.onClick.AddListener(() =>
                    {
                        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
                        msg.text = strs[no][1];
                    });
                }
                else
                {
                    // Only reached for the second slot of a final row when the entry count is odd,
                    // so the last entry sits alone in its row.
                    ViewCtrl.SetActive(item.Find("Button1"), false);
                }
            }
            // Passing false keeps the prefab's local layout rather than its world position under
            // the new parent.
            item.SetParent(itemList, false);
        }
    }
    protected override string WinName { get { return "HelpWindow"; } }
    public static HelpWindow Ins
    {
        get
        {
            // Created on first access. DestroyIns clears the field, so the next access builds a
            // new window and a new list.
            if (instance == null) instance = new HelpWindow();
            return instance;
        }
    }
    public void DestroyIns()
    {
        instance = null;
    }
    /// <summary>
    /// Clears the message area so a reopened window does not still show the last entry read.
    /// </summary>
    protected override void AfterShowWindow()
    {
        msg.text = string.Empty;
    }
}
