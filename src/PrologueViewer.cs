/*
 * Plays the opening or the closing story scene, chosen by TemporaryData.IsEpilogue, and one
 * full-screen button drives it. Clicks first step through messageList with a text fade on the
 * curtain. They then lift the curtain and pass talk1List to TalkCtrl. In the prologue, a name
 * input window follows and then talk2List. The end of the last talk loads the Loading scene, after
 * either marking the prologue complete or clearing the epilogue flag. The fade coroutines disable
 * the button while they run, so a click cannot start a second fade or advance the phase mid-fade.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System.Collections.Generic;

public class PrologueViewer : MonoBehaviour {

    /// <summary>
    /// Current phase of OnClick. It only moves forward, from FirstMessage to Talk1 to Talk2, and
    /// Talk2 is reached only in the prologue.
    /// </summary>
    private enum Types
    {
        FirstMessage,
        Talk1,
        Talk2
    }

    private Button btn;
    private Image curtain;
    private Text message;
    /// <summary>
    /// One message change takes twice this time, fading out and then in, so 0.5 gives one second
    /// per message.
    /// </summary>
    private float fadeMessageTime = 0.5f;
    private float fadeCurtainTime = 1f;
    private FadeAnim curtainImageFade;
    private FadeAnim curtainTextFade;
    private AudioSource aus;

    private List<string> messageList;
    /// <summary>
    /// Index of the next message to show. It starts at 0, so the first click replaces the heading
    /// text with messageList[0].
    /// </summary>
    private int mListNo;
    private TalkCtrl talkCtrl;
    private List<Talk> talk1List;
    private List<Talk> talk2List;
    private Types type;

    public AudioClip AuBgm;
    public AudioClip AuButton;
    public AudioClip AuMessage;

    void Start()
    {
        //---------------------
        // 初期化処理
        //--------------------
        type = Types.FirstMessage;

        // 音楽
        aus = GetComponent<AudioSource>();
        aus.clip = AuBgm;
        // Uses the saved BGM volume, or 0.5 when none is saved.
        aus.volume = SaveDataCtrl.GetFloat(AudioCtrl.SAVE_AC_BGM_VOL, 0.5f);
        aus.Play();

        Transform canvas = GameObject.Find("Canvas").transform;
        curtain = canvas.Find("Curtain").GetComponent<Image>();
        message = canvas.Find("Curtain/Text").GetComponent<Text>();
        btn = canvas.Find("Button").GetComponent<Button>();

        btn.onClick.AddListener(() => {
            OnClick();
        });
        talkCtrl = canvas.Find("TalkSet").GetComponent<TalkCtrl>();
        curtainImageFade = curtain.GetComponent<FadeAnim>();
        curtainTextFade = message.GetComponent<FadeAnim>();

        //-----------------
        // プロローグ
        //------------------
        if (!TemporaryData.IsEpilogue)
        {
            // The heading stays on the curtain until the first click. With the twelve messages
            // below, clicks one to twelve show them and click thirteen starts the talk.
            message.text = "プロローグ";

            messageList = new List<string>();
            messageList.Add("せかいは");
            messageList.Add("まんせいてきに\n\nゆうしゃがふそくしていた");
            messageList.Add("そう");
            messageList.Add("ゆうしゃは\n\nモンスターのとうばつに\n\nいそがしく");
            messageList.Add("いせいと\n\nこうさいしたことがない\n\nわりあいが");
            messageList.Add("ねんねん\n\nふえつづけており");
            messageList.Add("ゆうしゃのしそんは\n\nへりつづけているのであった");
            messageList.Add("...");

            messageList.Add("このものがたりは");
            messageList.Add("そんなせかいの");
            messageList.Add("とある\n\nちいさなくにの\n\nおうさまの");
            messageList.Add("ぼやきから\n\nはじまります");

            talk1List = new List<Talk>();
            talk1List.Add(new Talk(Talk.Type.King, "さて・・・ことしのゆうしゃきぼうしゃは、なんにんいるかのう"));
            talk1List.Add(new Talk(Talk.Type.Steward, "まだエントリーシートはいちまいもとどいてません"));
            talk1List.Add(new Talk(Talk.Type.King, "・・・"));
            talk1List.Add(new Talk(Talk.Type.Steward, "・・・"));
            talk1List.Add(new Talk(Talk.Type.King, "このくにのちかくでダンジョンがみつかったというのに・・・"));

            talk1List.Add(new Talk(Talk.Type.King, "ｵﾜﾀ"));
            talk1List.Add(new Talk(Talk.Type.Steward, "と、いわれるとおもいまして"));
            talk1List.Add(new Talk(Talk.Type.King, "さすが、やるのお"));
            talk1List.Add(new Talk(Talk.Type.Steward, "・・・"));

            talk1List.Add(new Talk(Talk.Type.Steward, "わがくに、ゆいいつのもんばん"));
            talk1List.Add(new Talk(Talk.Type.King, "だれじゃったかの"));
            talk1List.Add(new Talk(Talk.Type.Steward, "・・・"));

            talk2List = new List<Talk>();
            talk2List.Add(new Talk(Talk.Type.King, "そうじゃった、きみのなは"));
            talk2List.Add(new Talk(Talk.Type.Steward, "ちゃばんはさておき"));

            talk2List.Add(new Talk(Talk.Type.Steward, "これからあなたにはダンジョンにせんにゅうして、まおうをたおしてもらおうとおもいます。"));
            talk2List.Add(new Talk(Talk.Type.Steward, "まおうは1000Fにいるとのじょうほうがありました。"));
            talk2List.Add(new Talk(Talk.Type.Steward, "ほんらいはゆうしゃのおしごと・・・ですがじかんがありません。"));
            talk2List.Add(new Talk(Talk.Type.Steward, "しょうしょうきけんがともないますが、あなたならなんとかなるはずです。"));
            talk2List.Add(new Talk(Talk.Type.Steward, "がんばってきてください・・！"));
            talk2List.Add(new Talk(Talk.Type.King, "チャオ！"));
            talk2List.Add(new Talk(Talk.Type.Steward, "・・・"));
        }
        else
        {
            Gm.Ins.DestroyIns();

            // エピローグ
            message.text = "エピローグ";

            messageList = new List<string>();
            // There are four messages here, so the fifth click switches to the epilogue talk.
            messageList.Add("もんばんは");
            messageList.Add("ぶじ\n\nダンジョンのボスを\n\nたおすことが\n\nできました。");
            messageList.Add("おうさまも\n\nスチュワートも");
            messageList.Add("おおよろこびです。");

            talk1List = new List<Talk>();
            talk1List.Add(new Talk(Talk.Type.Steward, "おかえりなさい。"));
            talk1List.Add(new Talk(Talk.Type.King, "よくやった！"));
            talk1List.Add(new Talk(Talk.Type.Steward, "もう「もんばん」とはよべませんね。"));
            talk1List.Add(new Talk(Talk.Type.King, "****よ"));
            talk1List.Add(new Talk(Talk.Type.King, "おや"));
            talk1List.Add(new Talk(Talk.Type.King, "****よ"));
            talk1List.Add(new Talk(Talk.Type.Steward, "フィルターかかってますね。"));
            talk1List.Add(new Talk(Talk.Type.King, "まだそうようぶのは、はやいということかの。"));
            talk1List.Add(new Talk(Talk.Type.Steward, "いえ、わたしにはふさわしくないたんごにきこえます・・・。"));
            talk1List.Add(new Talk(Talk.Type.King, "まあよかろう。つたえられぬのであればしかたあるまい。"));
            talk1List.Add(new Talk(Talk.Type.Steward, "・・・"));

            talk1List.Add(new Talk(Talk.Type.Steward, "さて、これからどうされますか？"));
            talk1List.Add(new Talk(Talk.Type.Steward, "ランキングやじっせきであそびつづけることもできますし"));
            talk1List.Add(new Talk(Talk.Type.King, "ツイッターで「ダミブレ」のしつじがおかしいとかつぶやいてくれてもよいぞ"));
            talk1List.Add(new Talk(Talk.Type.Steward, "おうさまのまちがいではないでしょうか。"));
            talk1List.Add(new Talk(Talk.Type.King, "てれますなあ"));
            talk1List.Add(new Talk(Talk.Type.Steward, "・・・"));

            talk1List.Add(new Talk(Talk.Type.Steward, "これをつづけてるとエピローグがおわらないという"));
            talk1List.Add(new Talk(Talk.Type.Steward, "ふぐあいになってしまうので、このへんでおわりにしましょう。"));
            talk1List.Add(new Talk(Talk.Type.Steward, "おつかれさまでした！"));
            talk1List.Add(new Talk(Talk.Type.Steward, "またどこかでおあいできることをたのしみにしています。"));
            talk1List.Add(new Talk(Talk.Type.King, "ふぉっふぉっふぉ"));
            talk1List.Add(new Talk(Talk.Type.King, "またの。"));
        }
    }

    private void OnClick()
    {
        aus.PlayOneShot(AuButton);
        if (type == Types.FirstMessage)
        {
            // For example, with 12 prologue messages, mListNo runs from 0 to 11 over the first
            // twelve clicks. On the thirteenth click it equals Count and the talk begins.
            if (mListNo < messageList.Count)
            {
                StartCoroutine(FadeTextProcess(messageList[mListNo]));
                mListNo++;
            }
            else
            {
                // TalkCtrl is loaded before the curtain fades out, so its lines are in place when
                // the button is enabled again.
                talkCtrl.Init(talk1List);
                type = Types.Talk1;
                StartCoroutine(FadeCurtainProcess(false));
            }
        }
        else if (type == Types.Talk1)
        {
            if (!talkCtrl.Next())
            {
                if (!TemporaryData.IsEpilogue)
                {
                    // The button stays disabled while the name window is open. Only the window's
                    // callback loads talk2List, moves to Talk2 and enables clicks again.
                    btn.interactable = false;
                    NameInputWindow.Ins.Show(() => {
                        talkCtrl.Init(talk2List);
                        type = Types.Talk2;
                        btn.interactable = true;
                    });
                }
                else
                {
                    // The flag is cleared before loading, so a later run of Start takes the
                    // prologue branch.
                    TemporaryData.IsEpilogue = false;
                    SceneCtrl.Load(SceneCtrl.Type.Loading);
                    
                }
            }
        }
        else if (type == Types.Talk2)
        {
            if (!talkCtrl.Next())
            {
                // This is the only call to Cdm.Ins.CompletePrologue, made after the last line of
                // talk2List and just before the Loading scene loads.
                Cdm.Ins.CompletePrologue();
                SceneCtrl.Load(SceneCtrl.Type.Loading);
            }
        }
        else
        {
            // Reached only by a Types value outside the three handled phases. The click is logged
            // and ignored.
            Debug.Log("未実装:" + type);
            return;
        }
    }

    // 渡されたテキストに変わるように色を切り替え
    private System.Collections.IEnumerator FadeTextProcess(string message)
    {
        // The new text is swapped in between the fade-out and the fade-in, and the button is
        // enabled again only after both waits.
        btn.interactable = false;
        curtainTextFade.SetTrigger(FadeAnim.Trigger.FadeOut);
        yield return new WaitForSeconds(fadeMessageTime);

        this.message.text = message;
        curtainTextFade.SetTrigger(FadeAnim.Trigger.FadeIn);
        yield return new WaitForSeconds(fadeMessageTime);
        btn.interactable = true;
    }

    // カーテン閉める
    private System.Collections.IEnumerator FadeCurtainProcess(bool isFadeIn)
    {
        // The curtain image and its text get the same trigger, and clicks stay blocked for
        // fadeCurtainTime, which is one second.
        btn.interactable = false;
        if (isFadeIn)
        {
            curtainImageFade.SetTrigger(FadeAnim.Trigger.FadeIn);
            curtainTextFade.SetTrigger(FadeAnim.Trigger.FadeIn);
        }
        else
        {
            curtainImageFade.SetTrigger(FadeAnim.Trigger.FadeOut);
            curtainTextFade.SetTrigger(FadeAnim.Trigger.FadeOut);
        }
        yield return new WaitForSeconds(fadeCurtainTime);
        btn.interactable = true;
    }
}
