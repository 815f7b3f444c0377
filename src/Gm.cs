/*
 * Runs the shared game-loop state as a lazily created singleton. The constructor runs on the first
 * Gm.Ins access and sets up ads, the login and leave rewards, a version check, and the saved
 * potion timers and unlock flags. The stage flow moves through Types values set by SetType,
 * DiedEnemy, GetTreasureAfter, ClearStage and DieChara, while PopUp pauses it for talk popups and
 * switches to Playback when they close. Heal, DmgUp and DmgCut stamp end times against
 * UnbiasedTime and write all five through Save, which the constructor reads back in the same
 * order. OpenDropTreasure rolls the chest rewards and adds them to Cdm.
 */
using System;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Gm {
	/// <summary>
	/// Separator for the saved timer string. It must match the commas in saveFormat, because the
	/// constructor splits the saved value on it.
	/// </summary>
	private const char SD = ',';

	public enum Types {
		None,			// なし
		StartStage,		// ステージ初期化中
		CharaToWait,	// キャラ移動中（待機場所へ）
		CharaWalk,		// キャラ移動中
		Battle,			// 戦闘中
		CharaDied,		// キャラ死亡中
		EnemyDied,		// 敵死亡中
		GetTreasure,	// 宝箱獲得中
		CharaToEnd,		// キャラ移動中（終了場所へ）
		Reincarnation,	// 転生確認中
		Pause,			// ポップアップ中（一時停止）
		Playback		// ポップアップ中（再開始）
	}

	/// <summary>
	/// Backing field for Ins. DestroyIns sets it to null, so the next Ins access runs the
	/// constructor again and repeats its popups, reward checks and save reads.
	/// </summary>
	private static Gm instance;

	public Gv Gv;

	/// <summary>
	/// Save fills the five placeholders in this order: heal cooldown, guard active, guard cooldown,
	/// damage-up active, damage-up cooldown. The constructor reads indexes 0 to 4 in that same
	/// order, so the two must change together.
	/// </summary>
	[SerializeField]
	private string saveFormat = "{0},{1},{2},{3},{4}";

	private const string SAVE_GM_TIME = "SAVE_GM_TIME";
	private const string SAVE_GM_GUARD_PORTION = "SAVE_GM_GUARD_PORTION";
	private const string SAVE_GM_DAMAGE_PORTION = "SAVE_GM_DAMAGE_PORTION";

	/// <summary>
	/// Stage numbers that StageType reports as Boss. Any other multiple of ten counts as a SubBoss.
	/// </summary>
	[SerializeField]
	private int[] bossStage = { 20, 50, 100, 200, 300, 400, 500, 600, 700, 800, 900, 1000, 1100, 1200, 1300, 1400, 1500, 1600, 1700, 1800, 1900, 2000, 2100, 2200, 2300, 2400, 2500, 2600, 2700, 2800, 2900, 3000 };

	public enum StageTypes 
    {
		Nomal,
        SubBoss,
        Boss,	
	}

	/// <summary>
	/// Each field holds the moment an effect or cooldown ends. With no saved data they stay at the
	/// DateTime default, so every Is check below reads false.
	/// </summary>
	private DateTime healCoolTime;		// 体力回復アイテムクールタイム
	private DateTime dmgUpCoolTime;		// ダメージ増大アイテムクールタイム
    private DateTime dmgCutCoolTime;    // ダメージ軽減アイテムクールタイム
	private DateTime dmgUpUsingTime;	// ダメージ増大アイテム使用中
    private DateTime dmgCutUsingTime;   // ダメージ軽減アイテム使用中

	private Gm() {
		SetType(Types.StartStage);
		AdsManager.Ins.Init();
		// Looks up the scene object named GameViewer. Gm.Ins must first be touched while that
		// object exists: otherwise Find returns null and GetComponent throws.
		Gv = GameObject.Find("GameViewer").GetComponent<Gv>();
		int point;
		// When LoginBounus returns true, its out value is the coin amount placed into the
		// steward's message.
		if (LoginManager.Ins.LoginBounus(out point)) {
			var talks = new System.Collections.Generic.List<Talk>();
			talks.Add(new Talk(Talk.Type.Steward, string.Format(Loc.Ins.Get(LocKey.MW_M_GET_LOGIN_COIN), point)));
			PopUpManager.Ins.Show(talks);
		}

		if (Cdm.Ins.DebugFlag) {
            // ランキング登録はしない
		} else {
			CmnCtrl.SetRanking();
		}

		// The callback runs when the version request finishes. The reply is split on commas, and
		// its second field is taken as the latest version.
		CmnCtrl.GetAppVersion((status, respData) => {
			if (status == Communication.Status.Success) {
				var fields = respData.Split(',');
				TemporaryData.LatestGameVersion = fields[1];

				// System.Version compares part by part, so 1.10 is newer than 1.9. Both strings
				// must parse as versions, or the Version constructor throws.
				if (new Version(TemporaryData.NowGameVersion) < new Version(TemporaryData.LatestGameVersion)) {
					MessageWindow.Ins.ShowYesNoWindow(Loc.Ins.Get(LocKey.MW_T_NOTICE), Loc.Ins.Get(LocKey.MW_M_NEW_VERSION), () => 
					{
						Url.Open(Url.Site.GooglePlay);
					});
				} else if (Cdm.Ins.CanReview) {
					// The review prompt appears only when no update is pending. Accepting it adds
					// 200 diamonds before opening the store link through Url.Open.
					MessageWindow.Ins.ShowYesNoWindow(Loc.Ins.Get(LocKey.MW_T_PLEASE), string.Format(Loc.Ins.Get(LocKey.MW_M_REVIEW), 200), () => 
					{
						Cdm.Ins.Diamond += 200;
						Url.Open(Url.Site.GooglePlay);
						EffectCtrl.Ins.GetMessage(string.Empty, string.Empty, 200.ToString(), string.Empty, string.Empty);
					});
					// This runs right after the prompt is shown and outside its callback, so the
					// review offer is marked done whether the player accepts or not.
					Cdm.Ins.CompleteReview();
				}
			}
		});

		LeaveBonus.Ins.Init(elapsedTime => 
        {
			// The gold per elapsed unit is the current stage's Gold divided by 120, and the
			// elapsed value is capped at 21600. For Gold 600 and an elapsed value of 30000, 5 *
			// 21600 gives 108000 gold; an elapsed value of 100 gives 500.
			var leavePoint = (StageDefine.Ins.Get((int) Cdm.Ins.StageNo).Gold) / 120f;

			var min6Time = elapsedTime < 21600 ? elapsedTime : 21600;
			var val = (long) (leavePoint * min6Time);

			// Nothing is granted when the truncated amount is zero. The notice is skipped while
			// another message window is open, but the gold is still added.
			if (0 < val) {
				Cdm.Ins.Gold += val;
				if (!MessageWindow.Ins.IsShowed) {
					MessageWindow.Ins.ShowOkWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), string.Format(Loc.Ins.Get(LocKey.MW_M_GET_LEAVE), NumCvt.Long2String(val)));
				}
			}
		});

		// Restores the five end moments written by Save. A stored value with fewer than five
		// fields, or with a non-numeric field, makes the indexing or long.Parse throw.
		var saveTime = SaveDataCtrl.GetString(SAVE_GM_TIME, string.Empty);
		if (saveTime != string.Empty) {
			var time = saveTime.Split(SD);
			healCoolTime = DateTime.FromBinary(long.Parse(time[0]));
			dmgCutUsingTime = DateTime.FromBinary(long.Parse(time[1]));
			dmgCutCoolTime = DateTime.FromBinary(long.Parse(time[2]));
			dmgUpUsingTime = DateTime.FromBinary(long.Parse(time[3]));
			dmgUpCoolTime = DateTime.FromBinary(long.Parse(time[4]));
		}

		// Unlock flags for the two potions. The stage 10 and stage 20 start talks in ShowPopUp set
		// them true.
		IsOnGuardPortion = SaveDataCtrl.GetBool(SAVE_GM_GUARD_PORTION, false);
		IsOnDamagePortion = SaveDataCtrl.GetBool(SAVE_GM_DAMAGE_PORTION, false);
	}

	public static Gm Ins {
		get {
			if (instance == null) {
				instance = new Gm();
			}
			return instance;
		}
	}

	public void DestroyIns() { instance = null; }

	/// <summary>
	/// Each check is true while the current UnbiasedTime reading is before the stored end moment.
	/// </summary>
	public bool IsHealCoolTime { get { return UnbiasedTime.Instance.Now() < healCoolTime; } }
	public bool IsDmgUpCoolTime { get { return UnbiasedTime.Instance.Now() < dmgUpCoolTime; } }
	public bool IsDmgUpUsingTime { get { return UnbiasedTime.Instance.Now() < dmgUpUsingTime; } }
    public bool IsGuardCoolTime { get { return UnbiasedTime.Instance.Now() < dmgCutCoolTime; } }
    public bool IsGuardUsingTime { get { return UnbiasedTime.Instance.Now() < dmgCutUsingTime; } }

    /// <summary>
    /// Remaining whole seconds, truncated toward zero. The value turns negative once the end moment
    /// has passed; the matching Is property tells whether the timer is still running.
    /// </summary>
    public long HealCoolTime { get { return (long) (healCoolTime - UnbiasedTime.Instance.Now()).TotalSeconds; } }
	public long DmgUpCoolTime { get { return (long) (dmgUpCoolTime - UnbiasedTime.Instance.Now()).TotalSeconds; } }
	public long DmgUpUsingTime { get { return (long) (dmgUpUsingTime - UnbiasedTime.Instance.Now()).TotalSeconds; } }
	public long GuardCoolTime { get { return (long) (dmgCutCoolTime - UnbiasedTime.Instance.Now()).TotalSeconds; } }
	public long GuardUsingTime { get { return (long) (dmgCutUsingTime - UnbiasedTime.Instance.Now()).TotalSeconds; } }

	public bool IsOnGuardPortion { get; private set; }
    public bool IsOnDamagePortion { get; private set; }
    /// <summary>
    /// Changed only inside Gm, through SetType and PopUp.
    /// </summary>
    public Types Type { get; private set; }
    /// <summary>
    /// Holds the state PopUp saw just before switching to Pause. The close handler sets Playback
    /// and does not restore this value.
    /// </summary>
    public Types TmpType { get; private set; }
	public bool IsDropTreasure { get; set; }

    // 現在のステージタイプ
    public StageTypes StageType {
		get {
			// Boss membership is checked first, so 50 is a Boss even though it is a multiple of
			// ten. Stages 40 and 3100 are SubBoss, and 45 is Nomal.
			var type = StageTypes.Nomal;
			if (bossStage.Contains((int)Cdm.Ins.StageNo)) {
				type = StageTypes.Boss;
			} else if ((int)Cdm.Ins.StageNo % 10 == 0) {
				type = StageTypes.SubBoss;
			}
			return type;
		}
	}

	public void Init() {
	}

	// ゲームタイプを設定
	public void SetType(Types type) {
		Type = type;
	}

	// 体力回復アイテムだ
	public void Heal() {
		// Does nothing during the cooldown. The cooldown ends PO_HEAL_COOLTIME's Val plus Hpot
		// seconds from now. The value passed to SetHp is MaxHp times (PO_HEAL_VALUE's Val / 100 +
		// Hpov): MaxHp 1000, Val 30 and Hpov 0.1 give 400.
		if (!IsHealCoolTime) {
			healCoolTime = UnbiasedTime.Instance.Now().AddSeconds(ExchangeManager.Ins.GetItem(ExchangeDefine.PO_HEAL_COOLTIME).Val + (int) CharaManager.Ins.Chara.Hpot);
			CharaManager.Ins.Chara.SetHp((long) (CharaManager.Ins.Chara.MaxHp * (ExchangeManager.Ins.GetItem(ExchangeDefine.PO_HEAL_VALUE).Val / 100f + CharaManager.Ins.Chara.Hpov)));
			Save();
		}
	}

	// ダメージ増大アイテムだ
	public void DmgUp() {
		// The cooldown end is measured from the same start as the active end, so it covers the
		// active period too. A 30 second effect with 60 seconds of cooldown (item Val plus Dpot)
		// blocks reuse for 90 seconds.
		if (!IsDmgUpCoolTime) {
			var time = ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGUP_USINGTIME).Val;
			var coolTime = ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGUP_COOLTIME).Val + (int) CharaManager.Ins.Chara.Dpot;

			dmgUpUsingTime = UnbiasedTime.Instance.Now().AddSeconds(time);
			dmgUpCoolTime = UnbiasedTime.Instance.Now().AddSeconds(time + coolTime);
			Save();
		}
	}

    // ダメージカットアイテムだ
    public void DmgCut() {
        // Works like DmgUp, using the DMGCUT items and Gpot, and fills the guard timers that
        // IsGuardUsingTime and IsGuardCoolTime read.
        if (!IsGuardCoolTime) {
            var time = ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGCUT_USINGTIME).Val;
            var coolTime = ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGCUT_COOLTIME).Val + (int)CharaManager.Ins.Chara.Gpot;

            dmgCutUsingTime = UnbiasedTime.Instance.Now().AddSeconds(time);
            dmgCutCoolTime = UnbiasedTime.Instance.Now().AddSeconds(time + coolTime);
            Save();
        }
    }

    // ポップアップ表示
    public void ShowPopUp(int id, Action action = null) {
		// With a nonzero AllEnemyCnt the talk goes through PopUp. With zero it is only recorded
		// through TalkManager.Showed: it is never displayed, and action is not run.
		if (Cdm.Ins.AllEnemyCnt != 0) {
			PopUp(id, action);
		} else {
			TalkManager.Ins.Showed(id);
		}
	}

	// ポップアップ表示
	public void ShowPopUp() {
		// Once the rebirth talk is shown, the milestones below show again.
		if (0 < Cdm.Ins.ReincarnationCnt && !TalkManager.Ins.IsShowed(TalkDefine.TALK_REINCARNATION)) {
			// Branches are tried in order, and at most one talk opens per call. Stages 10 and 20
			// appear twice: with EnemuCnt 5 after the fifth kill, and with EnemuCnt 0 at stage
			// start.
			PopUp(TalkDefine.TALK_REINCARNATION);

		} else if (Cdm.Ins.StageNo == 1 && Cdm.Ins.EnemuCnt == 0) {
			PopUp(TalkDefine.TALK_FIRST);

		} else if (Cdm.Ins.StageNo == 10 && Cdm.Ins.EnemuCnt == 5) {
			PopUp(TalkDefine.TALK_SUBBOSS_DIED);

		} else if (Cdm.Ins.StageNo == 20 && Cdm.Ins.EnemuCnt == 5) {
			PopUp(TalkDefine.TALK_20BOSS_DIED, () => {
				// The pet reward runs only from the close callback, so it comes when the talk
				// closes.
				GetWindow.Show(PetManager.Ins.Create(PetManager.CreateTypes.Nomal));
			});

		} else if (Cdm.Ins.StageNo == 30 && Cdm.Ins.EnemuCnt == 5) {
			PopUp(TalkDefine.TALK_30BOSS_DIED);

		} else if (Cdm.Ins.StageNo == 50 && Cdm.Ins.EnemuCnt == 5) {
			// The second argument is the diamond reward that BossPopUp adds when the talk closes.
			BossPopUp(TalkDefine.TALK_50BOSS_DIED, 30);

		} else if (Cdm.Ins.StageNo == 100 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_100BOSS_DIED, 50);

		} else if (Cdm.Ins.StageNo == 200 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_200BOSS_DIED, 80);

		} else if (Cdm.Ins.StageNo == 300 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_300BOSS_DIED, 100);

		} else if (Cdm.Ins.StageNo == 400 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_400BOSS_DIED, 120);

		} else if (Cdm.Ins.StageNo == 500 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_500BOSS_DIED, 200);

		} else if (Cdm.Ins.StageNo == 600 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_600BOSS_DIED, 3);

		} else if (Cdm.Ins.StageNo == 700 && Cdm.Ins.EnemuCnt == 5) {
			// The reward is AllShowMovie capped at 200: 45 gives 45 diamonds, and 350 gives 200.
			BossPopUp(TalkDefine.TALK_700BOSS_DIED, Math.Min((long) Cdm.Ins.AllShowMovie, 200L));

		} else if (Cdm.Ins.StageNo == 800 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_800BOSS_DIED, 100);

		} else if (Cdm.Ins.StageNo == 900 && Cdm.Ins.EnemuCnt == 5) {
			BossPopUp(TalkDefine.TALK_900BOSS_DIED, 300);

		} else if (Cdm.Ins.StageNo == 1000 && Cdm.Ins.EnemuCnt == 5) {
			PopUp(TalkDefine.TALK_1000BOSS_DIED, () => {
				// Moves past stage 1000 and marks the epilogue, then calls DestroyIns on the
				// listed singletons and loads the Loading scene.
				Cdm.Ins.EnemuCnt = 0;
				Cdm.Ins.StageNo += 1;
				TemporaryData.IsEpilogue = true;
				DestroyAllIns();
				SceneCtrl.Load(SceneCtrl.Type.Loading);
			});

		} else if (Cdm.Ins.StageNo == 10 && Cdm.Ins.EnemuCnt == 0) {
			PopUp(TalkDefine.TALK_SUBBOSS, () => {
				// Unlocks the guard potion and saves the flag at once, so the unlock survives a
				// restart.
				IsOnGuardPortion = true;
				SaveDataCtrl.SetBool(SAVE_GM_GUARD_PORTION, IsOnGuardPortion);
				Gv.UpdatePortionView();
			});

		} else if (Cdm.Ins.StageNo == 20 && Cdm.Ins.EnemuCnt == 0) {
			PopUp(TalkDefine.TALK_20BOSS, () => {
				IsOnDamagePortion = true;
				SaveDataCtrl.SetBool(SAVE_GM_DAMAGE_PORTION, IsOnDamagePortion);
				Gv.UpdatePortionView();
			});
		}
	}

	/// <summary>
	/// Shows the talk; when it closes, plays the reward effect and adds the diamonds.
	/// </summary>
	private void BossPopUp(int id, long diamond) {
		PopUp(id, () => {
			EffectCtrl.Ins.GetMessage(string.Empty, string.Empty, diamond.ToString(), string.Empty, string.Empty);
			Cdm.Ins.Diamond += diamond;
		});
	}

	private void PopUp(int id, Action action = null) {
		// A talk that IsShowed reports as shown is skipped whole, callback included, so its reward
		// is not given again.
		if (!TalkManager.Ins.IsShowed(id)) {
			TmpType = Type;
			Type = Types.Pause;
			PopUpManager.Ins.Show(id, () => {
				Type = Types.Playback;
				if (action != null) {
					action();
				}
			});
		}
	}

	// 宝箱を開けた
	public string[] OpenDropTreasure() {
		// Returns five display strings: gold, brave stone, diamond, equipment name and cave stone.
		// string.Empty means no drop, and each reward is added to Cdm as soon as it is decided.
		Cdm.Ins.AllGetTreasure++;

		var results = new string[5];
		// One roll is shared by all four chance checks, so the drops are correlated: a roll that
		// gives a diamond always meets the brave stone chance whenever diamondPer is no greater than
		// braveStonePer.
		var rnd = RndCtrl.GetValue();

		// Base chances plus the character's bonuses. SubBoss and Boss replace every chance except
		// the cave stone's with fixed values.
		var goldRate = 1;
		var braveStonePer = 0.05f + CharaManager.Ins.Chara.Tbd;
		var diamondPer = 0.01f + CharaManager.Ins.Chara.Tdd;
		var eqPer = 0.4f + CharaManager.Ins.Chara.Ted;
		var cStonePer = 0.15f + CharaManager.Ins.Chara.Tcd;

		if (EnemyManager.Ins.Enemy.Type == Enemy.Types.Boss) {
			goldRate = 10;
			braveStonePer = 1f;
			diamondPer = 1f;
			eqPer = 1f;
			// Bosses guarantee the brave stone, diamond and equipment; the cave stone chance only
			// gains a bonus, so it is guaranteed only when its sum reaches 1.
			cStonePer += 0.8f;

		} else if (EnemyManager.Ins.Enemy.Type == Enemy.Types.SubBoss) {
			goldRate = 5;
			braveStonePer = 1f;
			diamondPer = 0.2f;
			eqPer = 0.8f;
			cStonePer += 0.45f;
		}

		// 金
		var gold = StageDefine.Ins.Get((int) Cdm.Ins.StageNo).Gold * 5 * goldRate;
		// Gold is always granted: the stage's Gold times 5 times goldRate. For Gold 100, a normal
		// enemy gives 500, a SubBoss 2500 and a Boss 5000.
		results[0] = NumCvt.Long2String(gold);
		Cdm.Ins.Gold += gold;

		// ブレイブストーン
		if (rnd < braveStonePer) {
			results[1] = "1";
			Cdm.Ins.BraveStone += 1;
		} else {
			results[1] = string.Empty;
		}

		// ダイヤ
		if (rnd < diamondPer) {
			results[2] = "1";
			Cdm.Ins.Diamond += 1;
		} else {
			results[2] = string.Empty;
		}

		// 防具
		if (rnd < eqPer && EquipmentManager.Ins.CanGetEq()) {
			// Equipment needs both the roll and CanGetEq. AllGetEq counts it even if
			// auto-dismantle removes it below.
			Cdm.Ins.AllGetEq++;

			var rate = 1;
			var optionCnt = 0;
			// The StageNo tier picks the tables passed to RndCtrl.GetIndex, and the returned
			// indexes become the rate and option count for CreateEquipment. Tiers end at 100, 300,
			// 500, 700, 1000, 1500, 2000 and 3000, with one more table past 3000.
			if (Cdm.Ins.StageNo <= 100) {
				rate = RndCtrl.GetIndex(new[] {0, 80, 20});
				optionCnt = RndCtrl.GetIndex(new[] {65, 30, 5});

			} else if (Cdm.Ins.StageNo <= 300) {
				rate = RndCtrl.GetIndex(new[] { 0, 60, 25, 5 });
				optionCnt = RndCtrl.GetIndex(new[] { 30, 55, 15 });

			} else if (Cdm.Ins.StageNo <= 500) {
				rate = RndCtrl.GetIndex(new[] {0, 30, 60, 10});
				optionCnt = RndCtrl.GetIndex(new[] {20, 60, 20});

			} else if (Cdm.Ins.StageNo <= 700) {
				rate = RndCtrl.GetIndex(new[] {0, 15, 55, 20, 5});
				optionCnt = RndCtrl.GetIndex(new[] {10, 55, 30, 5});

			} else if (Cdm.Ins.StageNo <= 1000) {
				rate = RndCtrl.GetIndex(new[] {0, 10, 40, 40, 10});
				optionCnt = RndCtrl.GetIndex(new[] {10, 35, 45, 10});

			} else if (Cdm.Ins.StageNo <= 1500) {
				rate = RndCtrl.GetIndex(new[] {0, 0, 20, 50, 25, 5});
				optionCnt = RndCtrl.GetIndex(new[] {0, 35, 50, 15});

			} else if (Cdm.Ins.StageNo <= 2000) {
				rate = RndCtrl.GetIndex(new[] {0, 0, 10, 35, 45, 15, 5});
				optionCnt = RndCtrl.GetIndex(new[] {0, 20, 63, 17});

			} else if (Cdm.Ins.StageNo <= 3000) {
				rate = RndCtrl.GetIndex(new[] {0, 0, 0, 30, 40, 20, 10});
				optionCnt = RndCtrl.GetIndex(new[] {0, 15, 50, 35});

			} else {
				rate = RndCtrl.GetIndex(new[] {0, 0, 0, 20, 45, 25, 10});
				optionCnt = RndCtrl.GetIndex(new[] {0, 5, 55, 45});
			}

			var eq = EquipmentManager.Ins.CreateEquipment(rate, false, optionCnt);
			results[3] = eq.Name;

			// 自動分解処理
			if (Cdm.Ins.AutoDismantleRun && eq.Rate <= Cdm.Ins.AutoDismantleRate) {
				// Dismantles only when auto-dismantle is on, the rate is at or below
				// AutoDismantleRate, and the number of options whose BaseId is not EO_NONE is at
				// or below AutoDismantleOption. For example, rate 2 with a limit of 3, and one
				// real option with a limit of 1, is dismantled. results[3] keeps the name either
				// way.
				if (eq.Options.Where(e => e.BaseId != EquipmentOptionBaseDefine.EO_NONE).Count() <= Cdm.Ins.AutoDismantleOption) {
					EquipmentManager.Ins.Dismantle((int) eq.Id);
				}
			}
		} else {
			results[3] = string.Empty;
		}

		// 洞窟石
		if (rnd < cStonePer) {
			results[4] = "1";
			Cdm.Ins.CaveStone += 1;
		} else {
			results[4] = string.Empty;
		}

		return results;
	}

	public void DieChara() {
		// Sends the player back to the first stage of the current block of ten: integer division
		// of (StageNo - 1) by 10 drops the units, so stages 57 and 60 become 51, and stage 10
		// becomes 1.
		Cdm.Ins.StageNo = (((int) Cdm.Ins.StageNo - 1) / 10) * 10 + 1;
		Cdm.Ins.AllDieCnt++;
		Cdm.Ins.EnemuCnt = 0;
		if (Cdm.Ins.StageNo < 1) {
			Cdm.Ins.StageNo = 1;
		}
		// HP is reset and the flow restarts at StartStage.
		CharaManager.Ins.Chara.ResetHp();
		SetType(Types.StartStage);
	}

	/// <summary>
	/// Adds the kill's gold and counts the kill before the chest roll. Without a chest,
	/// GetTreasureAfter picks the next state at once.
	/// </summary>
	public void DiedEnemy(long gold) {
		Cdm.Ins.Gold += gold;
		Cdm.Ins.EnemuCnt += 1;

		// For an ST_COORD3 Val of 5 and a Td of 0.02, per is 0.1 + 0.05 + 0.02 = 0.17.
		var per = 0.1f + ShopManager.Ins.GetItem(ShopDefine.ST_COORD3).Val / 100f + CharaManager.Ins.Chara.Td;
		// Bosses and sub-bosses always drop a treasure chest; other enemies drop one with a 10%
		// base chance plus ST_COORD3 (as a percent) plus Td.
		if (RndCtrl.GetValue() < per || EnemyManager.Ins.Enemy.Type == Enemy.Types.Boss || EnemyManager.Ins.Enemy.Type == Enemy.Types.SubBoss) {
			SetType(Types.GetTreasure);
		} else {
			GetTreasureAfter();
		}
	}

	public void GetTreasureAfter() {
		// Five kills finish a stage. From the fifth kill on the state becomes CharaToEnd; before
		// that it becomes CharaWalk.
		if (5 <= Cdm.Ins.EnemuCnt) {
			SetType(Types.CharaToEnd);
		} else {
			SetType(Types.CharaWalk);
		}
	}

	/// <summary>
	/// Resets the kill count and advances one stage, so StageType and the drop tiers follow the new
	/// number.
	/// </summary>
	public void ClearStage() {
		Cdm.Ins.EnemuCnt = 0;
		Cdm.Ins.StageNo += 1;
		SetType(Types.StartStage);
	}

	/// <summary>
	/// Used only by the stage 1000 callback, right before the Loading scene is loaded.
	/// </summary>
	private void DestroyAllIns() {
		AcceEquipWindow.Ins.DestroyIns();
		ArchiveManager.Ins.DestroyIns();
		ArchiveWindow.Ins.DestroyIns();
		Cdm.Ins.DestroyIns();
		CharaManager.Ins.DestroyIns();
		CharaViewer.Ins.DestroyIns();
		CodeInputWindow.Ins.DestroyIns();
		CoordWondow.Ins.DestroyIns();
		EnemyManager.Ins.DestroyIns();
		EquipmentBaseDefine.Ins.DestroyIns();
		EquipmentManager.Ins.DestroyIns();
		EquipmentOptionBaseDefine.Ins.DestroyIns();
		EquipmentViewer.Ins.DestroyIns();
		ExchangeManager.Ins.DestroyIns();
		ExchangeViewer.Ins.DestroyIns();
		GachaManager.Ins.DestroyIns();
		GachaViewer.Ins.DestroyIns();
		GuideManager.Ins.DestroyIns();
		GuideWindow.Ins.DestroyIns();
		LoginManager.Ins.DestroyIns();
		MenuViewer.Ins.DestroyIns();
		MessageWindow.Ins.DestroyIns();
		OtherGameWindow.Ins.DestroyIns();
		PetBaseDefine.Ins.DestroyIns();
		PetManager.Ins.DestroyIns();
		PetViewer.Ins.DestroyIns();
		PopUpManager.Ins.DestroyIns();
		RankingWindow.Ins.DestroyIns();
		RecodeWindow.Ins.DestroyIns();
		ReincarnationWindow.Ins.DestroyIns();
		RemovalWindow.Ins.DestroyIns();
		SettingWindow.Ins.DestroyIns();
		ShopDefine.Ins.DestroyIns();
		StageDefine.Ins.DestroyIns();
		SubMenuPanel.Ins.DestroyIns();
		TalkDefine.Ins.DestroyIns();
		TalkManager.Ins.DestroyIns();
		TermWindow.Ins.DestroyIns();
		TimeManager.Ins.DestroyIns();
		BatchDismantleWindow.Ins.DestroyIns();
		MareiWindow.Ins.DestroyIns();
		ShopViewer.Ins.DestroyIns();
		HelpWindow.Ins.DestroyIns();
		SynthesisWindow.Ins.DestroyIns();
		DebugWindow.Ins.DestroyIns();
		EffectCtrl.Ins.DestroyIns();
		Loc.Ins.DestroyIns();
	}

	/// <summary>
	/// Writes all five timers as DateTime.ToBinary values. Every potion method calls it right after
	/// changing its timers.
	/// </summary>
	private void Save() {
		SaveDataCtrl.SetString(SAVE_GM_TIME, string.Format(saveFormat, healCoolTime.ToBinary(), dmgCutUsingTime.ToBinary(), dmgCutCoolTime.ToBinary(),dmgUpUsingTime.ToBinary(), dmgUpCoolTime.ToBinary()));
	}
}
