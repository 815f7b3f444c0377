/*
 * Holds the single Chara restored from one saved string and is the way other code changes it:
 * level-ups paid from Cdm.Ins.Gold, stat increases paid from Chara.Sp, equipment changes, damage
 * modifiers and reincarnation. Most changes write the character back under one save key through
 * Save. Several also set IsUpdateChara, so a view that polls that flag knows to redraw.
 */
using System;
using UnityEngine;
using DG.Tweening;
using System.Linq;

/// <summary>
/// キャラ管理クラス
/// </summary>
public class CharaManager {

    private const string SAVE_CM_CHARA = "chamch";

    // singletonパターン
    static CharaManager instance = null;
    /// <summary>
    /// Runs once per instance, when Ins is first read; if nothing is saved under the key, Chara
    /// receives an empty string.
    /// </summary>
    CharaManager() {
        Chara = new Chara(
            SaveDataCtrl.GetString(SAVE_CM_CHARA, string.Empty)
        );
    }
    public static CharaManager Ins {
        get {
            // 存在しない場合は新しく生成
            if (instance == null) {
                instance = new CharaManager();
            }
            return instance;
        }
    }
    /// <summary>
    /// Clears the cached instance, so the next Ins access builds a new one and reloads the
    /// character from save data.
    /// </summary>
    public void DestroyIns() {
        instance = null;
    }

    /// <summary>
    /// キャラ
    /// </summary>
    public Chara Chara { get; private set; }

    /// <summary>
    /// フラグ/キャラ更新
    /// </summary>
    public bool IsUpdateChara { get; set; }

    /// <summary>
    /// [Get] 次のレベルアップに必要な金額
    /// </summary>
    public string GetNeedLvUpGold(int upLv) {
        return NumCvt.Long2String(NeedLvUpGold(upLv));
    }

    /// <summary>
    /// [Get] 装備しているアイテムのID
    /// </summary>
    public int[] GetEquipmentIds() {
        return Chara.EqIds;
    }

    /// <summary>
    /// 名前を設定
    /// </summary>
    public void SetName(string name) {
        Chara.SetName(name);
        Save();
    }

    /// <summary>
    /// 指定したアイテムを装備しているか判定
    /// </summary>
    public bool IsEquip(int id) {
        // 武器、防具、盾、アクセの装備中のアイテムのIDに含まれていれば true
        return GetEquipmentIds().Contains(id);
    }

    /// <summary>
    /// レベルアップ可能
    /// </summary>
    public bool CanLvUp(int upLv) {
        // 次のレベルアップに必要なお金と所持金から判定
        return NeedLvUpGold(upLv) <= Cdm.Ins.Gold;
    }

    /// <summary>
    /// ステータスアップ可能
    /// </summary>
    public bool CanStatusUp(long upVal) {
        return upVal <= Chara.Sp;
    }

    /// <summary>
    /// 次のレベルアップに必要なお金
    /// </summary>
    public long NeedLvUpGold(int upLv) {
        // A zero or negative upLv never enters the loop, so the cost is 0.
        long gold = 0;
        // 必要なお金の合計を計算
        for (int i = 0; i < upLv; i++) {
            // The step from level L to L+1 costs 12*L + (long)(5*(L-1)^1.8). From Lv 1 with upLv 2
            // that is 12 + 0 = 12, plus 24 + 5 = 29, for a total of 41.
            gold += 12 * (Chara.Lv + i) + (long)(5 * Math.Pow(Chara.Lv + i - 1, 1.8f));
        }
        return gold;
    }

    /// <summary>
    /// レベルアップ
    /// </summary>
    public void LvUp(int upLv) {
        // アップしただけ
        for (int i = 0; i < upLv; i++) {
            // Each level is checked and paid for separately, so asking for 10 levels with gold for
            // only 3 raises 3. Save still runs even when none succeed.
            if (CanLvUp(1)) {
                // 所持金から減らす
                Cdm.Ins.Gold -= NeedLvUpGold(1);
                Chara.LevelUp();
            }
        }
        IsUpdateChara = true;
        Save();
    }

    /// <summary>
    /// ステータスアップ
    /// </summary>
    public void StatusUp(Status.Sub type, long upVal) {
        // アップしただけ
        for (int i = 0; i < upVal; i++) {
            // Points are spent one at a time, so an upVal larger than Sp applies only as many
            // points as Sp allows.
            if (CanStatusUp(1)) {
                Chara.StatusUp(type, 1);
            }
        }
        IsUpdateChara = true;
        Save();
    }

    /// <summary>
    /// 指定装備の装備・非装備切り替え
    /// </summary>
    public void SetEquipment(EquipmentBase.Types type, bool isEquip, int id, int num = 0) {
        Chara.SetEquipment(type, isEquip, id, num);
        Chara.UpdateStatus();
        Save();
    }

    /// <summary>
    /// 与えるダメージアップ
    /// </summary>
    public void SetDamageUp(float upVal) {
        // Unlike the other changes, the two damage setters do not call Save; the change is only
        // flagged for redraw.
        Chara.DmgUpPercent += upVal;
        IsUpdateChara = true;
    }

    /// <summary>
    /// 受けるダメージカット
    /// </summary>
    public void SetDamageCut(float cutVal) {
        Chara.DmgCutPercent += cutVal;
        IsUpdateChara = true;
    }

    /// <summary>
    /// 転生
    /// </summary>
    public void Reincarnation() {
        Chara.Reincarnation();
        IsUpdateChara = true;
        Save();
    }

    public void Save() {
        // キャラ名、LV、SP、強さ、ステータス、所持している装備を保存
        SaveDataCtrl.SetString(SAVE_CM_CHARA, Chara.SaveData);
    }
}
