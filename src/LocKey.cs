/*
 * Enumerates the keys used to look up localized text, grouped by screen: dialogs, message windows,
 * ranking, GUI help, item details, purchase logs, gacha and shop entries.
 */
using UnityEngine;
using SWorker;

/// <summary>
/// ローカライズ用のキー
/// </summary>
public enum LocKey {
    /// <summary>
    /// Members take implicit values from 0 in declaration order, so NONE is 0 and inserting a key
    /// anywhere shifts every later value; anything that stores or indexes by the number would then
    /// point at a different key.
    /// </summary>
    NONE,
    //ダイアログ通常
    GAME_T, TWEET_ANDROID, TWEET_IOS,
	//ウィンドウメッセージ
	MW_T_CONFIRM, MW_T_NOTICE, MW_T_PLEASE,
	MW_M_FAILD_ADS, MW_M_GET_LOGIN_COIN, MW_M_GET_WS, MW_M_GET_LEAVE, MW_M_APP_EXIT, MW_M_NEW_VERSION,
	MW_M_SHOP_BUY_CLOSE, MW_M_EQ_DISMANTLE, MW_M_EQ_BATCH_DISMANTLE, MW_M_REVIEW, MW_M_PET_FULL, MW_M_PET_MAX, MW_M_PET_OUT,
	//ランキング + ランキングやめるときのやつ(ランキングの中に入れるのも、なんか違うし)
	RW_M_RANK, RW_EM_FAILD, RW_M_TWEET1, RW_M_TWEET2, RCW_M_TWEET,
	//GUI関係
	GW_T_FIRST, GW_M_FIRST,                  GW_T_CHARA, GW_M_CHARA,             GW_T_EQUIPMENT, GW_M_EQUIPMENT,
	GW_T_EXCHANGE, GW_M_EXCHANGE,            GW_T_SHOP, GW_M_SHOP,    		     GW_T_GACHA, GW_M_GACHA,
	GW_T_SETTING, GW_M_SETTING,              GW_T_RANKING, GW_M_RANKING,         GW_T_ARCHIVE, GW_M_ARCHIVE,
	GW_T_CODE, GW_M_CODE,                    GW_T_RECODE, GW_M_RECODE,           GW_T_LVUP, GW_M_LVUP,
	//装備アイテム詳細
	EI_DESC,
	//ドラゴン説明
	EI_GC, EI_EGG, EI_GOLDEGG,
	EI_BO, EI_BOAS, EI_BOHEAL, EI_BOSPD,
	EI_PO_VAL, EI_PO_COT, EI_PO_DUR,
	//アイテムを買ったときのログ
	ITEM_EQMS, ITEM_WS, ITEM_RS, ITEM_BAG, ITEM_EGG, ITEM_DM, ITEM_GOLDEGG, ITEM_GCNO, ITEM_GCRA,
	ITEM_PO_HP, ITEM_PO_DMGUP, ITEM_PO_DMGCUT,
	//ガチャの詳細
	GACHA_M_1, GACHA_M_2, GACHA_M_3, GACHA_M_4, GACHA_M_5,
	//ショップ商品
	SI_TI_N_DIAMOND, SI_TI_D_DIAMOND, SI_TI_N_GOLD, SI_TI_D_GOLD, SI_TI_N_MAX_SPEED, SI_TI_D_MAX_SPEED, SI_TI_BUYBTN_TEXT,
	/// <summary>
	/// Shop keys mostly pair an _N_ and a _D_ entry per item, while SI_ST_D_EGG and SI_ST_D_GOLDEGG
	/// stand alone.
	/// </summary>
	SI_SP_N_GOLDUP, SI_SP_D_GOLDUP, SI_SP_N_REINCARNATION_UP, SI_SP_D_REINCARNATION_UP, SI_SP_N_BATTLE_FEATHER, SI_SP_D_BATTLE_FEATHER, SI_SP_N_PROTECT_FEATHER, SI_SP_D_PROTECT_FEATHER,
	SI_SP_N_PET_EXPAND, SI_SP_D_PET_EXPAND, SI_SP_N_AUTO_DISMANTLE, SI_SP_D_AUTO_DISMANTLE, SI_SP_N_SYNTHESIS_BOOK, SI_SP_D_SYNTHESIS_BOOK, SI_SP_N_FUSION_BOOK, SI_SP_D_FUSION_BOOK,
	SI_ST_N_COORD1, SI_ST_D_COORD1, SI_ST_N_COORD2, SI_ST_D_COORD2, SI_ST_N_COORD3, SI_ST_D_COORD3, SI_ST_N_COORD4, SI_ST_D_COORD4, SI_ST_N_COORD5, SI_ST_D_COORD5,
	SI_ST_N_REMOVALSTONE, SI_ST_D_REMOVALSTONE, SI_ST_D_EGG, SI_ST_D_GOLDEGG,
}
