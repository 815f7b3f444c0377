/*
 * Drives the main battle screen: Start caches scene objects and wires the potion, ranking, archive
 * and debug buttons, and Update runs timed HUD refreshes, regeneration, background scrolling and a
 * small state machine. Gm.Ins.Type is the shared request slot: each stage coroutine ends by
 * setting the next type, and on the following frame Update maps that type to a new coroutine,
 * resets the type to None and starts it. Pause and Playback stop and restart the enumerator held
 * in the coroutine field. The wait times set by UpdateSpeed pace the coroutines, and each damage
 * potion pairs a stat boost with a timed revert.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class Gv : MonoBehaviour
{
    /// <summary>
    /// Holds only the most recently started stage coroutine, and Pause, Playback and Reincarnation
    /// act on this one. An earlier routine that requested the next step before its last yields
    /// keeps running until it finishes.
    /// </summary>
    private System.Collections.IEnumerator coroutine;
    /// <summary>
    /// Battle sets it and clears it when either side dies, which ends the loop. Reincarnation also
    /// clears it.
    /// </summary>
    private bool isBattle;

    private Transform top;
    private Transform bg;
    private RawImage bgRi;
    /// <summary>
    /// While true, Update scrolls the background every frame. CharaWalk turns it on, and Battle and
    /// Reincarnation turn it off.
    /// </summary>
    private bool isBgMove;
    /// <summary>
    /// Horizontal UV offset of the background, wrapped back to 0 by Update once it passes 1.
    /// </summary>
    private float bgX;

    private Transform chara;
    private Transform enemy;
    private Animator charaAnim;
    private Animator enemyAnim;
    private Slider charaHpBar;
    /// <summary>
    /// Null until the first CharaWalk creates an enemy, which is why Update checks it before
    /// writing.
    /// </summary>
    private Slider enemyHpBar;
    private Text charaHpText;

    private Transform screen;
    private Image screenImg;
    private Text screenText;

    private Text stageNo;

    private Button PotionHealBtn;
    private Transform PotionHealTime;
    private Text PotionHealTimeText;
    private Button PotionDmgUpBtn;
    private Transform PotionDmgUpTime;
    private Text PotionDmgUpTimeText;
    private Button PotionDmgCutBtn;
    private Transform PotionDmgCutTime;
    private Text PotionDmgCutTimeText;

    private Transform archiveNewIcon;

    /// <summary>
    /// Each member name is passed verbatim to Animator.SetTrigger, so the names must match the
    /// trigger parameters of the character's Animator.
    /// </summary>
    private enum CharaAnimType
    {
        ToStart,
        ToEnd,
        Walk,
        Attack,
        Wait,
        Death,
        Reincarnation,
    }
    /// <summary>
    /// Member names are used as enemy Animator trigger names, so renaming one breaks the matching
    /// trigger.
    /// </summary>
    private enum EnemyAnimType
    {
        ToStart,
        Attack,
        Wait,
        Damaged,
        Died,
    }

    /// <summary>
    /// Both read the managers on every access, so en always refers to whatever enemy
    /// EnemyManager.InitEnemy set up last.
    /// </summary>
    private Chara ch { get { return CharaManager.Ins.Chara; } }
    private Enemy en { get { return EnemyManager.Ins.Enemy; } }

    /// <summary>
    /// Countdowns decremented by Update. When one drops below zero it is reset to its full value
    /// and the overshoot is discarded, so at low frame rates the ticks run a little longer than
    /// nominal.
    /// </summary>
    private float time1s = 1f;
    private float time200ms = 0.2f;
    /// <summary>
    /// Step waits used by the stage coroutines. These defaults equal the formula's result for a
    /// BO_SPD_UP count of 0, and UpdateSpeed overwrites them.
    /// </summary>
    private float waitTime1 = 0.5f;
    private float waitTime2 = 0.25f;

    /// <summary>
    /// 所持(稼働)状態と使用可能回復薬数を画面に反映
    /// </summary>
    public void UpdatePortionView()
    {
        // 所持状態
        ViewCtrl.SetActive(PotionDmgCutBtn.transform.parent, Gm.Ins.IsOnGuardPortion);
        // Only the damage-cut and damage-up potion groups are shown or hidden here. The heal
        // potion's visibility is not changed.
        ViewCtrl.SetActive(PotionDmgUpBtn.transform.parent, Gm.Ins.IsOnDamagePortion);
    }

    /// <summary>
    /// キャラの画像変更
    /// </summary>
    public void UpdateCharaSprite()
    {
        // Depends on Start having cached chara, so calling this earlier throws.
        chara.Find("Anim/A").GetComponent<SpriteRenderer>().sprite = ch.ImageA;
        chara.Find("Anim/B").GetComponent<SpriteRenderer>().sprite = ch.ImageB;
    }

    /// <summary>
    /// ペットの画像変更
    /// </summary>
    public void UpdatePetSprite()
    {
        Transform pet = chara.Find("Pet");
        // Expects TeamPetArray to hold at least three entries, with index n feeding the child
        // named Pet(n+1).
        pet.Find("Pet1/A").GetComponent<SpriteRenderer>().sprite = PetManager.Ins.TeamPetArray[0].ImageA;
        pet.Find("Pet1/B").GetComponent<SpriteRenderer>().sprite = PetManager.Ins.TeamPetArray[0].ImageB;
        pet.Find("Pet2/A").GetComponent<SpriteRenderer>().sprite = PetManager.Ins.TeamPetArray[1].ImageA;
        pet.Find("Pet2/B").GetComponent<SpriteRenderer>().sprite = PetManager.Ins.TeamPetArray[1].ImageB;
        pet.Find("Pet3/A").GetComponent<SpriteRenderer>().sprite = PetManager.Ins.TeamPetArray[2].ImageA;
        pet.Find("Pet3/B").GetComponent<SpriteRenderer>().sprite = PetManager.Ins.TeamPetArray[2].ImageB;
    }

    /// <summary>
    /// 速度の更新
    /// </summary>
    public void UpdateSpeed()
    {
        // IsSpeedMax overrides the BO_SPD_UP formula entirely. The waits pace later coroutine
        // steps, and CharaWalk copies charaAnim.speed onto each new enemy Animator.
        if (TemporaryData.IsSpeedMax)
        {
            // 1.5倍

            waitTime1 = 0.25f;
            waitTime2 = 0.125f;
            charaAnim.speed = 1.5f;

            ViewCtrl.SetActive(chara.Find("Anim/SpdUpAura"), true);
        }
        else
        {
            // BO_SPD_UP's count shortens the waits and raises the animation speed linearly. With a
            // count of 10: waitTime1 = 0.375, waitTime2 = 0.1875, speed = 1.25. At 20 the waits
            // equal the max-speed values, and at 40 both waits reach 0.
            waitTime1 = 0.5f - (int)ExchangeManager.Ins.GetItem(ExchangeDefine.BO_SPD_UP).Count * 0.0125f;
            waitTime2 = 0.25f - (int)ExchangeManager.Ins.GetItem(ExchangeDefine.BO_SPD_UP).Count * 0.00625f;
            charaAnim.speed = 1 + (int)ExchangeManager.Ins.GetItem(ExchangeDefine.BO_SPD_UP).Count * 0.025f;

            ViewCtrl.SetActive(chara.Find("Anim/SpdUpAura"), false);
        }
    }

    private void Start()
    {
        // The managers are initialised first, and Gm.Ins.Init runs before the Gm flags are read
        // further down.
        MenuViewer.Ins.Init();
        GuideWindow.Ins.ShowWindow(Guide.Types.First);
        Gm.Ins.Init();

        // インスタンス取得
        top = GameObject.Find("Canvas/Top").transform;
        bg = GameObject.Find("Main/Background").transform;
        bgRi = bg.GetComponent<RawImage>();
        isBgMove = false;
        bgX = 0;
        archiveNewIcon = top.Find("ArchiveButton/NewIcon");

        // インスタンス取得(戦闘系)
        chara = bg.Find("Chara");
        charaAnim = chara.GetComponent<Animator>();
        charaHpBar = top.Find("HpBar").GetComponent<Slider>();
        charaHpText = top.Find("Hp").GetComponent<Text>();

        stageNo = top.Find("StageNo").GetComponent<Text>();

        screen = top.Find("Screen");
        screenImg = screen.GetComponent<Image>();
        screenText = screen.Find("Text").GetComponent<Text>();

        // 体力回復アイテム
        PotionHealBtn = top.Find("PotionHeal/Image").GetComponent<Button>();
        PotionHealTime = top.Find("PotionHeal/Time");
        PotionHealTimeText = PotionHealTime.GetComponent<Text>();
        // The heal button calls Gm.Heal directly. Update disables it during the cool time and
        // after the character dies.
        PotionHealBtn.onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.HpHeal);
            Gm.Ins.Heal(); // 体力回復
        });

        // 被ダメ軽減アイテム
        PotionDmgCutBtn = top.Find("PotionDmgCut/Image").GetComponent<Button>();
        PotionDmgCutTime = top.Find("PotionDmgCut/Time");
        PotionDmgCutTimeText = PotionDmgCutTime.GetComponent<Text>();
        // Gm.DmgCut starts the potion on the Gm side, and UpdateDmgCutTime then applies the actual
        // cut and schedules its removal.
        PotionDmgCutBtn.onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.HpHeal);
            Gm.Ins.DmgCut(); // 被ダメを軽減
            UpdateDmgCutTime();
        });

        // 与ダメ増加アイテム
        PotionDmgUpBtn = top.Find("PotionDmg/Image").GetComponent<Button>();
        PotionDmgUpTime = top.Find("PotionDmg/Time");
        PotionDmgUpTimeText = PotionDmgUpTime.GetComponent<Text>();
        PotionDmgUpBtn.onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.HpHeal);
            Gm.Ins.DmgUp(); // 与ダメを増加
            UpdateDmgUpTime();
        });
        // At start, a boost that Gm still reports as active is applied again, with a fresh revert
        // timer that lasts the full configured duration.
        if (Gm.Ins.IsDmgUpUsingTime)
        {
            UpdateDmgUpTime();
        }
        if (Gm.Ins.IsGuardUsingTime)
        {
            UpdateDmgCutTime();
        }

        // 移動系(ランキング)
        top.Find("RankingButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            RankingWindow.Ins.ShowWindow(); // ランキングウィンドウ起動
        });

        // 移動系(アーカイブ)
        top.Find("ArchiveButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            ArchiveWindow.Ins.ShowWindow(); // アーカイブウィンドウ起動
        });

        // デバッグ
        if (Cdm.Ins.DebugFlag)
        {
            // The debug button is activated and wired only when Cdm's DebugFlag is set.
            Transform tf = top.Find("DebugButton");
            ViewCtrl.SetActive(tf, true);
            tf.GetComponent<Button>().onClick.AddListener(() =>
            {
                DebugWindow.Ins.ShowWindow(); // デバッグ・ウィンドウ起動
            });
        }

        // 画面更新
        UpdatePortionView();

        // キャラの外見
        UpdateCharaSprite();
        UpdatePetSprite();
    }

    /// <summary>
    /// フレーム毎処理
    /// </summary>
    private void Update()
    {
        time1s -= Time.deltaTime;
        time200ms -= Time.deltaTime;

        // 時間経過系

        // 終了
        if (Input.GetKeyUp(KeyCode.Escape))
        {
            MessageWindow.Ins.ShowQuitWindow();
        }

        // 1秒
        if (time1s < 0f)
        {
            // PlayTime counts whole seconds. Regeneration is skipped while Hp is 0 or less, so it
            // cannot revive a dead character.
            Cdm.Ins.PlayTime++;
            if (0 < CharaManager.Ins.Chara.Hp)
            {
                // The amount comes from BO_HEAL plus Ahv truncated to int.
                CharaManager.Ins.Chara.SetHp(ExchangeManager.Ins.GetItem(ExchangeDefine.BO_HEAL).Val + (int)CharaManager.Ins.Chara.Ahv);
            }
            // The archive's new icon follows ArchiveManager.CanGetEither once per second.
            ViewCtrl.SetActive(archiveNewIcon, ArchiveManager.Ins.CanGetEither());

            time1s = 1f;
        }

        // 更新
        if (time200ms < 0f)
        {
            // 0.2秒毎更新処理

            // 使用可否ボタンの更新
            ViewCtrl.SetActive(PotionHealTime, Gm.Ins.IsHealCoolTime);
            ViewCtrl.SetActive(PotionDmgCutTime, Gm.Ins.IsGuardCoolTime);
            ViewCtrl.SetActive(PotionDmgUpTime, Gm.Ins.IsDmgUpCoolTime);
            PotionHealBtn.interactable = !Gm.Ins.IsHealCoolTime && !CharaManager.Ins.Chara.IsDied;
            PotionDmgCutBtn.interactable = !Gm.Ins.IsGuardCoolTime && !CharaManager.Ins.Chara.IsDied;
            PotionDmgUpBtn.interactable = !Gm.Ins.IsDmgUpCoolTime && !CharaManager.Ins.Chara.IsDied;

            // 各種ゲージ残時間系
            if (Gm.Ins.IsHealCoolTime)
            {
                PotionHealTimeText.text = NumCvt.Time2SecondString(Gm.Ins.HealCoolTime);
            }
            // Using time takes priority over cool time for the label, so it shows the remaining
            // effect first and then the remaining wait.
            if (Gm.Ins.IsDmgUpUsingTime)
            {
                PotionDmgUpTimeText.text = NumCvt.Time2SecondString(Gm.Ins.DmgUpUsingTime);
            }
            else if (Gm.Ins.IsDmgUpCoolTime)
            {
                PotionDmgUpTimeText.text = NumCvt.Time2SecondString(Gm.Ins.DmgUpCoolTime);
            }
            if (Gm.Ins.IsGuardUsingTime)
            {
                PotionDmgCutTimeText.text = NumCvt.Time2SecondString(Gm.Ins.GuardUsingTime);
            }
            else if (Gm.Ins.IsGuardCoolTime)
            {
                PotionDmgCutTimeText.text = NumCvt.Time2SecondString(Gm.Ins.GuardCoolTime);
            }

            // バーテキスト更新
            charaHpBar.value = ch.PercentageHp;
            charaHpText.text = ch.HpString;
            if (enemyHpBar != null)
            {
                enemyHpBar.value = en.PercentageHp;
            }

            time200ms = 0.2f;
        }

        // 攻撃速度追従
        if (isBgMove)
        {
            // The scroll advances per frame, not per second, so its speed follows the frame rate.
            // The offset wraps to 0 once it passes 1. With a BO_SPD_UP count of 10, each frame adds
            // 0.017 + 0.003 = 0.02.
            bgX = (1 < bgX) ? 0
            : bgX + 0.017f + (int)ExchangeManager.Ins.GetItem(ExchangeDefine.BO_SPD_UP).Count * 0.0003f;

            // Only the x offset of the UV rect changes, so the texture tiles horizontally as it
            // scrolls.
            bgRi.uvRect = new Rect(bgX, 0f, 1f, 1f);
        }

        // 遷移系

        if (Gm.Ins.Type == Gm.Types.None)
        {
            // 変わらなし
        }
        else if (Gm.Ins.Type == Gm.Types.Pause)
        {
            // 一時停止

            Gm.Ins.SetType(Gm.Types.None);
            // Stopping keeps the enumerator object in the field, so Playback can pass the same
            // enumerator back to StartCoroutine.
            StopCoroutine(coroutine);
        }
        else if (Gm.Ins.Type == Gm.Types.Playback)
        {
            // 一時停止解除

            Gm.Ins.SetType(Gm.Ins.TmpType);
            // TmpType becomes the current request again. If it names a stage step, the generic
            // branch starts that step on the next frame as well.
            StartCoroutine(coroutine);
        }
        else
        {
            // 各種処理

            if (Gm.Ins.Type == Gm.Types.StartStage)
            {
                // Each branch only builds the enumerator. The shared code below clears the request
                // and starts it, so each request is consumed once.
                coroutine = StartStage(); // ステージ開始
            }
            else if (Gm.Ins.Type == Gm.Types.CharaToWait)
            {
                coroutine = CharaToWaitPosition(); // 待機位置へ
            }
            else if (Gm.Ins.Type == Gm.Types.CharaWalk)
            {
                coroutine = CharaWalk();
            }
            else if (Gm.Ins.Type == Gm.Types.Battle)
            {
                coroutine = Battle();
            }
            else if (Gm.Ins.Type == Gm.Types.CharaDied)
            {
                coroutine = CharaDied();
            }
            else if (Gm.Ins.Type == Gm.Types.EnemyDied)
            {
                coroutine = EnemyDied();
            }
            else if (Gm.Ins.Type == Gm.Types.GetTreasure)
            {
                coroutine = GetTreasure();
            }
            else if (Gm.Ins.Type == Gm.Types.CharaToEnd)
            {
                coroutine = CharaToEnd();
            }
            else if (Gm.Ins.Type == Gm.Types.Reincarnation)
            {
                // Reincarnation alone stops the running step first, so a Battle loop in progress
                // ends before the rebirth sequence starts.
                StopCoroutine(coroutine);
                coroutine = Reincarnation();
            }
            else
            {
                Debug.Log("未実装:" + Gm.Ins.Type);
            }

            // The request is cleared before StartCoroutine because the new coroutine runs up to
            // its first yield at once and may set a type itself.
            Gm.Ins.SetType(Gm.Types.None);
            StartCoroutine(coroutine);
        }
    }

    /// <summary>
    /// スタート画面
    /// </summary>
    private System.Collections.IEnumerator StartStage()
    {
        // 処理
        AudioCtrl.Ins.ChangeBgm(Gm.Ins.StageType);

        // 画像
        screenText.text = "STAGE " + Cdm.Ins.StageNo.ToString();
        stageNo.text = Cdm.Ins.StageNo.ToString();
        if (Gm.Ins.StageType == Gm.StageTypes.Boss)
        {
            bg.GetComponent<RawImage>().texture = Resources.Load<Texture>("Textures/BgBoss");
        }
        else if (Gm.Ins.StageType == Gm.StageTypes.SubBoss)
        {
            bg.GetComponent<RawImage>().texture = Resources.Load<Texture>("Textures/BgSubBoss");
        }
        else
        {
            // Normal stages pick a background by the hundreds digit. Stage 1234 formats as 01234
            // and character index 2 is 2, so Textures/Bg2 loads. Stages 1 to 99 use Bg0.
            string stageNum = string.Format("{0:D5}", Cdm.Ins.StageNo);
            bg.GetComponent<RawImage>().texture = Resources.Load<Texture>("Textures/Bg" + stageNum.Substring(2, 1));
        }

        // The overlay is made fully opaque at once, held for waitTime1, then faded out over
        // waitTime1. This also clears the black screen left up by CharaDied, CharaToEnd or
        // Reincarnation.
        ViewCtrl.SetActive(screen, true);
        ViewCtrl.ToAlpha(screenImg, 1f, 0f);
        ViewCtrl.ToAlpha(screenText, 1f, 0f);
        yield return new WaitForSeconds(waitTime1);
        ViewCtrl.ToAlpha(screenImg, 0f, waitTime1);
        ViewCtrl.ToAlpha(screenText, 0f, waitTime1);

        // The next step is requested before the final wait. CharaToWaitPosition therefore starts
        // on the next frame, while this routine only hides the overlay afterwards.
        Gm.Ins.SetType(Gm.Types.CharaToWait);
        yield return new WaitForSeconds(waitTime1);
        ViewCtrl.SetActive(screen, false);
    }

    /// <summary>
    /// キャラ、待機位置へ
    /// </summary>
    private System.Collections.IEnumerator CharaToWaitPosition()
    {
        SetCharaAnim(CharaAnimType.ToStart);
        yield return new WaitForSeconds(waitTime1);
        // Walking is requested before ShowPopUp is called.
        Gm.Ins.SetType(Gm.Types.CharaWalk);
        Gm.Ins.ShowPopUp();
    }

    /// <summary>
    /// キャラ歩く
    /// 対戦相手がずらずら表示
    /// </summary>
    private System.Collections.IEnumerator CharaWalk()
    {
        // Background scrolling stays on until Battle begins.
        isBgMove = true;
        SetCharaAnim(CharaAnimType.Walk);
        // InitEnemy runs first so the sprites assigned below come from the new enemy.
        EnemyManager.Ins.InitEnemy();

        // 敵の表示
        enemy = Instantiate(Resources.Load<Transform>("Prefabs/Enemy"));
        enemyHpBar = enemy.Find("HpBar").GetComponent<Slider>();
        enemyAnim = enemy.GetComponent<Animator>();
        enemy.Find("A").GetComponent<SpriteRenderer>().sprite = EnemyManager.Ins.Enemy.ImageA;
        enemy.Find("B").GetComponent<SpriteRenderer>().sprite = EnemyManager.Ins.Enemy.ImageB;
        // With worldPositionStays false, the prefab keeps its local layout under the background.
        enemy.SetParent(bg, false);
        // A Boss enlarges both sprite layers, raises them and shows both auras, while a SubBoss
        // shows only the sub-boss aura. Both wait a fixed 0.75 seconds after the warning, whatever
        // the speed setting.
        if (EnemyManager.Ins.Enemy.Type == Enemy.Types.Boss)
        {
            // とりあえず2倍拡大
            enemy.Find("A").localScale = new Vector3(256, 256, 256);
            enemy.Find("B").localScale = new Vector3(256, 256, 256);

            // とりあえず0.3上げ
            Vector3 pos = enemy.Find("A").position;
            // Both layers are placed from A's position, so B also takes A's x and z.
            enemy.Find("A").position = new Vector3(pos.x, pos.y + 0.3f, pos.z);
            enemy.Find("B").position = new Vector3(pos.x, pos.y + 0.3f, pos.z);

            ViewCtrl.SetActive(enemy.Find("SubBossAura"), true);
            ViewCtrl.SetActive(enemy.Find("BossAura"), true);

            EffectCtrl.Ins.Warning();
            yield return new WaitForSeconds(0.75f);
        }
        else if (EnemyManager.Ins.Enemy.Type == Enemy.Types.SubBoss)
        {
            ViewCtrl.SetActive(enemy.Find("SubBossAura"), true);
            EffectCtrl.Ins.Warning();
            yield return new WaitForSeconds(0.75f);
        }
        else
        {
            yield return new WaitForSeconds(waitTime2);
        }

        // 攻撃開始
        enemy.GetComponent<Animator>().enabled = true;
        enemy.GetComponent<Animator>().speed = charaAnim.speed;
        SetEnemyAnim(EnemyAnimType.ToStart);
        yield return new WaitForSeconds(waitTime1);
        Gm.Ins.SetType(Gm.Types.Battle);
    }

    /// <summary>
    /// 戦闘シーン
    /// </summary>
    private System.Collections.IEnumerator Battle()
    {
        isBattle = true;
        isBgMove = false;
        SetCharaAnim(CharaAnimType.Wait);

        // Each side counts down from its attack interval by 0.1 per tick and attacks once the
        // count drops below 0. With an Ats of 0.35 the count goes 0.35, 0.25, 0.15, 0.05, -0.05,
        // so the first attack fires on the fifth pass of the loop.
        float charaWaitTime = ch.Ats;
        float enemyWaitTime = en.Ats;

        while (isBattle)
        {
            // キャラの攻撃///////////////

            if (charaWaitTime < 0)
            {
                // The character acts first in each tick, and a kill breaks out before the enemy
                // can strike back in that same tick.
                bool isHit;
                bool isCritical;
                long damage;

                // 攻撃者に自身を渡すことで攻撃者からの情報を利用できる
                en.UnderAttack(ch, out isHit, out isCritical, out damage);

                SetCharaAnim(CharaAnimType.Attack);
                if (isHit)
                {
                    if (isCritical)
                    {
                        // A critical hit shakes the whole background harder, while a normal hit
                        // shakes only the enemy.
                        iTween.ShakePosition(bg.gameObject, new Vector3(0.2f, 0.2f), 0.2f);
                    }
                    else
                    {
                        iTween.ShakePosition(enemy.gameObject, new Vector3(0.1f, 0.1f), 0.1f);
                    }

                    EffectCtrl.Ins.DamageToEnemy(isCritical, damage);
                    SetEnemyAnim(EnemyAnimType.Damaged);
                    if (en.IsDied)
                    {
                        // 死亡
                        Gm.Ins.SetType(Gm.Types.EnemyDied);
                        isBattle = false;
                        break;
                    }
                }
                else
                {
                    EffectCtrl.Ins.DamageMissToEnemy();
                }

                // Ats is read again after each attack, so attack-speed changes apply from the next
                // interval.
                charaWaitTime = ch.Ats;
            }

            // 敵の攻撃///////////////

            if (enemyWaitTime < 0)
            {
                bool isHit;
                bool isCritical;
                long damage;

                // 攻撃者に自身が渡されるがそれを利用して何かするものはいない
                ch.UnderAttack(en, out isHit, out isCritical, out damage);

                SetEnemyAnim(EnemyAnimType.Attack);
                if (isHit)
                {
                    // The character is saved after every hit taken, before the death check.
                    CharaManager.Ins.Save();
                    EffectCtrl.Ins.DamageToChara(isCritical, damage);
                    if (ch.IsDied)
                    {
                        // 死亡
                        Gm.Ins.SetType(Gm.Types.CharaDied);
                        isBattle = false;
                        break;
                    }
                }
                else
                {
                    EffectCtrl.Ins.DamageMissToChara();
                }

                enemyWaitTime = EnemyManager.Ins.Enemy.Ats;
            }

            charaWaitTime -= 0.1f;
            enemyWaitTime -= 0.1f;
            // WaitForSeconds uses scaled time, so the tick follows Time.timeScale.
            yield return new WaitForSeconds(0.1f);
        }
    }

    /// <summary>
    /// キャラ死亡
    /// </summary>
    private System.Collections.IEnumerator CharaDied()
    {
        // The death animation plays for a second, then the screen fades to black over a second.
        // The enemy is removed behind the opaque overlay before Gm.DieChara takes over.
        SetCharaAnim(CharaAnimType.Death);
        yield return new WaitForSeconds(1f);

        ViewCtrl.SetActive(screen, true);
        ViewCtrl.ToAlpha(screenImg, 1f, 1f);
        yield return new WaitForSeconds(1f);

        DestroyEnemy();
        Gm.Ins.DieChara(); // 復活
    }

    /// <summary>
    /// 相手死亡
    /// </summary>
    private System.Collections.IEnumerator EnemyDied()
    {
        SetEnemyAnim(EnemyAnimType.Died);
        yield return new WaitForSeconds(waitTime2);

        // The gold effect starts waitTime2 after the death animation, before the enemy object is
        // removed.
        EffectCtrl.Ins.GetGold(); // 終わった少し後に獲得

        DestroyEnemy();

        // 戦利品表示
        long gold = (long)(StageDefine.Ins.Get((int)Cdm.Ins.StageNo).Gold * (ShopManager.Ins.GetItem(ShopDefine.SP_GOLD_UP).Val / 100f + ShopManager.Ins.GetItem(ShopDefine.ST_COORD2).Val / 100f + CharaManager.Ins.Chara.GoldUp));
        // Only the first of the five message slots is filled, with the formatted gold amount.
        EffectCtrl.Ins.GetMessage(new string[] { NumCvt.Long2String(gold), "", "", "", "" }, true);

        yield return new WaitForSeconds(0.5f);

        // The computed amount goes to Gm.DiedEnemy, which decides what comes next.
        Gm.Ins.DiedEnemy(gold); // 次
        Gm.Ins.ShowPopUp();
    }

    /// <summary>
    /// 戦利品獲得
    /// </summary>
    private System.Collections.IEnumerator GetTreasure()
    {
        // ドロップしていたら獲得
        EffectCtrl.Ins.DropTreasure(EnemyManager.Ins.Enemy.Type);
        // The drop effect is chosen by the type of the enemy that EnemyManager still holds.
        yield return new WaitForSeconds(0.5f);

        EffectCtrl.Ins.GetGold();
        // OpenDropTreasure supplies the message lines shown after the gold effect.
        EffectCtrl.Ins.GetMessage(Gm.Ins.OpenDropTreasure(), true);

        yield return new WaitForSeconds(0.25f);
        Gm.Ins.GetTreasureAfter();
    }


    /// <summary>
    /// キャラ、終了位置へ
    /// </summary>
    private System.Collections.IEnumerator CharaToEnd()
    {
        // This uses the same fade to black as CharaDied, but timed by waitTime1 so it speeds up
        // with UpdateSpeed. The overlay stays opaque until the next StartStage fades it out.
        SetCharaAnim(CharaAnimType.ToEnd);
        yield return new WaitForSeconds(waitTime1);
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Move);
        ViewCtrl.SetActive(screen, true);
        ViewCtrl.ToAlpha(screenImg, 1f, waitTime1);
        yield return new WaitForSeconds(waitTime1);

        Gm.Ins.ClearStage(); // 次へ
    }

    /// <summary>
    /// 転生
    /// </summary>
    private System.Collections.IEnumerator Reincarnation()
    {
        Gm.Ins.SetType(Gm.Types.None);

        // 状態リセット
        isBattle = false;
        isBgMove = false;
        DestroyEnemy();

        SetCharaAnim(CharaAnimType.Reincarnation);
        EffectCtrl.Ins.Reincarnation();

        yield return new WaitForSeconds(1.5f);

        ViewCtrl.SetActive(screen, true);
        ViewCtrl.ToAlpha(screenImg, 1f, 1f);
        // Holds for the one-second fade so the stage restarts behind a fully black screen.
        yield return new WaitForSeconds(1f);

        // 再開
        Gm.Ins.SetType(Gm.Types.StartStage);

        // The stage start is requested first, so a pop-up shown here pauses it until closed.
        Gm.Ins.ShowPopUp();
    }

    /// <summary>
    /// 相手(Clone)の破棄
    /// </summary>
    private void DestroyEnemy()
    {
        if (enemy != null)
        {
            // The check uses the enemy field, which keeps its last value. The object itself is
            // located by its instantiated name under the background and destroyed with no delay.
            InvokeCtrl.Ins.Dest(bg.Find("Enemy(Clone)"), 0f);
        }
    }

    /// <summary>
    /// キャラのAnimation切替
    /// </summary>
    /// <param name="type">種類</param>
    private void SetCharaAnim(CharaAnimType type)
    {
        // Before Start caches the Animator, this does nothing.
        if (charaAnim != null)
        {
            charaAnim.SetTrigger(type.ToString());
        }
    }

    /// <summary>
    /// 相手のAnimation切替
    /// </summary>
    /// <param name="type">種類</param>
    private void SetEnemyAnim(EnemyAnimType type)
    {
        // Before the first enemy is created, this does nothing.
        if (enemyAnim != null)
        {
            enemyAnim.SetTrigger(type.ToString());
        }
    }

    /// <summary>
    /// 体力回復更新
    /// </summary>
    private void UpdateHealTime()
    {
        // After 0.5 seconds, writes the heal cool time text and returns IsHealCoolTime from the
        // callback.
        InvokeCtrl.Ins.Do(() =>
        {
            PotionHealTimeText.text = NumCvt.Time2SecondString(Gm.Ins.HealCoolTime);
            return Gm.Ins.IsHealCoolTime; // 使用可能になるまで続ける
        }, 0.5f);
    }

    /// <summary>
    /// ｶｯﾄ量更新
    /// </summary>
    private void UpdateDmgCutTime()
    {
        // Red marks the effect as active, and the scheduled callback turns the label white again
        // when the effect ends.
        PotionDmgCutTimeText.color = ColorCtrl.Get(ColorCtrl.Color.Red);
        // The same captured val is added now and subtracted when the timer fires. This keeps the
        // pair balanced even if PO_DMGCUT_VALUE or Gpov change meanwhile. Any other change to the cut
        // must keep this pairing.
        float val = ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGCUT_VALUE).Val / 100f + CharaManager.Ins.Chara.Gpov;
        CharaManager.Ins.SetDamageCut(val); // %カット(固定)
        // The revert waits PO_DMGCUT_USINGTIME's value in seconds, converted to float.
        InvokeCtrl.Ins.Do(() =>
        {
            PotionDmgCutTimeText.color = ColorCtrl.Get(ColorCtrl.Color.White);
            CharaManager.Ins.SetDamageCut(-val);
        }, (float)ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGCUT_USINGTIME).Val);
    }

    /// <summary>
    /// 増加量更新
    /// </summary>
    private void UpdateDmgUpTime()
    {
        // Red marks the damage boost as active until the scheduled revert restores white.
        PotionDmgUpTimeText.color = ColorCtrl.Get(ColorCtrl.Color.Red);
        // Same add and revert pairing as the damage cut, with the duration taken from PO_DMGUP_USINGTIME.
        float val = ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGUP_VALUE).Val / 100f + CharaManager.Ins.Chara.Dpov;
        CharaManager.Ins.SetDamageUp(val); // 与ダメ増加
        InvokeCtrl.Ins.Do(() =>
        {
            PotionDmgUpTimeText.color = ColorCtrl.Get(ColorCtrl.Color.White);
            CharaManager.Ins.SetDamageUp(-val);
        }, (float)ExchangeManager.Ins.GetItem(ExchangeDefine.PO_DMGUP_USINGTIME).Val);
    }
}
