/*
 * Builds one equipment record from a rarity rate, name, base value, slot type and stat kind, and
 * derives its upgrade, dismantle, refine and stone amounts from the rate. The constructor is the
 * only place any property is set, since every setter is private. The sprite is loaded from
 * Resources by id during construction. Currency and cost amounts are held in the anti-cheat
 * library's obscured types.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
//ステータスの数値を管理しているクラス
public class EquipmentBase
{
    /// <summary>
    /// None is the first member, so default(Types) is None.
    /// </summary>
    public enum Types
    {
        None,
        Weapon,
        Armor,
        Shield,
        Accessory,
        Pet
    }
    /// <summary>
    /// Tells which stat BaseVal belongs to; the members are used as they stand.
    /// </summary>
    public enum ValTypes
    {
        HP,
        ATK,
        DEF,
        HIT,
        AVO,
        CC,
        CD,
        CR
    }
    public int Id { get; private set; }
    public int Rate { get; private set; }
    public string Name { get; private set; }
    public long BaseVal { get; private set; }
    public Types Type { get; private set; }
    public ValTypes ValType { get; private set; }
    public Sprite Image { get; private set; }
    /// <summary>
    /// Holds one star per rate level, empty for rate 0, and null for rates outside 0 to 10.
    /// </summary>
    public string RateString { get; private set; }
    public ObscuredLong BaseLvUpGold { get; private set; }
    public ObscuredInt RemovalStone { get; private set; }
    public ObscuredInt DismantleBraveStone { get; private set; }
    public ObscuredInt RefineBraveStone { get; private set; }
    public ObscuredInt MareiCaveStone { get; private set; }

    public EquipmentBase(int id, int rate, string name, long baseVal, Types type, ValTypes valType)
    {
        Id = id;
        Rate = rate;
        Name = name;
        BaseVal = baseVal;
        Type = type;
        ValType = valType;
        // The float product is truncated toward zero, so rate 3 gives 4.5 and then 4, and rate 1
        // gives 1.
        RemovalStone = (int)(Rate * 1.5f);
        MareiCaveStone = Rate * 2;
        // For id 12 the path is "Sprites/Eq/Eq12"; Resources.Load returns null when no sprite
        // exists there.
        Image = Resources.Load<Sprite>("Sprites/Eq/Eq" + Id.ToString());

        // Rates outside 0 to 10 fall to default, which leaves BaseLvUpGold, DismantleBraveStone,
        // RefineBraveStone and RateString unassigned.
        switch (rate)
        {
            case 0:
                // Rate 0 costs and yields nothing.
                BaseLvUpGold = 0;
                DismantleBraveStone = 0;
                RateString = string.Empty;
                RefineBraveStone = 0;
                break;
            case 1:
                // BaseLvUpGold and DismantleBraveStone match at each rate. The RefineBraveStone
                // multiplier steps up in bands: 50 for rates 1 to 3, 80 for 4 to 5, 120 for 6 to
                // 7, 150 for 8 to 9 and 200 for 10, so rate 6 gives 720.
                BaseLvUpGold = 1;
                DismantleBraveStone = 1;
                RateString = "★";
                RefineBraveStone = Rate * 50;
                break;
            case 2:
                BaseLvUpGold = 3;
                DismantleBraveStone = 3;
                RateString = "★★";
                RefineBraveStone = Rate * 50;
                break;
            case 3:
                BaseLvUpGold = 7;
                DismantleBraveStone = 7;
                RateString = "★★★";
                RefineBraveStone = Rate * 50;
                break;
            case 4:
                BaseLvUpGold = 15;
                DismantleBraveStone = 15;
                RateString = "★★★★";
                RefineBraveStone = Rate * 80;
                break;
            case 5:
                BaseLvUpGold = 30;
                DismantleBraveStone = 30;
                RateString = "★★★★★";
                RefineBraveStone = Rate * 80;
                break;
            case 6:
                BaseLvUpGold = 70;
                DismantleBraveStone = 70;
                RateString = "★★★★★★";
                RefineBraveStone = Rate * 120;
                break;
            case 7:
                BaseLvUpGold = 100;
                DismantleBraveStone = 100;
                RateString = "★★★★★★★";
                RefineBraveStone = Rate * 120;
                break;
            case 8:
                BaseLvUpGold = 200;
                DismantleBraveStone = 200;
                RateString = "★★★★★★★★";
                RefineBraveStone = Rate * 150;
                break;
            case 9:
                BaseLvUpGold = 400;
                DismantleBraveStone = 400;
                RateString = "★★★★★★★★★";
                RefineBraveStone = Rate * 150;
                break;
            case 10:
                BaseLvUpGold = 1000;
                DismantleBraveStone = 1000;
                RateString = "★★★★★★★★★★";
                RefineBraveStone = Rate * 200;
                break;


            default:
                // Only logs, so construction still succeeds.
                Debug.Log("未実装");
                break;


        }
    }

}
