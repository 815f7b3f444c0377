/*
 * A table of five enemy bases with ids 0 to 4, built on the first read of Ins and kept from then
 * on.
 */
using System.Collections.Generic;
using System.Linq;

public class EnemyBaseDefine {
  private static EnemyBaseDefine instance;

  private List<EnemyBase> eList;

  private EnemyBaseDefine() {
    eList = new List<EnemyBase>();
    eList.Add(new EnemyBase(0, "スライム"));
    eList.Add(new EnemyBase(1, "レッドスライム"));
    eList.Add(new EnemyBase(2, "グリーンスライム"));
    eList.Add(new EnemyBase(3, "ドラゴン"));
    eList.Add(new EnemyBase(4, "スケルトン"));
  }

  public static EnemyBaseDefine Ins {
    get {
      if (instance == null) {
        instance = new EnemyBaseDefine();
      }
      return instance;
    }
  }

  public int ListCount { get { return eList.Count; } }

  public EnemyBase Get(int id) {
    // Returns the first entry with this id, or null when none matches, for example Get(7).
    return eList.FirstOrDefault((EnemyBase e) => e.Id == id);
  }
}
