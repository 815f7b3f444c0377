/// <summary>
/// Holds a stage's number, enemy and base gold, and gives a randomized gold payout.
/// </summary>
public class Stage
{
  private Enemy enemy;

  public Stage(int no, long gold, Enemy enemy)
  {
    this.No = no;
    this.BaseGold = gold;
    this.enemy = enemy;
  }

  public int No { get; private set; }

  public long BaseGold { get; private set; }

  public Enemy Enemy => this.enemy;

  /// <summary>
  /// Adds roughly ±10%; for example, a BaseGold of 1000 passes -100 and 100 to RndCtrl.GetValue.
  /// </summary>
  public long Gold => this.BaseGold + (long) RndCtrl.GetValue(-(int) ((float) this.BaseGold * 0.1f), (int) ((float) this.BaseGold * 0.1f));
}
