/*
 * Plays the game's background music and one-shot sound effects through two AudioSources found
 * under the Audio object, and keeps their volumes in saved settings. Start binds the sources and
 * restores both volumes, using 0.5 when nothing is saved. ChangeBgm, SetVolume, GetVolume and Play
 * all depend on Start having run. Other code reaches the component through the cached Ins lookup,
 * and Play maps Sound values to clips assigned in the inspector.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class AudioCtrl : MonoBehaviour {

	// SE
	public enum Sound {
		/// <summary>
		/// Bgm and BgmBoss have no case in Play and fall to its default log; music is switched by
		/// ChangeBgm instead.
		/// </summary>
		Bgm						,	//	0
		BgmBoss					,	//	1
		Button					,	//	2
		MenuBotton				,	//	3
		LvUpButton				,	//	4
		StatusUpButton			,	//	5
		EquipButton				,	//	6
		CancelButton			,	//	7
		ShopBuyButton			,	//	8
		Damage					,	//	9
		DamageCritical			,	//	10
		DamageEn				,	//	11
		DamageEnCritical		,	//	12
		DamageMiss				,	//	13
		GetGold					,	//	14
		GetTreasure				,	//	15
		Move					,	//	16
		HpHeal					,	//	17
		Message					,	//	18
		GachaOpen				,	//	19
		GachaGet				,	//	20
		Reincarnation			,	//	21
		Warning					,	//	22
	}

	// 音量種別
	public enum Type {
		Bgm						,	//	0
		Se						,	//	1
	}

	// ボリューム情報保存用キー
	public const string SAVE_AC_BGM_VOL = "SAVE_AC_BGM_VOL";
	/// <summary>
	/// Changing either key string makes the previously saved volume unreachable, so Start falls
	/// back to 0.5.
	/// </summary>
	private const string SAVE_AC_SE_VOL = "SAVE_AC_SE_VOL";

	// インスタンス
	private static AudioCtrl instance;

	// オーディオソース
	private AudioSource bgm;	// オーディオソースBgm
	private AudioSource se;		// オーディオソースSe

	// BGM
	public AudioClip Bgm;
	public AudioClip BgmBoss;	
	// SE
	public AudioClip MenuButton;				// ボタン音
	public AudioClip Button;					// ボタン音
	public AudioClip LvUpButton;				// LvUPボタン音
	public AudioClip StatusUpButton;			// ステータスアップボタン音
	public AudioClip EquipButton;				// 装備ボタン音
	public AudioClip CancelButton;				// キャンセルボタン音
	public AudioClip ShopBuyButton;				// ショップ購入ボタン音
	public AudioClip Damage;					// ダメージ音
	public AudioClip DamageCritical;			// ダメージ(クリティカル)音
	public AudioClip DamageEn;					// 攻撃ダメージ音
	public AudioClip DamageEnCritical;			// 攻撃ダメージ(クリティカル)音
	public AudioClip DamageMiss;				// ダメージ(ミス)音
	public AudioClip GetGold;					// 金獲得音
	public AudioClip GetTreasure;				// 宝箱獲得音
	public AudioClip Move;						// 移動音
	public AudioClip HpHeal;					// HP回復音
	public AudioClip Message;					// メッセージ表示音
	public AudioClip GachaOpen;					// ガチャ開封音
	public AudioClip GachaGet;					// ガチャゲット音
	public AudioClip Reincarnation;				// 転生音
	public AudioClip Warning;					// 警告音

	// コンストラクタをprivateにすることで、外部からのインスタンス化を防ぐ
	private AudioCtrl() {}

	private void Start () {

		// These are scene hierarchy paths; if either child is missing, GameObject.Find returns
		// null and GetComponent throws.
		bgm = GameObject.Find( "Audio/Bgm" ).GetComponent<AudioSource>();
		se  = GameObject.Find( "Audio/Se"  ).GetComponent<AudioSource>();

		bgm.volume = SaveDataCtrl.GetFloat( SAVE_AC_BGM_VOL , 0.5f );
		se .volume = SaveDataCtrl.GetFloat( SAVE_AC_SE_VOL  , 0.5f );
	}

	// 外部から呼出す為の静的インスタンス
	public static AudioCtrl Ins {
		get { 
			if (instance == null) {
				// Looked up once and cached; after the Audio object is destroyed, Unity's null
				// check makes the next access search again.
				instance = GameObject.Find("Audio").GetComponent<AudioCtrl>();
			}
			return instance;
		}
	}

	// 引数のSceneTypeのBGM再生
	public void ChangeBgm(Gm.StageTypes type){

		// Only Boss stages get BgmBoss; every other stage type shares Bgm.
		AudioClip cl = ( type == Gm.StageTypes.Boss ) ? BgmBoss : Bgm;

		// Skips the restart when that clip is already loaded, so moving between two normal stages
		// keeps the track playing from its current point.
		if( cl != bgm.clip ){
			bgm.clip = cl;
			bgm.Play();
		}
	}

	public void SetVolume(Type type , bool isUp ){

		AudioSource cu = ( type == Type.Bgm ) ? bgm : se;
		string keyStr  = ( type == Type.Bgm ) ? SAVE_AC_BGM_VOL : SAVE_AC_SE_VOL;
		float up = isUp ? 0.1f : -0.1f;

		// Rounding to one decimal makes repeated steps land on tenths (0.5 → 0.6 → 0.7) instead of
		// accumulating float error.
		cu.volume = (float)Math.Round( cu.volume + up  , 1 );

		// Saved at once so the new level survives a restart and is read back by Start.
		SaveDataCtrl.SetFloat( keyStr , cu.volume );
	} 

	public string GetVolume(Type type) {

		AudioSource cu = ( type == Type.Bgm ) ? bgm : se;
		// Returns the float as text, for example "0.6" after one step up from the default.
		return cu.volume.ToString();
	}

	public void Play(Sound so) {
		switch (so) {
			case Sound.MenuBotton			: se.PlayOneShot(MenuButton);			break;
			case Sound.Button				: se.PlayOneShot(Button);				break;
			case Sound.LvUpButton			: se.PlayOneShot(LvUpButton);			break;
			case Sound.StatusUpButton		: se.PlayOneShot(StatusUpButton);		break;
			case Sound.EquipButton			: se.PlayOneShot(EquipButton);			break;
			case Sound.CancelButton			: se.PlayOneShot(CancelButton);			break;
			case Sound.ShopBuyButton		: se.PlayOneShot(ShopBuyButton);		break;
			case Sound.Damage				: se.PlayOneShot(Damage);				break;
			case Sound.DamageCritical		: se.PlayOneShot(DamageCritical);		break;
			case Sound.DamageEn				: se.PlayOneShot(DamageEn);				break;
			case Sound.DamageEnCritical		: se.PlayOneShot(DamageEnCritical);		break;
			case Sound.DamageMiss			: se.PlayOneShot(DamageMiss);			break;
			case Sound.GetGold				: se.PlayOneShot(GetGold);				break;
			case Sound.GetTreasure			: se.PlayOneShot(GetTreasure);			break;
			case Sound.Move					: se.PlayOneShot(Move);					break;
			case Sound.HpHeal				: se.PlayOneShot(HpHeal);				break;
			case Sound.Message				: se.PlayOneShot(Message);				break;
			case Sound.GachaOpen			: se.PlayOneShot(GachaOpen);			break;
			case Sound.GachaGet				: se.PlayOneShot(GachaGet);				break;
			case Sound.Reincarnation		: se.PlayOneShot(Reincarnation);		break;
			case Sound.Warning				: se.PlayOneShot(Warning);				break;
				
			// Reached by Bgm, BgmBoss and any Sound value added without a case; nothing plays,
			// only a log line.
			default:
				Debug.Log( "未実装:" + so.ToString() );
				break;
		}
	}
}
