/*
 * Holds the fixed table of pet species and answers lookups by id and by rate. The table is built
 * once, in the private constructor, the first time Ins is read, and each entry loads its two
 * sprites at that moment. Pet reads its species through Get on every property access.
 * PetManager.Create picks a species by passing a rolled rate to GetBaseIds. DestroyIns drops the
 * cached instance, so the next Ins access builds a fresh table and reloads every sprite.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PetBaseDefine
{
  /// <summary>
  /// Id 0 is the species that PetManager.GetPet gives the placeholder pet it returns for an empty
  /// team slot.
  /// </summary>
  private const int NONE = 0;

  private static PetBaseDefine instance;

  private List<PetBase> petBaseList;

  private PetBaseDefine()
  {
    petBaseList = new List<PetBase>();
    // This entry has rate 0, so GetBaseIds(0) returns only id 0 and its RateString is empty; both
    // weight arrays in PetManager.Create hold 0 at index 0.
    petBaseList.Add(new PetBase(NONE, 0, string.Empty, 0, PetBase.ValTypes.ATK));
    // Entries are grouped by rate, and ids follow the stat type across all groups: 1-8 HP, 10-17
    // ATK, 20-27 HIT, 30-37 AGI, 40-45 CC, 50-57 DEF, 60-65 CD, 70-75 CR, and 300-307 for rate 5.
    petBaseList.Add(new PetBase(1, 1, "スライム", 25, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(2, 1, "メロン", 25, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(10, 1, "スケルトン", 25, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(11, 1, "ボーン", 25, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(20, 1, "スネイク", 10, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(21, 1, "シャーク", 10, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(30, 1, "スパイダー", 10, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(31, 1, "スパイス", 10, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(50, 1, "クラブ", 25, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(51, 1, "カボレヤ", 25, PetBase.ValTypes.DEF));

    // Rate 2 doubles every rate-1 base value and adds CC, CD and CR species, which rate 1 lacks.
    petBaseList.Add(new PetBase(3, 2, "ナスライム", 50, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(4, 2, "パプリカ", 50, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(12, 2, "ゴンタ", 50, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(13, 2, "カルシウム", 50, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(22, 2, "ソリッド", 20, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(23, 2, "セルパン", 20, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(32, 2, "アレニェ", 20, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(33, 2, "ラーニョ", 20, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(52, 2, "タバラ", 50, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(53, 2, "ズワイ", 50, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(40, 2, "キャタピ", 1, PetBase.ValTypes.CC));
    petBaseList.Add(new PetBase(41, 2, "ワーム", 1, PetBase.ValTypes.CC));
    petBaseList.Add(new PetBase(60, 2, "ゴーレム", 5, PetBase.ValTypes.CD));
    petBaseList.Add(new PetBase(61, 2, "ロック", 5, PetBase.ValTypes.CD));
    petBaseList.Add(new PetBase(70, 2, "ホース", 5, PetBase.ValTypes.CR));
    petBaseList.Add(new PetBase(71, 2, "アロゴ", 5, PetBase.ValTypes.CR));

    // Base values keep rising with rate: HP, ATK and DEF go 25, 50, 100, 200, 400 from rate 1 to
    // 5, HIT and AGI go 10, 20, 40, 80, 150, CC goes 1, 2, 4, 8, and CD and CR go 5, 10, 20, 40.
    petBaseList.Add(new PetBase(5, 3, "オレンジ", 100, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(6, 3, "レモン", 100, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(14, 3, "ホネホネ", 100, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(15, 3, "ブロック", 100, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(24, 3, "ジムグリ", 40, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(25, 3, "ヒバカリ", 40, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(34, 3, "スピン", 40, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(35, 3, "アラクネ", 40, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(54, 3, "アブラ", 100, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(55, 3, "ハナサキ", 100, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(42, 3, "オビカレハ", 2, PetBase.ValTypes.CC));
    petBaseList.Add(new PetBase(43, 3, "ニャキ", 2, PetBase.ValTypes.CC));
    petBaseList.Add(new PetBase(62, 3, "シュタイン", 10, PetBase.ValTypes.CD));
    petBaseList.Add(new PetBase(63, 3, "ピエール", 10, PetBase.ValTypes.CD));
    petBaseList.Add(new PetBase(72, 3, "ソーライヤ", 10, PetBase.ValTypes.CR));
    petBaseList.Add(new PetBase(73, 3, "ゴトランド", 10, PetBase.ValTypes.CR));

    // Some ids here are listed out of numeric order; Get matches by id, so order only shows in the
    // array GetBaseIds(4) returns.
    petBaseList.Add(new PetBase(7, 4, "ソーダ", 200, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(8, 4, "オニギリ", 200, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(17, 4, "トグロ", 200, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(16, 4, "カロン", 200, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(27, 4, "ソリッド", 80, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(26, 4, "カイドウ", 80, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(37, 4, "アシダカ", 80, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(36, 4, "アダンソン", 80, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(57, 4, "カンケル", 200, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(56, 4, "シエ", 200, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(44, 4, "ラオペ", 4, PetBase.ValTypes.CC));
    petBaseList.Add(new PetBase(45, 4, "オルーガ", 4, PetBase.ValTypes.CC));
    petBaseList.Add(new PetBase(64, 4, "ピエドラ", 20, PetBase.ValTypes.CD));
    petBaseList.Add(new PetBase(65, 4, "サクムス", 20, PetBase.ValTypes.CD));
    petBaseList.Add(new PetBase(74, 4, "マンガルラ", 20, PetBase.ValTypes.CR));
    petBaseList.Add(new PetBase(75, 4, "マスタング", 20, PetBase.ValTypes.CR));

    // Rate 5 has one species per stat type, so GetBaseIds(5) returns eight ids.
    petBaseList.Add(new PetBase(300, 5, "クロマメ", 400, PetBase.ValTypes.HP));
    petBaseList.Add(new PetBase(301, 5, "レガシー", 400, PetBase.ValTypes.ATK));
    petBaseList.Add(new PetBase(302, 5, "ケクロプス", 150, PetBase.ValTypes.HIT));
    petBaseList.Add(new PetBase(303, 5, "ナクア", 150, PetBase.ValTypes.AGI));
    petBaseList.Add(new PetBase(304, 5, "オモシガニ", 400, PetBase.ValTypes.DEF));
    petBaseList.Add(new PetBase(305, 5, "テツコ", 8, PetBase.ValTypes.CC));
    petBaseList.Add(new PetBase(306, 5, "シャクジ", 40, PetBase.ValTypes.CD));
    petBaseList.Add(new PetBase(307, 5, "ブケパロス", 40, PetBase.ValTypes.CR));
  }

  /// <summary>
  /// Built on first read; later reads return the same table until DestroyIns clears it.
  /// </summary>
  public static PetBaseDefine Ins
  {
    get
    {
      if (instance == null) {
        instance = new PetBaseDefine();
      }
      return instance;
    }
  }

  public void DestroyIns()
  {
    instance = null;
  }

  /// <summary>
  /// Linear search for the first match, or null when no entry has that id; every id in the table is
  /// distinct, so the first match is the only one.
  /// </summary>
  public PetBase Get(int id)
  {
    return petBaseList.FirstOrDefault(petBase => petBase.Id == id);
  }

  /// <summary>
  /// Ids come back in table order; rate 1 gives the ten ids 1, 2, 10, 11, 20, 21, 30, 31, 50, 51,
  /// and a rate with no entries gives an empty array.
  /// </summary>
  public int[] GetBaseIds(int rate)
  {
    return petBaseList.Where(e => e.Rate == rate).Select(e => e.Id).ToArray();
  }
}
