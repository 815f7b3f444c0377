/*
 * Loads icon sprites whose Resources path is built from an IconTypes member name.
 */
using UnityEngine;

public class ImgCtrl {

	/// <summary>
	/// Member names are part of the asset paths, so renaming one, including spellings such as
	/// Posion or BattleFeater, breaks its icon unless the sprite file is renamed too.
	/// </summary>
	public enum IconTypes {
		Diamond				,								//	0	
		LoginCoin			,								//	1	
		EqMagicScroll		,								//	2	
		BraveStone			,								//	3	
		RemovalStone		,								//	4	
		GachaSR				,								//	5	
		GachaRare			,								//	6	
		Posion				,								//	7	
		Lock				,								//	8	
		UnLock				,								//	9	
		GoldUp				,								//	10	
		Reincarnation		,								//	11	
		GetEq				,								//	12	
		DropTreasure		,								//	13	
		Hammer				,								//	14	
		PlayTime			,								//	15	
		Ads					,								//	16	
		Enemy				,								//	17	
		Stage				,								//	18	
		Egg					,								//	19	
		EggGold				,								//	20	
		Bag					,								//	21	
		BookHp				,								//	22	
		BookAtk				,								//	23	
		BookDef				,								//	24	
		BookHit				,								//	25	
		BookAgi				,								//	26	
		BookCc				,								//	27	
		BookCd				,								//	28	
		BookCr				,								//	29	
		BookAs				,								//	30	
		BookSpd				,								//	31	
		BookHeal			,								//	32	
		GoldWing			,								//	33	
		ReincarnationWing	,								//	34	
		BattleFeater		,								//	35	
		ProtectFeater		,								//	36	
		PetFood				,								//	37	
		AutoBag				,								//	38	
		BookFusion			,								//	39	
		BookSynthesis		,								//	40	
		Coord1				,								//	41	
		Coord2				,								//	42	
		Coord3				,								//	43	
		Coord4				,								//	44	
		Coord5				,								//	45	
		PotionHeal			,								//	46	
		PotionDamageCut		,								//	47	
		PotionDamageUp		,								//	48	
		PotionSpeed			,								//	49	
		Kari				,								//	50	
	}

	public static Sprite GetIcon( IconTypes type ){

		// For example, GoldUp loads Sprites/Icon/IconGoldUp; Resources.Load returns null when no
		// sprite has that path.
		return Resources.Load<Sprite>("Sprites/Icon/Icon" + type.ToString());
	}
}
