/*
 * Builds the glossary window once. A fixed table of stat abbreviations and explanations becomes
 * rows of two buttons, and clicking a button plays the button sound and shows that term's
 * explanation in the message text. The window is a lazily created singleton; DestroyIns clears it,
 * so the next Ins builds every row again.
 */
using UnityEngine;

/// <summary>
/// Window：ようご
/// </summary>
public class TermWindow : Window
{
	private static TermWindow instance;
	private UnityEngine.UI.Text msg;

	private TermWindow()
	{
		// Each entry is a pair: the button label, then its explanation. The 34 entries fill 17
		// rows.
		string[][] terms = new string[][] { 
			new string[] { "STR", "STR(STRENGTH)\n\nちから。\nATKやCDがじょうしょうする。" }, 
			new string[] { "VIT", "VIT(VITALITY)\n\nせいめいりょく。\nHPやDEFがじょうしょうする。" }, 
			new string[] { "DEX", "DEX(DEXTERITY)\n\nきようさ。\nHITやCCがじょうしょうする。" }, 
			new string[] { "LUK", "LUK(LUCK)\n\nこううん。\nAVOやCRがじょうしょうする。" }, 
			new string[] { "HP", "HP(Hit Point)\n\nたいりょく。\n0になるとしんでしまう。「みどりのポーション」でかいふくすることができる。" }, 
			new string[] { "ATK", "ATK(ATTACK)\n\nこうげきりょく。\nてきにあたえるダメージにえいきょうする。「あかいろのポーション」をつかうと、いちじてきにじょうしょうする。" }, 
			new string[] { "DEF", "DEF(DEFENSE)\n\nぼうぎょりょく。\nてきからうけるダメージにえいきょうする。「あおいろのポーション」をつかうと、いちじてきにじょうしょうする。" }, 
			new string[] { "HIT", "HIT(HIT)\n\nめいちゅう。\nてきにこうげきがあたるかくりつにえいきょうする。" }, 
			new string[] { "AVO", "AVO(AVOID)\n\nかいひ。\nてきのこうげきをよけるかくりつにえいきょうする。" }, 
			new string[] { "CC", "CC(Critical hit Chance)\n\nクリティカルりつ。\nてきにクリティカルダメージをあたえるかくりつにえいきょうする。" }, 
			new string[] { "CD", "CD(Critical hit Damage)\n\nクリティカルダメージ。\nクリティカルじにてきにあたえるダメージがぞうかする。" }, 
			new string[] { "CR", "CR(Critical hit Resistance)\n\nクリティカルていこう。\nてきのこうげきのクリティカルはっせいかくりつをさげる。" }, 
			new string[] { "TD", "TD(Treasure Drop)\n\nてきげきたいじにかくとくする\n「たからばこ」のしゅつげんりつにえいきょうする。" }, 
			new string[] { "TED", "TED(Treasure Equipment Drop)\n\nたからばこかくとくじの\n「そうび」がしゅつげんかくりつにえいきょうする。" }, 
			new string[] { "TBD", "TBD(Treasure BraveStone Drop)\n\nたからばこかくとくじの\n「ブレイブストーン」がしゅつげんするかくりつにえいきょうする。" }, 
			new string[] { "TDD", "TDD(Treasure Diamond Drop)\n\nたからばこかくとくじの\n「ダイヤ」がしゅつげんするかくりつにえいきょうする。" }, 
			new string[] { "HPOV", "HPOV(Heal POtion Value)\n\nヒールポーションのかいふくりょう。" }, 
			new string[] { "HPOT", "HPOT(Heal POtion cool Time)\n\nヒールポーションのクールタイム。" }, 
			new string[] { "DPOV", "DPOV(Damage POtion Value)\n\nダメージポーションのATKじょうしょうち。" }, 
			new string[] { "DPOT", "DPOT(Damage POtion cool Time)\n\nダメージポーションのクールタイム。" }, 
			new string[] { "GPOV", "GPOV(Guard POtion Value)\n\nガードポーションのDEFじょうしょうち。" }, 
			new string[] { "GPOT", "GPOT(Guard POtion cool Time)\n\nガードポーションのクールタイム。" }, 
			new string[] { "DMG", "DMG(Damage)\n\nてきにあたえるダメージがぞうかします。" }, 
			new string[] { "GRD", "GRD(Guard)\n\nてきからうけるダメージがげんしょうします。" }, 
			new string[] { "GU", "GU(Gold Up)\n\nてきげきたいじにドロップするゴールドがぞうかします。" }, 
			new string[] { "AHV", "AHV(Auto Heal Value)\n\nHPのしぜんかいふくりょう。" }, 
			new string[] { "HPRU", "HPRU(HP Ratio Up)\n\nHPひりつアップ。\nLv10ごとにHPがぞうかする。" }, 
			new string[] { "ATKRU", "ATKRU(ATK Ratio Up)\n\nATKひりつアップ。\nLv10ごとにATKがぞうかする。" }, 
			new string[] { "DEFRU", "DEFRU(DEF Ratio Up)\n\nDEFひりつアップ。\nLv10ごとにDEFがぞうかする。" }, 
			new string[] { "HITRU", "HITRU(HIT Ratio Up)\n\nHITひりつアップ。\nLv10ごとにHITがぞうかする。" }, 
			new string[] { "AVORU", "AVORU(AVO Ratio Up)\n\nAVOひりつアップ。\nLv10ごとにAVOがぞうかする。" }, 
			new string[] { "CCRU", "CCRU(CC Ratio Up)\n\nCCひりつアップ。\nLv10ごとにCCがぞうかする。" }, 
			new string[] { "CDRU", "CDRU(CD Ratio Up)\n\nCDひりつアップ。\nLv10ごとにCDがぞうかする。" }, 
			new string[] { "CRRU", "CRRU(CR Ratio Up)\n\nCRひりつアップ。\nLv10ごとにCRがぞうかする。" }
		};
		// msg must be set before any row is built, since every button listener writes to it; Bg
		// comes from the Window base.
		this.msg = Bg.Find("Msg/Text").GetComponent<UnityEngine.UI.Text>();
		UnityEngine.Transform root = this.Bg.Find("ButtonList/Viewport/Content");
		UnityEngine.GameObject prefab = Resources.Load<UnityEngine.GameObject>("Prefabs/TeItem");
		// i steps by two because each TeItem row holds Button0 and Button1. For example, i = 32
		// puts entry 32 (CDRU) on Button0 and entry 33 (CRRU) on Button1.
		for (int i = 0; i < terms.Length; i += 2)
		{
			UnityEngine.Transform row = InvokeCtrl.Ins.Inst(prefab);
			for (int j = 0; j < 2; j++)
			{
				int no = i + j;
				// Only the second slot can run past the end, so with an odd count the last row's
				// Button1 is hidden. For example, with 35 entries, i = 34 and j = 1 give no = 35
				// and the button is hidden.
				if (no >= terms.Length)
				{
					ViewCtrl.SetActive(row.Find("Button1"), false);
				}
				else
				{
					string termName = string.Empty + terms[no][0];
					UnityEngine.UI.Button bt = row.Find("Button" + j.ToString()).GetComponent<UnityEngine.UI.Button>();
					bt.transform.Find("Text").GetComponent<UnityEngine.UI.Text>().text = termName;
					// no is declared inside the loop, so each delegate captures its own copy and
					// shows its own button's explanation, not the last index.
					bt.onClick.AddListener(delegate
					{
						AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
						this.msg.text = terms[no][1];
					});
				}
			}
			// Passing false keeps the row's local layout values rather than its world position
			// when it moves under the scroll content.
			row.SetParent(root, false);
		}
	}

	protected override string WinName
	{
		get
		{
			return "TermWindow";
		}
	}

	public static TermWindow Ins
	{
		get
		{
			if (instance == null)
			{
				instance = new TermWindow();
			}
			return instance;
		}
	}

	public void DestroyIns()
	{
		instance = null;
	}

	/// <summary>
	/// Nothing is refreshed on show; all content is built once in the constructor.
	/// </summary>
	protected override void AfterShowWindow()
	{
	}
}
