/*
 * Pairs an enemy id with its name and loads its A and B sprites from Resources on every read.
 */
using UnityEngine;

public class EnemyBase {
  public EnemyBase(int id, string name) {
    this.Id = id;
    this.Name = name;
  }
  public int Id { get; private set; }
  public string Name { get; private set; }
  public Sprite ImageA { get { return Resources.Load<Sprite>("Sprites/En/En" + Id + "_A"); } }
  public Sprite ImageB { get { return Resources.Load<Sprite>("Sprites/En/En" + Id + "_B"); } }
}
