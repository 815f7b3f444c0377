/*
 * Tracks which help guides the player has already seen, stored as one saved string. GuideDefine
 * builds a fresh Guide for each of the twelve Guide.Types values. GuideManager loads that list on
 * first Ins access and marks the saved entries as shown. Showed marks one guide and rewrites the
 * whole record.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class Guide {
	public enum Types {
		First,		// 初めて
		Chara,		// キャラ
		Equipment,	// 防具
		Exchange,	// 交換
		Shop,		// 商会
		Gacha,		// 召喚
		Setting,	// 設定
		Ranking,	// ランキング
		Archive,	// アーカイブ
		Code,		// コード
		Recode,		// 再契約
		LvUp		// レベルアップ
	}

	public Types Type { get; private set; }
	public bool IsShowed { get; private set; }
	public string Title { get; private set; }
	public string Message { get; private set; }

	/// <summary>
	/// IsShowed starts false and ShowedMessage only ever sets it true; nothing here resets it.
	/// </summary>
	public Guide(Types type, string title, string message) {
		Type = type;
		Title = title;
		Message = message;
		IsShowed = false;
	}

	public void ShowedMessage() { IsShowed = true; }
}

public class GuideDefine {
	public static List<Guide> Get(){
		// Titles and messages are read through Loc when the list is built, so they use the
		// language active at that moment.
		var items = new List<Guide> {
			new Guide(Guide.Types.First, Loc.Ins.Get(LocKey.GW_T_FIRST), Loc.Ins.Get(LocKey.GW_M_FIRST)),
			new Guide(Guide.Types.Chara, Loc.Ins.Get(LocKey.GW_T_CHARA), Loc.Ins.Get(LocKey.GW_M_CHARA)),
			new Guide(Guide.Types.Equipment, Loc.Ins.Get(LocKey.GW_T_EQUIPMENT), Loc.Ins.Get(LocKey.GW_M_EQUIPMENT)),
			new Guide(Guide.Types.Exchange, Loc.Ins.Get(LocKey.GW_T_EXCHANGE), Loc.Ins.Get(LocKey.GW_M_EXCHANGE)),
			new Guide(Guide.Types.Shop, Loc.Ins.Get(LocKey.GW_T_SHOP), Loc.Ins.Get(LocKey.GW_M_SHOP)),
			new Guide(Guide.Types.Gacha, Loc.Ins.Get(LocKey.GW_T_GACHA), Loc.Ins.Get(LocKey.GW_M_GACHA)),
			new Guide(Guide.Types.Setting, Loc.Ins.Get(LocKey.GW_T_SETTING), Loc.Ins.Get(LocKey.GW_M_SETTING)),
			new Guide(Guide.Types.Ranking, Loc.Ins.Get(LocKey.GW_T_RANKING), Loc.Ins.Get(LocKey.GW_M_RANKING)),
			new Guide(Guide.Types.Archive, Loc.Ins.Get(LocKey.GW_T_ARCHIVE), Loc.Ins.Get(LocKey.GW_M_ARCHIVE)),
			new Guide(Guide.Types.Code, Loc.Ins.Get(LocKey.GW_T_CODE), Loc.Ins.Get(LocKey.GW_M_CODE)),
			new Guide(Guide.Types.Recode, Loc.Ins.Get(LocKey.GW_T_RECODE), Loc.Ins.Get(LocKey.GW_M_RECODE)),
			new Guide(Guide.Types.LvUp, Loc.Ins.Get(LocKey.GW_T_LVUP), Loc.Ins.Get(LocKey.GW_M_LVUP))
		};

		return items;
	}
}

public class GuideManager {
	private const string SAVE_GUIDE_DATA = "SAVE_GUIDE_DATA";
	private const char SD1 = ',';
	private const char SD2 = ';';

	/// <summary>
	/// Expands to "{0},{1};", so every entry ends with a semicolon.
	/// </summary>
	[SerializeField]
	private string saveFormat = "{0}" + SD1 + "{1}" + SD2;

	private static GuideManager instance;

	private List<Guide> guideList;

	private GuideManager() {
		guideList = GuideDefine.Get();

		// 過去データ読込
		var guide = SaveDataCtrl.GetString(SAVE_GUIDE_DATA, string.Empty);
		if (guide != string.Empty) {
			var lines = guide.Split(SD2);
			// Stops one short of the end because the trailing semicolon leaves an empty last
			// element: "0,True;1,False;" splits into "0,True", "1,False" and "".
			for (var i = 0; i < lines.Length - 1; i++){
				var split = lines[i].Split(SD1);

				// Entries with an unknown type number are skipped. bool.Parse accepts the True and
				// False text that Showed writes.
				var item = guideList.FirstOrDefault(g => (int) g.Type == int.Parse(split[0]));
				if (item != null && bool.Parse(split[1])) {
					item.ShowedMessage();
				}
			}
		}
	}

	public static GuideManager Ins {
		get {
			if (instance == null) {
				instance = new GuideManager();
			}
			return instance;
		}
	}

	public void DestroyIns() { instance = null; }

	// ガイド情報を取得
	public Guide Get(Guide.Types type) {
		return guideList.FirstOrDefault(g => g.Type == type);
	}

	// ガイド表示済み
	public void Showed(Guide.Types type) {
		// Get finds a guide for every defined type, since GuideDefine covers them all. The full
		// list is then written again, not just the changed entry.
		Get(type).ShowedMessage();

		// データ保存
		var text = string.Empty;
		foreach (var guide in guideList) {
			text += string.Format(saveFormat, ((int) guide.Type).ToString(), guide.IsShowed.ToString()); // 1行ずつ追加
		}
		SaveDataCtrl.SetString(SAVE_GUIDE_DATA, text);
	}
}
