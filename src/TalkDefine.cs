/*
 * Builds a single shared lookup from integer talk IDs to ordered lists of scripted dialogue lines,
 * each tagged with its speaker (King or Steward), and returns those lists by ID. The private
 * constructor fills the dictionary one scene at a time, adding each list under its matching
 * constant. The static Ins property creates the instance the first time it is read. DestroyIns
 * drops that instance, so the next read of Ins rebuilds every list. Get returns the stored list
 * itself for a known ID, and for an unknown ID it logs the miss and returns a one-line
 * placeholder.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The integer constants are the talk IDs used as TalkList keys. A scene is identified by the
/// constant's value, not by where it is declared. Every value must differ, because Dictionary.Add
/// throws ArgumentException on a repeated key; that would abort the constructor and with it the
/// first read of Ins.
/// </summary>
public class TalkDefine
{
	//はじめたとき
	public const int TALK_FIRST = 0;
	//サブボスまで倒したとき
	public const int TALK_SUBBOSS = 1;
	/// <summary>
	/// Paired with TALK_SUBBOSS: judging by the texts, that scene plays on reaching the sub-boss
	/// and this one after beating it.
	/// </summary>
	public const int TALK_SUBBOSS_DIED = 2;
	//20Fボスまで倒した時
	public const int TALK_20BOSS = 3;
	public const int TALK_20BOSS_DIED = 4;
    /// <summary>
    /// This takes 17, the next value after TALK_REINCARNATION (16), even though it sits between the
    /// 20F and 50F entries. Floor order cannot be inferred from the numbers, so callers must use
    /// the constant rather than compute an ID from a floor.
    /// </summary>
    public const int TALK_30BOSS_DIED = 17;
    //50Fボスまで倒したとき
    public const int TALK_50BOSS_DIED = 5;
	public const int TALK_100BOSS_DIED = 6;
	public const int TALK_200BOSS_DIED = 7;
	public const int TALK_300BOSS_DIED = 8;
	public const int TALK_400BOSS_DIED = 9;
	public const int TALK_500BOSS_DIED = 10;
	public const int TALK_600BOSS_DIED = 11;
	public const int TALK_700BOSS_DIED = 12;
	public const int TALK_800BOSS_DIED = 13;
	public const int TALK_900BOSS_DIED = 14;
	public const int TALK_1000BOSS_DIED = 15;
	/// <summary>
	/// Value 16 keys the scene that explains how to spend brave stones after a restart.
	/// </summary>
	public const int TALK_REINCARNATION = 16;

    /// <summary>
    /// Values from 300 up sit well apart from the progress range 0 to 17. They key one-off notice
    /// scenes (an apology and a new-item announcement) rather than floor milestones.
    /// </summary>
    public const int TALK_BUG_V_1_0_1 = 300;
    public const int TALK_ADD_CAVE_STONE = 301;

    /// <summary>
    /// Public and mutable. TalkManager reads its Keys to learn every defined ID, and Get hands out
    /// the stored lists themselves, so any change a caller makes to a returned list persists for
    /// later calls.
    /// </summary>
    public Dictionary<int, List<Talk>> TalkList;

    /// <summary>
    /// Backing field for Ins; it stays null until the first read and again after DestroyIns.
    /// </summary>
    private static TalkDefine instance;
    public static TalkDefine Ins
    {
        get
        {
            if(instance == null)
            {
                instance = new TalkDefine();
            }
            return instance;
        }
    }

    /// <summary>
    /// This only clears the static reference. The next Ins read runs the constructor again, which
    /// rebuilds every list and re-reads the values formatted into the 300F and 700F scenes. Any
    /// reference taken earlier still points at the old instance.
    /// </summary>
    public void DestroyIns()
    {
        instance = null;
    }

    /// <summary>
    /// Each scene is built as a local list whose Add order is its display order, then registered
    /// under its ID. A \n inside a string breaks the line within one speech bubble.
    /// </summary>
    private TalkDefine()
    {
        TalkList = new Dictionary<int, List<Talk>>();

        //初めた時
        List<Talk> talkList_First = new List<Talk>();
		// First-run scene: the King opens, the Steward explains the reusable recovery potion at
		// the top right of the screen and its cooldown, and the King closes.
		talkList_First.Add(new Talk(Talk.Type.King, "もっしもーし")); 
		talkList_First.Add(new Talk(Talk.Type.King, "きこえるかの"));
		talkList_First.Add(new Talk(Talk.Type.King, "じつはおぬしのかばんに"));
		talkList_First.Add(new Talk(Talk.Type.Steward, "なんどでもつかえる\n「かいふくポーション」を\nいれておきました。"));
		talkList_First.Add(new Talk(Talk.Type.Steward, "がめんみぎうえのみどりのやつです。"));
		talkList_First.Add(new Talk(Talk.Type.Steward, "れんぞくしてつかえないので\nタイミングよくつかってくださいね。"));
        talkList_First.Add(new Talk(Talk.Type.King, "わしのセリフ…"));

        // If this key is missing or changes value, TalkManager no longer tracks the opening scene,
        // because its seen-flags are seeded from these keys.
        TalkList.Add(TALK_FIRST, talkList_First);

		//一部ボス倒した時
		List<Talk> talkList_SubBoss = new List<Talk>();
		// Sub-boss arrival scene. The Steward announces the guard potion, which raises defence for
		// a while and sits at the top right of the screen in blue, and warns about its long
		// cooldown.
		talkList_SubBoss.Add(new Talk (Talk.Type.King, "こっ・・・ここは!!"));
        talkList_SubBoss.Add(new Talk(Talk.Type.Steward, "すこしつよいてきがでてきそうですね"));
        talkList_SubBoss.Add(new Talk (Talk.Type.King, "ﾎｳ"));
		talkList_SubBoss.Add(new Talk (Talk.Type.Steward, "「ガードポーション」を\nそくたつでとどけておきました。"));
		talkList_SubBoss.Add(new Talk (Talk.Type.Steward, "しようすると\nいちじてきにぼうぎょりょくがあがります。"));
		talkList_SubBoss.Add(new Talk (Talk.Type.King, "とてもべんりじゃのお。ところで"));
		talkList_SubBoss.Add(new Talk (Talk.Type.Steward, "がめんみぎうえの\nあおいろのポーションです。"));
		talkList_SubBoss.Add(new Talk (Talk.Type.Steward, "クールタイムがながめなので\nちゅういしてください。"));
		talkList_SubBoss.Add(new Talk (Talk.Type.King, "しょうちしました"));
        talkList_SubBoss.Add(new Talk(Talk.Type.Steward, "e？"));

        TalkList.Add(TALK_SUBBOSS, talkList_SubBoss);

		List<Talk> talkList_SubBossDied = new List<Talk>();
		// Victory scene after the sub-boss, mostly congratulations from the Steward with
		// interruptions from the King.
		talkList_SubBossDied.Add(new Talk (Talk.Type.King, "ふぉっふぉっふぉ"));
		talkList_SubBossDied.Add(new Talk (Talk.Type.King, "おぬし、や"));
		talkList_SubBossDied.Add(new Talk (Talk.Type.Steward, "おめでとうございます。"));
		talkList_SubBossDied.Add(new Talk (Talk.Type.Steward, "ぶじ、たおせたみたいでよかったです。"));
		talkList_SubBossDied.Add(new Talk (Talk.Type.Steward, "このちょうしで\nどんどんさきへすすんでいきましょう。"));
		talkList_SubBossDied.Add(new Talk (Talk.Type.King, "わしのターン！"));
		talkList_SubBossDied.Add(new Talk (Talk.Type.Steward, "またれんらくしますねー。"));

		TalkList.Add(TALK_SUBBOSS_DIED, talkList_SubBossDied);

        //20fでた時
        List<Talk> talkList_20Boss = new List<Talk>();
		// 20F arrival scene. It introduces the red damage potion and notes that its cooldown is
		// long, like the guard potion's.
		talkList_20Boss.Add(new Talk (Talk.Type.King, "こっ・・・ここは!!"));
		talkList_20Boss.Add(new Talk (Talk.Type.Steward, "まえとおなじリアクションですね。"));
		talkList_20Boss.Add(new Talk (Talk.Type.King, "ﾎｳ"));
		talkList_20Boss.Add(new Talk (Talk.Type.Steward, "・・・"));
		talkList_20Boss.Add(new Talk (Talk.Type.King, "わしのおてせい「ダメージポーション」をメールにてんぷしておいたぞ。"));
		talkList_20Boss.Add(new Talk (Talk.Type.King, "つよいてきには、ドーピングしてたたかうしかないのじゃ。"));
		talkList_20Boss.Add(new Talk (Talk.Type.King, "なんどもつかえてとてもべんりじゃ。"));
		talkList_20Boss.Add(new Talk (Talk.Type.Steward, "ツッコミどころはいろいろありますが\n・・・あらかたまちがいではないのでこのままいきましょう。"));
		talkList_20Boss.Add(new Talk (Talk.Type.Steward, "がめんみぎうえの\nあかいろのポーションです。"));
		talkList_20Boss.Add(new Talk (Talk.Type.Steward, "ガードポーションとおなじくクールタイムがながめなので\nつかいどころにちゅういです。"));
		talkList_20Boss.Add(new Talk (Talk.Type.King, "チャオ☆"));
		talkList_20Boss.Add(new Talk (Talk.Type.Steward, "・・・"));
		TalkList.Add(TALK_20BOSS, talkList_20Boss);

		//20fでた時
		List<Talk> talkList_20BossDied = new List<Talk>();
		talkList_20BossDied.Add(new Talk (Talk.Type.King, "ふぉっふぉっふぉ"));
		talkList_20BossDied.Add(new Talk (Talk.Type.King, "おぬし、や"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "おめでとうございます。"));
		talkList_20BossDied.Add(new Talk (Talk.Type.King, "わしのターン！"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "まだわたしのトークフェイズはしゅうりょうしてませんよ。"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "このあともとくていのフロアでつよいてきがでてくるとおもわれます。"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "そういえば、ひとりではさみしくありませんか？"));
		talkList_20BossDied.Add(new Talk (Talk.Type.King, "わしがついとるから、しんぱいせんでよいぞ。"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "じつは、ペットをつれていけるのをごぞんじですか？"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "「エッグ」からペットをしょうかんでき、さいだい3たいまでつれていくことができます。"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "「こうかん」や「ショップ」にあるのですが、じょばんではすこしわりだかです。"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "ということで、こんかいは「エッグ」をおくりましたよ。"));
		talkList_20BossDied.Add(new Talk (Talk.Type.King, "わしのおこずかいがへりそうじゃ・・・"));
		talkList_20BossDied.Add(new Talk (Talk.Type.Steward, "「キャラ」の「ペット」でかくにんや、つれていくペットをせんたくできるので、ためしてみてくださいね。"));
		TalkList.Add(TALK_20BOSS_DIED, talkList_20BossDied);

        //30fでた時
        List<Talk> talkList_30BossDied = new List<Talk>();
        // 30F victory scene, filed under ID 17. It points to the free section of the shop, where
        // watching a video ad gives diamonds or gold, and to the NEW icon that shows when one is
        // available.
        talkList_30BossDied.Add(new Talk(Talk.Type.King, "しーっ"));
        talkList_30BossDied.Add(new Talk(Talk.Type.King, "おぬし、しっておるか？"));
        talkList_30BossDied.Add(new Talk(Talk.Type.King, "じつは、むりょうで「ダイヤ」をてにいれるほうほうがあるんじゃ！！"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "さいしょの「しーっ」であくとくしょうほうにしかきこえませんよ。"));
        talkList_30BossDied.Add(new Talk(Talk.Type.King, "お、おお、いたのか。"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "はい、はじめから。"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "すこしのじかん「どうがこうこく」をみないといけないのですが、そのみかえりとして「ダイヤ」をもらえたり、「ゴールド」をもらえます。"));
        talkList_30BossDied.Add(new Talk(Talk.Type.King, "なんといきなはからい・・・！"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "そうやってわたしたちはせいけいをたててるんですよ？"));
        talkList_30BossDied.Add(new Talk(Talk.Type.King, "そうじゃった、わすれておったぞ。"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "・・・"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "「ショップ」の「むりょう」のなかにありますので、ひつようあればかくにんしてみてくださいね。"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "みれるときは「NEW」アイコンがでているので、さんこうにしてください。"));
        talkList_30BossDied.Add(new Talk(Talk.Type.King, "ぜひ、みてくれたまえ。\n(わしのおこずかいもあがるかのお)"));
        talkList_30BossDied.Add(new Talk(Talk.Type.Steward, "ろこつすぎです。"));
        TalkList.Add(TALK_30BOSS_DIED, talkList_30BossDied);

        //50fで倒した時
        List<Talk> talkList_50BossDied = new List<Talk>();
		// 50F victory scene. It explains gacha and its diamond cost, mentions a gift of 30
		// diamonds, and describes earning diamonds by sharing the record screen, once per half
		// day.
		talkList_50BossDied.Add (new Talk (Talk.Type.King, "ふぉっふぉっふぉ"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "じゅんちょうですね。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.King, "さようじゃ。\nさすがわしのみこんだやつじゃ。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "(なまえわすれてましたけどね)"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "そういえば\nそうびはととのってますか？"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "このせかいでは\nモンスターからドロップいがいに\nガチャからてにいれることができます。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "がめんみぎしたの\n「ガチャ」というやつです。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "ガチャは「ダイヤ」と\nひきかえになってます。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "こんかいはおうさまが\nおごってくれますよ。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.King, "しかたないのお。\nこっかよさんのはんがくそうとうの\n30ダイヤをプレゼントじゃ。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.King, "ドヤア"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "(アレ、うちってけいえいなん・・・？)"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "そうでした、じつは「メニュー」の「きろく」をツイッターでシェアするとダイヤをもらうことができます。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "はんにちにいちどもらえるので、ダイヤがたりないときはオススメです。"));
		talkList_50BossDied.Add (new Talk (Talk.Type.King, "わしもまいにちやろうかの♪"));
		talkList_50BossDied.Add (new Talk (Talk.Type.Steward, "(そのダイヤはどこからしきゅうされているか、わからないようですね。。。)"));
		TalkList.Add(TALK_50BOSS_DIED, talkList_50BossDied);

		List<Talk> talkList_100BossDied = new List<Talk>();
		// 100F victory scene. It announces that reincarnation is now available from the status
		// screen: the level returns to 1 and brave stones are earned. It also mentions bonus
		// diamonds.
		talkList_100BossDied.Add(new Talk(Talk.Type.King, "おぬし、やるのお。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "100Fクリア\nおめでとうございます。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.King, "おぬし、ゆうしゃにてんしょくせぬか？\nじきゅう"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "(ゆうしゃのバイト・・・？)"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "それはさておき\n「てんせい」ができるようになりました。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "「てんせい」は「ステータス」から\nおこなうことができます"));
		talkList_100BossDied.Add(new Talk(Talk.Type.King, "さいきんのゲームでよくあるやつじゃの。\nLvが1にもどって…"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "すばらしい、そのとおりです。\nそして「ブレイブストーン」を\nかくとくします。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "「ブレイブストーン」は\nステータスアップ、そうびのきょうか、\nとくしゅなアイテムとこうかんなど"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "いろいろつかいみちがあって\nよいものです。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.King, "てきがたおしにくくなったら\nやってみることをおすすめするぞ。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "こんかいはおうさまがまともで\nスムーズでした。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.King, "ドヤア"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "・・・"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "りんじボーナスのダイヤもそくたつしたので\nごかくにんください。"));
		talkList_100BossDied.Add(new Talk(Talk.Type.Steward, "ではまた。"));
		TalkList.Add(TALK_100BOSS_DIED, talkList_100BossDied);

		List<Talk> talkList_200BossDied = new List<Talk>();
		// 200F victory scene; the Steward's lines mention bonus diamonds.
		talkList_200BossDied.Add(new Talk(Talk.Type.King, "ﾋﾟｯﾎﾟｯﾊﾟｯ"));
		talkList_200BossDied.Add(new Talk(Talk.Type.King, "ﾄｩﾙﾙﾙﾙ"));
		talkList_200BossDied.Add(new Talk(Talk.Type.King, "あ、もしもし"));
		talkList_200BossDied.Add(new Talk(Talk.Type.Steward, "200Fクリア\nおめでとうございます。"));
		talkList_200BossDied.Add(new Talk(Talk.Type.King, "わしじゃよ、わし"));
		talkList_200BossDied.Add(new Talk(Talk.Type.Steward, "ここまですすめれば\nほぼいちにんまえですね。"));
		talkList_200BossDied.Add(new Talk(Talk.Type.King, "…そう、たけちゃん、わしたけちゃん…\n…までダイヤをふりｋ…"));  
		talkList_200BossDied.Add(new Talk(Talk.Type.Steward, "・・・"));
		talkList_200BossDied.Add(new Talk(Talk.Type.Steward, "そうでした、ボーナスのダイヤを\nおくっておいたので\nまたかくにんしておいてください。"));
		talkList_200BossDied.Add(new Talk(Talk.Type.Steward, "それでは"));
		talkList_200BossDied.Add(new Talk(Talk.Type.King, "ﾆﾔ"));
		TalkList.Add(TALK_200BOSS_DIED, talkList_200BossDied);

		List<Talk> talkList_300BossDied = new List<Talk>();
		talkList_300BossDied.Add(new Talk(Talk.Type.King, "ｳﾎ"));
		talkList_300BossDied.Add(new Talk(Talk.Type.Steward, "300Fクリア\nおめでとうございます。"));
        // The play time is formatted when this constructor runs, not when the scene is shown. The
        // text therefore holds whatever value Cdm.Ins.PlayTime had, cast to int, at the first Ins
        // read (or after a DestroyIns), and stays that way until the instance is rebuilt.
        talkList_300BossDied.Add(new Talk(Talk.Type.Steward, string.Format("げんざいのプレイじかん\n{0}", NumCvt.Time2String((int)Cdm.Ins.PlayTime))));
        talkList_300BossDied.Add(new Talk(Talk.Type.Steward, "こんなにもプレイしていただき\nありがとうございます。"));
        talkList_300BossDied.Add(new Talk(Talk.Type.King, "わしは…このくにをたてなおすために"));
        talkList_300BossDied.Add(new Talk(Talk.Type.King, "わしはYoutuberになる！"));
        talkList_300BossDied.Add(new Talk(Talk.Type.Steward, "こんかいもダイヤをおくっておきました。\nまたかくにんしておいてくださいね。"));
        talkList_300BossDied.Add(new Talk(Talk.Type.King, "スチュワートよ"));
        talkList_300BossDied.Add(new Talk(Talk.Type.Steward, "ツッコミぼしゅうちゅうです。"));
        TalkList.Add(TALK_300BOSS_DIED, talkList_300BossDied);

        List<Talk> talkList_400BossDied = new List<Talk>();
        // 400F victory scene; the Steward says items were sent again.
        talkList_400BossDied.Add(new Talk(Talk.Type.King, "ざ〇・・ 〇わ・・"));
        talkList_400BossDied.Add(new Talk(Talk.Type.Steward, "400Fクリア\nおめでとうございます。"));
        talkList_400BossDied.Add(new Talk(Talk.Type.King, "〇わ・・ ざ〇・・"));
        talkList_400BossDied.Add(new Talk(Talk.Type.Steward, "きづいているとはおもいますが\nボスごとのボーナスは\nすでにこっかよさんをこえています"));
        talkList_400BossDied.Add(new Talk(Talk.Type.King, "…！？"));
        talkList_400BossDied.Add(new Talk(Talk.Type.King, "おぬし、がんばりすぎじゃ。\nわしがかせげるようになるまで\nもうすこし・・・"));
        talkList_400BossDied.Add(new Talk(Talk.Type.Steward, "でもそうびやアイテムをそろえていかないと\nきびしくなるとおもうので\nこんかいもおくっておきました"));
        talkList_400BossDied.Add(new Talk(Talk.Type.Steward, "あ、きにしなくていいですよ\nせいめいほけんの\nじゅんびかんりょうしているので"));
        talkList_400BossDied.Add(new Talk(Talk.Type.King, "…！？"));
        TalkList.Add(TALK_400BOSS_DIED, talkList_400BossDied);

        List<Talk> talkList_500BossDied = new List<Talk>();
        // 500F victory scene; the Steward says a larger amount was sent and suggests the rare
        // gacha.
        talkList_500BossDied.Add(new Talk(Talk.Type.King, "ﾌﾌﾌﾌ"));
        talkList_500BossDied.Add(new Talk(Talk.Type.King, "おぬしがちんたらしとるあいだに"));
		talkList_500BossDied.Add(new Talk(Talk.Type.Steward, "500Fクリア\nおめでとうございます。"));
		talkList_500BossDied.Add(new Talk(Talk.Type.Steward, "しひょうとりひきで\nうまくかつことができて\nすこしよゆうがでました"));  
		talkList_500BossDied.Add(new Talk(Talk.Type.King, "わし、かみっとるのお"));
		talkList_500BossDied.Add(new Talk(Talk.Type.Steward, "(これはダメなパターンですね・・)"));
		talkList_500BossDied.Add(new Talk(Talk.Type.Steward, "ということで\nすこしおおめにおくっておきました。"));
		talkList_500BossDied.Add(new Talk(Talk.Type.Steward, "「レアガチャ」\nひいてみてはいかがでしょう。"));
		talkList_500BossDied.Add(new Talk(Talk.Type.King, "さて…つぎのとりひきを\nはじめよう♪"));
		// Qualifying the constant with TalkDefine changes nothing here; the constant is the same
		// one used unqualified above.
		TalkList.Add(TalkDefine.TALK_500BOSS_DIED, talkList_500BossDied);

		List<Talk> talkList_600BossDied = new List<Talk>();
		// 600F victory scene; the Steward says video ad views will be reflected in future bonuses.
		talkList_600BossDied.Add(new Talk(Talk.Type.King, "…"));
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "ええ、そうていどおりです。"));
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "はめつへの・・・というやつです"));
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "あ、600Fクリア\nおめでとうございます。"));
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "そうでした"));
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "どうがこうこくをみてもらえると\nくにのしゅうえきが\nあがるんです。"));  
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "おっと、わたしとしたことが"));
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "こんかいはすくないですが\nじかいはどうがこうこくをみてくれたぶんを\nすこしはんえいできればと\nおもっています。"));
		talkList_600BossDied.Add(new Talk(Talk.Type.Steward, "では、こちらもがんばります。"));
		talkList_600BossDied.Add(new Talk(Talk.Type.King, "orz"));
		TalkList.Add(TalkDefine.TALK_600BOSS_DIED, talkList_600BossDied);

		List<Talk> talkList_700BossDied = new List<Talk>();
		talkList_700BossDied.Add(new Talk(Talk.Type.King, "はっぴょうします"));
		talkList_700BossDied.Add(new Talk(Talk.Type.King, "ﾄﾞｩﾙﾙﾙﾙﾙﾙｯﾙﾙ ｼﾞｬﾝ"));
		// Like the play time in the 300F scene, Cdm.Ins.AllShowMovie is read once, at
		// construction. The count shown is the one from when the instance was built, not the
		// current one.
		talkList_700BossDied.Add(new Talk(Talk.Type.Steward, string.Format("ここまでの「どうがしちょうかいすう」\n{0}かい", Cdm.Ins.AllShowMovie)));
		talkList_700BossDied.Add(new Talk(Talk.Type.Steward, "ありがとうございます。"));
		talkList_700BossDied.Add(new Talk(Talk.Type.Steward, "そくたつでダイヤをおくります"));
		talkList_700BossDied.Add(new Talk(Talk.Type.Steward, "ごしんぱいなく\nせいめいほけんをつかわずに\nなんとかなってます。"));
		talkList_700BossDied.Add(new Talk(Talk.Type.King, "ドキドキ"));
		talkList_700BossDied.Add(new Talk(Talk.Type.King, "よいぶかをもつとあんたいじゃのお"));
		talkList_700BossDied.Add(new Talk(Talk.Type.Steward, "わたしはストレスでハゲそうです。"));
		TalkList.Add(TalkDefine.TALK_700BOSS_DIED, talkList_700BossDied);

		List<Talk> talkList_800BossDied = new List<Talk>();
		// 800F victory scene; the Steward says diamonds were sent as usual.
		talkList_800BossDied.Add(new Talk(Talk.Type.King, "おぬしのはたらき\nわしもまねせねばいかんのお"));
		talkList_800BossDied.Add(new Talk(Talk.Type.Steward, "どうしたんですか。\nめずらしい。"));
		talkList_800BossDied.Add(new Talk(Talk.Type.Steward, "800Fクリア\nおめでとうございます。"));
		talkList_800BossDied.Add(new Talk(Talk.Type.Steward, "さて、まおうもちかづいてきましたね。"));
		talkList_800BossDied.Add(new Talk(Talk.Type.Steward, "せいめいほけんにてをだすか\nあなたがまおうをたおすか\nどちらがはやいでしょう。"));
		talkList_800BossDied.Add(new Talk(Talk.Type.King, "orz"));
		talkList_800BossDied.Add(new Talk(Talk.Type.Steward, "そうなったら\n「あのひいたおうさまをわたしたちは\nまだしらない」という\nタイトルにかえましょうか。"));
		talkList_800BossDied.Add(new Talk(Talk.Type.King, "もちろんわしがしゅじんこうにかの。"));
		talkList_800BossDied.Add(new Talk(Talk.Type.Steward, "いつもどおり、ダイヤをおくっておきました。\nあなたのおかげですこしずつ\nくにはよくなってきてます。"));
		talkList_800BossDied.Add(new Talk(Talk.Type.Steward, "あとすこしですね。\nがんばっていきましょう。"));
		TalkList.Add(TalkDefine.TALK_800BOSS_DIED, talkList_800BossDied);

		List<Talk> talkList_900BossDied = new List<Talk>();
		// 900F victory scene; the King's first two lines are in English, followed by the usual
		// congratulations and a bonus notice.
		talkList_900BossDied.Add(new Talk(Talk.Type.King, "Congratulations !!"));
		talkList_900BossDied.Add(new Talk(Talk.Type.King, "Hey I want to hear your think. \nDo you have meaning of life ?"));
		talkList_900BossDied.Add(new Talk(Talk.Type.Steward, "なぜえいご。\nそしててつがくですか。"));
		talkList_900BossDied.Add(new Talk(Talk.Type.King, "ちゃばんもさいごじゃからの。\nちょっとわしのできるところも\nみせておこうかと。"));
		talkList_900BossDied.Add(new Talk(Talk.Type.Steward, "じかいはツッコミをよういしたいですね。"));
		talkList_900BossDied.Add(new Talk(Talk.Type.Steward, "900Fクリア\nおめでとうございます。"));
		talkList_900BossDied.Add(new Talk(Talk.Type.Steward, "まおうもくぜんですね"));
		talkList_900BossDied.Add(new Talk(Talk.Type.Steward, "ボーナス、おくりましたよ。"));
		talkList_900BossDied.Add(new Talk(Talk.Type.King, "きみのゆうしをさいごまで\nみとどけようではないか。"));
		talkList_900BossDied.Add(new Talk(Talk.Type.Steward, "わたしもさいごまで\nサポートさせていただきます。"));
		talkList_900BossDied.Add(new Talk(Talk.Type.Steward, "がんばりましょう！"));
		TalkList.Add(TalkDefine.TALK_900BOSS_DIED, talkList_900BossDied);

		List<Talk> talkList_1000BossDied = new List<Talk>();
		// 1000F scene with only two lines, one from each speaker.
		talkList_1000BossDied.Add(new Talk(Talk.Type.Steward, "ついにやりましたね…！"));
        talkList_1000BossDied.Add(new Talk(Talk.Type.King, "しろでまっておるぞ！"));
		TalkList.Add(TalkDefine.TALK_1000BOSS_DIED, talkList_1000BossDied);

        List<Talk> talkList_Reincarnation = new List<Talk>();
        // Restart scene. It suggests spending brave stones on stat-up items or potion enhancement
        // through exchange, and says potion enhancement has just become available.
        talkList_Reincarnation.Add(new Talk(Talk.Type.King, "おかいもー"));
        talkList_Reincarnation.Add(new Talk(Talk.Type.Steward, "さいすたーとですね。"));
        talkList_Reincarnation.Add(new Talk(Talk.Type.Steward, "ブレイブストーン、ゲットしましたか？\nさっそくつかってみましょう！"));
        talkList_Reincarnation.Add(new Talk(Talk.Type.Steward, "つかいどころとしては"));
        talkList_Reincarnation.Add(new Talk(Talk.Type.Steward, "「こうかん」で\nステータスアップのしょとこうかんする\nポーションをきょうかする\nが、オススメです。"));
        talkList_Reincarnation.Add(new Talk(Talk.Type.Steward, "あ、ポーションについては\nさきほどきょうかできるように\nなりました。"));
        talkList_Reincarnation.Add(new Talk(Talk.Type.Steward, "かくにんしてみてくださいね。"));
        talkList_Reincarnation.Add(new Talk(Talk.Type.King, "でばんをください"));
        TalkList.Add(TalkDefine.TALK_REINCARNATION, talkList_Reincarnation);

        List<Talk> talkList_BugV101_Com = new List<Talk>();
        // Apology scene keyed at 300. This list only carries the text that mentions a gift of 200
        // diamonds; nothing in this class grants anything.
        talkList_BugV101_Com.Add(new Talk(Talk.Type.Steward, "ふぐあいがはっせいしてしまい\nもうしわけございません。"));
        talkList_BugV101_Com.Add(new Talk(Talk.Type.Steward, "おわびとして\nだいや200こをおおくりしました。"));
        talkList_BugV101_Com.Add(new Talk(Talk.Type.Steward, "これからもおおさまを\nよろしくおねがいします。"));
        talkList_BugV101_Com.Add(new Talk(Talk.Type.King, "m(__)m"));
        TalkList.Add(TALK_BUG_V_1_0_1, talkList_BugV101_Com);

        List<Talk> talkList_AddCaveStone = new List<Talk>();
        // New-item announcement keyed at 301. It describes cave stones dropped from treasure
        // chests and the polishing feature that changes an item's special stats; the number of
        // stones needed depends on the item's star rank, and a trial batch of 20 is mentioned.
        talkList_AddCaveStone.Add(new Talk(Talk.Type.King, "さいきんはさむいのお。\nみなのもの、からだにはじゅうぶんきをつけるのじゃ。"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.Steward, "よくできました。"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.Steward, "さてさて、このたびモンスターからドロップするたからばこから「ケイヴストーン」というあかいいしがはっけんされました。"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.Steward, "そして、そうびのとくしゅのうりょくちをへんこうできる「けんま」もできるようになりました。"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.King, "さっすると、それは、その"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.Steward, "この「けんま」で「ケイヴストーン」をしようします。そうびの★によってひつようすうがかわるのでちゅういです。"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.Steward, "おためしで「20こ」そうふしておきました。つかってみてくださいね。"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.King, "われこそはー！サン"));
        talkList_AddCaveStone.Add(new Talk(Talk.Type.Steward, "つうしんりょうがむだになるので、ここまでにしますねー。\nひきつづき、がんばってください！"));
        TalkList.Add(TALK_ADD_CAVE_STONE, talkList_AddCaveStone);

    }

    //idのトークを取得
    public List<Talk> Get(int id)
    {

		// For a known ID, the stored list instance is returned, so every call for that ID hands
		// back the same object.
		if(TalkList.ContainsKey(id))
		{
			return TalkList[id];
		}
		else
		{

			// For an unknown ID, a new one-element list is returned on each call, holding a King
			// line with empty text. Callers that read the first entry or loop over the list still
			// receive one item instead of null or an empty list.
			Debug.Log("未実装:TalkId:"+id);
			return new List<Talk>(){new Talk(Talk.Type.King, string.Empty)};
		}
    }

}
