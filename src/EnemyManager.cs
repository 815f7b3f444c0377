/*
 * Holds the current enemy, which is taken from the stage definition for Cdm.Ins.StageNo and given
 * its type by InitEnemy.
 */
using CodeStage.AntiCheat.ObscuredTypes;

public class EnemyManager {
  private static EnemyManager instance;

  private EnemyManager() {
  }

  public static EnemyManager Ins {
    get {
      if (instance == null) {
        instance = new EnemyManager();
      }
      return instance;
    }
  }

  public void DestroyIns() {
    instance = null;
  }

  public Enemy Enemy { get; private set; }

  public void InitEnemy() {
    Enemy = StageDefine.Ins.Get(Cdm.Ins.StageNo).Enemy;
    // A Boss or SubBoss stage gets its strong enemy only when EnemuCnt is exactly 4; any other
    // count or stage type gets Nomal.
    if(Gm.Ins.StageType == Gm.StageTypes.Boss && Cdm.Ins.EnemuCnt == 4) {
      Enemy.SetType(Enemy.Types.Boss);
    } else if (Gm.Ins.StageType == Gm.StageTypes.SubBoss && Cdm.Ins.EnemuCnt == 4) {
      Enemy.SetType(Enemy.Types.SubBoss);
    } else {
      Enemy.SetType(Enemy.Types.Nomal);
    }
  }
}
