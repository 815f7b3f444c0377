/*
 * Keeps a fixed, in-memory table of equipment definitions and answers lookups on it through one
 * shared instance that is created lazily. The private constructor fills a list with a placeholder
 * entry for id 0, followed by weapon, armor, shield and accessory rows for rates 1 to 10. Only the
 * constructor adds entries, and no code removes them. Callers reach the table through Ins, which
 * builds it on first access and reuses it until DestroyIns clears the static reference. Get finds
 * one entry by id. The two GetBaseIds overloads return the ids at a given rate, optionally
 * narrowed to one type, in the order the constructor added them.
 */
using System.Collections.Generic;
using System.Linq;

public class EquipmentBaseDefine {

	/// <summary>
	/// NONE serves as both the id and the rate of the placeholder row. So Get(0) and GetBaseIds(0)
	/// both reach that single entry instead of finding nothing.
	/// </summary>
	const int NONE = 0;
	/// <summary>
	/// Holds the shared table between calls to Ins. It is null before the first access and again
	/// after DestroyIns, so every reader between those two points sees the same list.
	/// </summary>
	static EquipmentBaseDefine instance;

	/// <summary>
	/// Written only by the constructor and read by Get and both GetBaseIds overloads. List order is
	/// insertion order, which is why the id arrays come back in the sequence the rows are written
	/// below. Every lookup is a linear scan over all 181 entries: the placeholder plus 18 rows for
	/// each of the 10 rates.
	/// </summary>
	List<EquipmentBase> eqBaseList;

	/// <summary>
	/// The constructor has default member access and is therefore private, so instances come only
	/// through Ins. Each row passes, in order, the id, the rate, a name string, a numeric value,
	/// the equipment type and the stat type that value applies to.
	/// </summary>
	EquipmentBaseDefine ()
	{
		eqBaseList = new List<EquipmentBase> ();

		// Placeholder row with id 0, rate 0, an empty name and a value of 0. Because it is a
		// Weapon/ATK row at rate 0, GetBaseIds(0) and GetBaseIds(0, EquipmentBase.Types.Weapon)
		// both return [0]. GetBaseIds(0, EquipmentBase.Types.Armor) returns an empty array.
		eqBaseList.Add (new EquipmentBase (NONE, NONE, string.Empty, 0, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		// Weapon ids follow 1000 + rate × 100 + position, so rate 1 covers 1100 to 1104 and rate
		// 10 covers 2000 to 2004. Each rate has five weapons, all adding to ATK. The rate is a
		// separate literal argument and is not derived from the id, so any edited id must be kept
		// in step with its rate by hand.
		eqBaseList.Add (new EquipmentBase (1100, 1, "てつのけん", 16, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1101, 1, "かじやのけん", 13, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1102, 1, "いしのけん", 10, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1103, 1, "みずのけん", 19, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1104, 1, "たびびとのけん", 22, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		// At rate 1 the weapon values do not follow id order (16, 13, 10, 19, 22). From rate 2
		// onward they rise by a fixed step per position, for example 50, 56, 62, 68, 74 here and
		// 150 to 198 in steps of 12 at rate 3.
		eqBaseList.Add (new EquipmentBase (1200, 2, "ウォーターブレイド", 50, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1201, 2, "シルバーブレイド", 56, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1202, 2, "アイアンブレイド", 62, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1203, 2, "アクアブレイド", 68, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1204, 2, "サンブレイド", 74, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (1300, 3, "やみのつるぎ", 150, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1301, 3, "まぞくのつるぎ", 162, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1302, 3, "かぜのつるぎ", 174, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1303, 3, "けんしのつるぎ", 186, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1304, 3, "だいちのつるぎ ", 198, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (1400, 4, "アモール", 400, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1401, 4, "プリモ", 420, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1402, 4, "エメ", 440, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1403, 4, "アマンテ", 460, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1404, 4, "テゾーロ", 480, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (1500, 5, "プホイニクス", 800, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1501, 5, "ジャール", 830, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1502, 5, "アインホルン", 860, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1503, 5, "ウニコルノ", 890, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1504, 5, "ツェンタウア", 920, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (1600, 6, "コスモ", 1300, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1601, 6, "ガラクシア", 1340, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1602, 6, "ステルラ", 1380, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1603, 6, "アステール", 1420, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1604, 6, "トラバンド", 1460, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (1700, 7, "ソール", 2000, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1701, 7, "セレーネ", 2050, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1702, 7, "アレース", 2100, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1703, 7, "メルクリウス", 2150, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1704, 7, "ヴィネーラ", 2200, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (1800, 8, "リオン", 3000, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1801, 8, "リーブラ", 3100, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1802, 8, "ヴェルソー", 3200, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1803, 8, "カプリコルノ", 3300, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1804, 8, "ヘメーロス", 3400, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (1900, 9, "レテュ", 8000, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1901, 9, "ポワヴロン", 8200, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1902, 9, "ポモドーロ", 8400, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1903, 9, "ブラッシカ", 8600, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (1904, 9, "チュトリオーロ", 8800, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		eqBaseList.Add (new EquipmentBase (2000, 10, "アヴィディテ", 20000, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (2001, 10, "パレス", 20400, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (2002, 10, "ラージュ", 20800, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (2003, 10, "ジャルジ", 21200, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (2004, 10, "アロガン", 21600, EquipmentBase.Types.Weapon, EquipmentBase.ValTypes.ATK));

		//Armor
		eqBaseList.Add (new EquipmentBase (3100, 1, "ボロボロのよろい", 10, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		// Armor ids follow 3000 + rate × 100 + position, running from 3100 to 4004, with five rows
		// per rate. Every armor row uses EquipmentBase.Types.Armor with DEF, so armor and shields
		// feed the same stat type.
		eqBaseList.Add (new EquipmentBase (3101, 1, "いしのよろい", 11, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3102, 1, "ぬののふく", 13, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3103, 1, "ぬののまんと", 15, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3104, 1, "かわのよろい", 16, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (3200, 2, "どうのよろい", 25, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3201, 2, "ライトアーマー", 28, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3202, 2, "ぼうだんシャツ", 31, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3203, 2, "ジーメイル", 34, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3204, 2, "グレーローブ", 37, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (3300, 3, "シーローブ", 75, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3301, 3, "メタルアーマー", 81, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3302, 3, "まぞくのふく", 87, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3303, 3, "せんしのチョッキ", 93, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3304, 3, "メタルベスト", 99, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (3400, 4, "ラグー", 200, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3401, 4, "エトノス", 210, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3402, 4, "アリーニョ", 220, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3403, 4, "セクンダ", 230, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3404, 4, "パステール", 240, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		// The rate 5 armor rows are not added in id order, because 3503 comes first. GetBaseIds(5,
		// EquipmentBase.Types.Armor) therefore returns [3503, 3500, 3501, 3502, 3504]. A caller
		// that picks by array index sees this order, not a sorted one.
		eqBaseList.Add (new EquipmentBase (3503, 5, "パテッラ", 400, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3500, 5, "ラガヌム", 415, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3501, 5, "ポーティオ", 430, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3502, 5, "コペルト", 445, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3504, 5, "テネドール", 460, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (3600, 6, "コール", 770, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3601, 6, "テスタ", 790, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3602, 6, "セレーブロ", 810, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3603, 6, "カルワリア", 750, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3604, 6, "オス", 830, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (3700, 7, "ゲレンク", 1000, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3701, 7, "サニュイス", 1025, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3702, 7, "ハウト", 1050, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3703, 7, "ムスクロ", 1075, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3704, 7, "ネルウス", 1100, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (3800, 8, "エポール", 1500, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3801, 8, "アルム", 1550, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3802, 8, "ウェンテル", 1600, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3803, 8, "クルース", 1650, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3804, 8, "ピエーデ", 1700, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (3900, 9, "アピウム", 4000, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3901, 9, "オベルジーヌ", 4100, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3902, 9, "バルダーヌ", 4200, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3903, 9, "サナオーリア", 4300, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (3904, 9, "ツヴィーベル", 4400, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (4000, 10, "グロトネリーア", 10000, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (4001, 10, "アロガンシア", 10200, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (4002, 10, "エンビディア", 10400, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (4003, 10, "エノホ", 10600, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (4004, 10, "ペレサ", 10800, EquipmentBase.Types.Armor, EquipmentBase.ValTypes.DEF));

		//Shield
		eqBaseList.Add (new EquipmentBase (5100, 1, "おなべのふた", 10, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		// Shield ids follow 5000 + rate × 100 + position, running from 5100 to 6002, with only
		// three rows per rate. So GetBaseIds(rate, EquipmentBase.Types.Shield) returns three ids
		// for each rate from 1 to 10, while weapons, armor and accessories return five.
		eqBaseList.Add (new EquipmentBase (5101, 1, "アイアンシールド", 15, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5102, 1, "いしのたて", 13, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5200, 2, "せいどうのたて", 25, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5201, 2, "しゃくどうのたて", 31, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5202, 2, "クロウシールド", 37, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5300, 3, "まどうしのたて", 75, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5301, 3, "ベアーガード", 87, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5302, 3, "ボーンシールド", 99, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5400, 4, "キーネシス", 200, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5401, 4, "モース", 220, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5402, 4, "グライデン", 240, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5500, 5, "オレイエ", 400, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5501, 5, "ローディスク", 430, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5502, 5, "フォルリー", 460, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5600, 6, "イスベルク", 770, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5601, 6, "グレッチャー", 810, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5602, 6, "フリジット", 830, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5700, 7, "テンパレット", 1000, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5701, 7, "エクアトーレ", 1050, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5702, 7, "トロピコ", 1100, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5800, 8, "エールデ", 1500, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5801, 8, "レクールソス", 1600, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5802, 8, "アンビエンテ", 1700, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (5900, 9, "クノープラウホ", 4000, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5901, 9, "ギサンテ", 4200, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (5902, 9, "グレイン", 4400, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		eqBaseList.Add (new EquipmentBase (6000, 10, "レイジ", 10000, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (6001, 10, "スロース", 10400, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (6002, 10, "アロガンス", 10800, EquipmentBase.Types.Shield, EquipmentBase.ValTypes.DEF));

		//Accessory
		eqBaseList.Add (new EquipmentBase (7100, 1, "ちからのゆびわ", 10, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		// Accessory ids follow 7000 + rate × 100 + position, running from 7100 to 8004. Each rate
		// has one row per stat type in the order ATK, HP, DEF, HIT, AVO, and all five share one
		// value: 10 at rate 1, 200 at rate 5, 3000 at rate 10. In this table the last digit of an
		// accessory id alone tells which stat it raises, for example 7303 is HIT at rate 3.
		// Accessories are the only rows whose stat type varies within a rate.
		eqBaseList.Add (new EquipmentBase (7101, 1, "いのちのゆびわ", 10, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7102, 1, "まもりのゆびわ", 10, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7103, 1, "めいちゅうのゆびわ", 10, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7104, 1, "かいひのゆびわ", 10, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7200, 2, "アタックバングル", 20, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7201, 2, "ライフバングル", 20, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7202, 2, "ディフェンスバングル", 20, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7203, 2, "ヒットバングル", 20, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7204, 2, "イベイジョンバングル", 20, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7300, 3, "バトルサークル", 40, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7301, 3, "エメラルドサークル", 40, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7302, 3, "プロテクトサークル", 40, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7303, 3, "ショットサークル", 40, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7304, 3, "エーサークル", 40, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7400, 4, "ムジカ", 100, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7401, 4, "モルソー", 100, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7402, 4, "プライルード", 100, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7403, 4, "ジュンフォニー", 100, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7404, 4, "パルティシオン", 100, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7500, 5, "オルガヌム", 200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7501, 5, "ストリングズ", 200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7502, 5, "フィアート", 200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7503, 5, "バテーリア", 200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7504, 5, "ウィオリナ", 200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7600, 6, "テンポ",　350, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7601, 6, "クリーマ", 350, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7602, 6, "シエル", 350, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7603, 6, "セレーノ", 350, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7604, 6, "ヌプラード", 350, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7700, 7, "ニュアージュ", 500, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7701, 7, "ジュビア", 500, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7702, 7, "ウール", 500, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7703, 7, "インベル", 500, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7704, 7, "シャウアー", 500, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7800, 8, "トルメンタ", 800, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7801, 8, "ウラガーノ", 800, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7802, 8, "モンズーン", 800, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7803, 8, "プリズ", 800, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7804, 8, "カルム", 800, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (7900, 9, "オリュザ", 1200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (7901, 9, "ヴァイツェン", 1200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (7902, 9, "ホルデウム", 1200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (7903, 9, "ファリーナ", 1200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (7904, 9, "センテーノ", 1200, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

		eqBaseList.Add (new EquipmentBase (8000, 10, "アロガンツ", 3000, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.ATK));
		eqBaseList.Add (new EquipmentBase (8001, 10, "アイファズフト", 3000, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HP));
		eqBaseList.Add (new EquipmentBase (8002, 10, "ヴート", 3000, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.DEF));
		eqBaseList.Add (new EquipmentBase (8003, 10, "トレークハイト", 3000, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.HIT));
		eqBaseList.Add (new EquipmentBase (8004, 10, "ギーア", 3000, EquipmentBase.Types.Accessory, EquipmentBase.ValTypes.AVO));

	}

	/// <summary>
	/// Creates the table on first read and returns that same object on every later read until
	/// DestroyIns runs. Building it adds every row above, so the first access costs more than later
	/// ones.
	/// </summary>
	public static EquipmentBaseDefine Ins
	{
		get
		{
			// A null reference means either that no access has happened yet or that DestroyIns was
			// called. In both cases the constructor rebuilds the full list from scratch.
			if (instance == null)
			{
				instance = new EquipmentBaseDefine ();
			}

			return instance;
		}
	}
	/// <summary>
	/// Drops only the static reference. Code that already stored the old instance keeps using its
	/// list. The next Ins read builds a new, separate instance with the same rows, because the
	/// constructor always adds the same fixed entries.
	/// </summary>
	public void DestroyIns()
	{
		instance = null;
	}

	/// <summary>
	/// Scans in insertion order and returns the first entry whose Id equals the argument. Get(0)
	/// returns the placeholder, and Get(1203) returns the rate 2 weapon with value 68. An id
	/// missing from the table, such as 1105 or a negative number, yields FirstOrDefault's default,
	/// which is null when EquipmentBase is a class, so callers need to check the result before
	/// using it.
	/// </summary>
	public EquipmentBase Get(int id)
	{
		// The predicate compares only the id. If two rows ever shared an id, only the one added
		// earlier could be returned here.
		return eqBaseList.FirstOrDefault (eq => eq.Id == id);
	}

	/// <summary>
	/// Returns the ids of all types at the given rate, in insertion order, as a new array on each
	/// call. Any rate from 1 to 10 gives 18 ids: five weapons, five armors, three shields and five
	/// accessories, starting with 1100 to 1104 for rate 1. Rate 0 gives only [0], and a rate
	/// outside 0 to 10 gives an empty array, not null.
	/// </summary>
	public int[] GetBaseIds(int rate)
	{
		return eqBaseList.Where (e => e.Rate == rate).Select (e => e.Id).ToArray ();
	}

	/// <summary>
	/// Uses the same filter as the one-argument overload, narrowed to a single type. For example,
	/// rate 3 with Shield gives [5300, 5301, 5302], and rate 3 with Accessory gives [7300, 7301,
	/// 7302, 7303, 7304]. A type with no row at that rate gives an empty array.
	/// </summary>
	public int[] GetBaseIds(int rate, EquipmentBase.Types type)
	{
		// Both conditions must hold for an entry to be kept. ToArray copies the selected ids into
		// a fresh array, so a caller that changes the returned array leaves the table untouched.
		return eqBaseList.Where (e => e.Rate == rate && e.Type == type).Select (e => e.Id).ToArray ();
	}
}
