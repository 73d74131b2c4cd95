/*
 * Plays one story scene: the script is a list of markup strings, and Update reads the current
 * string one character or one brace command per pass, typing text into the window or starting
 * fades, sounds, battle animations and staged moves. Start reads the chapter, epilogue and manual
 * fields, so Init or InitSettingManual has to run first; Start then picks the prologue, epilogue
 * or manual list, builds the stage characters and any chapter props, and leaves the black fade
 * object shown. The mode field chooses which timed routine runs, SetMode resets the shared frame
 * counter, and every routine other than play pauses parsing until it hands back to play. Small
 * model classes hold positions, hit points and bounce offsets, and LateUpdate copies them onto the
 * UI objects. The end of the script is reported to MainManager through NextPage, while PlayAll and
 * EpiLastNext are only called from outside the class.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// State is kept in fields that Update's branches share, so counters such as chaCount, pattern and
/// chapterMovePatternCount are reused by whichever battle mode or staged move is running. Each
/// routine resets the counters it needs on its first pass, which it detects as count or
/// chapterMovePatternCount being 0.
/// </summary>
public class Story : MonoBehaviour {

    // 定数宣言

    // エピローグ中の移動
    private const int EPI_MOVE_NONE = 0; // 移動しない
    /// <summary>
    /// Set by the {s} command when the share screen appears. It hides the wait cursor but does not
    /// leave the story by itself; a later EpiLastNext decides that.
    /// </summary>
    private const int EPI_MOVE_LAST = 1; // 最後のシナリオへ移行
    /// <summary>
    /// NextPage calls MainManager.EndEpiStory past the last epilogue page only when epiMove has
    /// this value, and EpiLastNext is the only place that sets it.
    /// </summary>
    private const int EPI_MOVE_NEXT = 2; // 次のチャプターへ移行

    // 章
    private const int CHA_INTERVAL = 10; // インターバル

    // エフェクト
    private const int EFF_INTERVAL = 10; // インターバル

    // モード(章遷移)
    private const int MOVE_TYPE_COMMON = 0; // 共通
    /// <summary>
    /// The second letter of a {b..} command sets moveType: c gives COMMON, s gives CHAPTER, t gives
    /// TUTORIAL and o gives OUTLINE. The digits that follow are then read as a number in the table
    /// for that type.
    /// </summary>
    private const int MOVE_TYPE_CHAPTER = 1; // 章
    /// <summary>
    /// Tutorial moves take the TUTORIAL_PAGE_* numbers below as their argument; for example {bt4}
    /// starts the animated road and the vertical arrow.
    /// </summary>
    private const int MOVE_TYPE_TUTORIAL = 2; // チュートリアル
    /// <summary>
    /// Outline moves take the OUTLINE_* scene numbers. The chapter 0 prologue writes them with
    /// CHAPTER0_* constants, whose values 0 to 5 fall on the same numbers, so {bo1} starts text
    /// scene 1.
    /// </summary>
    private const int MOVE_TYPE_OUTLINE = 3; // あらすじ

    // 共通
    private const int CHAPTER_COMMON_BRAVE_NORMAL = 0; // 勇者 通常
    /// <summary>
    /// Common moves are chosen by moveType alone, so they work in every chapter. The chapter
    /// constants further down are chosen by moveType and chapter together, so the same number means
    /// a different move in each chapter.
    /// </summary>
    private const int CHAPTER_COMMON_BRAVE_PINCH = 1; // 勇者 ピンチ
    /// <summary>
    /// Walks both heroes right at 5 units a pass until x 650; from the home position 380 that takes
    /// 54 passes.
    /// </summary>
    private const int CHAPTER_COMMON_BRAVE_KAERU = 2; // 勇者 カエル
    /// <summary>
    /// Walks both heroes back left until x 380, for example 54 passes from 650.
    /// </summary>
    private const int CHAPTER_COMMON_BRAVE_ARAWARERU = 3; // 勇者 登場
    /// <summary>
    /// Runs ActionDefeatEnemy: about 70 passes of blinking, then a fade of roughly 100 passes.
    /// </summary>
    private const int CHAPTER_COMMON_ENEMY_DEFEAT = 4; // 敵 消滅

    // 序章
    private const int CHAPTER0_HEROINE_JUMP = 0; // ヒロイン ジャンプ
    /// <summary>
    /// These values are read as {bs} arguments only in a chapter 0 epilogue; the same numbers under
    /// {bo} in the chapter 0 prologue select outline scenes.
    /// </summary>
    private const int CHAPTER0_KING_TIKAZUKU = 1; // 王様 近づく
    private const int CHAPTER0_ENEMY_TIKAZUKU = 2; // モンスター 近づく
    private const int CHAPTER0_BRAVE_YOROKOBU = 3; // 勇者 喜ぶ
    private const int CHAPTER0_DOKKIRI_SHIMAU = 4; // ドッキリ しまう
    /// <summary>
    /// Moves the hero straight down from y 200 to y -80, which takes 56 passes at 5 units a pass.
    /// </summary>
    private const int CHAPTER0_HERO_KAKUNIN = 5; // 勇者（兄） かくにーん

    // 序章 続編
    private const int CHAPTER1_ENEMY_HUKKATU = 0; // モンスター 復活
    /// <summary>
    /// Read only while chapter is 1; {bs0} in that epilogue revives the enemy, where the same
    /// number in chapter 0 would make the heroine jump.
    /// </summary>
    private const int CHAPTER1_ENEMY_KING_JUMP = 1; // モンスター 王様 ジャンプ
    private const int CHAPTER1_ENEMY_JUMP = 2; // モンスター ジャンプ
    /// <summary>
    /// Moves the core out of the enemy sprite and drops it to the ground, then slides it sideways.
    /// </summary>
    private const int CHAPTER1_CORE_OTIRU = 3; // コア 落ちる
    private const int CHAPTER1_CORE_KUDAKERU = 4; // コア 砕ける
    /// <summary>
    /// Starts the explosion at the blow sprite's position and grows and fades it over about 67
    /// passes.
    /// </summary>
    private const int CHAPTER1_CORE_EXPLOSION = 5; // コア 爆発

    // 第１章
    private const int CHAPTER2_BRAVE_TATU = 0; // 勇者 立つ
    /// <summary>
    /// Read only while chapter is 2; these moves depend on the barrier, meteor and explosion props
    /// that Start creates for that chapter.
    /// </summary>
    private const int CHAPTER2_ENEMY_BARRIER = 1; // モンスター バリア
    private const int CHAPTER2_METEO_ARAWARERU = 2; // メテオのようなもの 現れる
    private const int CHAPTER2_METEO_TIKAZUKU = 3; // メテオのようなもの 近づく
    /// <summary>
    /// Plays the explosion while the background and characters shake; the explosion alone decides
    /// when the move ends.
    /// </summary>
    private const int CHAPTER2_METEO_EXPLOSION = 4; // メテオのようなもの 爆発
    private const int CHAPTER2_HERO_USOMETEO = 5; // 勇者 嘘メテオ
    private const int CHAPTER2_HERO_MODORU = 6; // 勇者 戻る
    /// <summary>
    /// Walks the heroine up from y -200 to y 80 in 56 passes.
    /// </summary>
    private const int CHAPTER2_HEROINE_TIKAZUKU = 7; // ヒロイン 近づく

    // 第１章 続編
    private const int CHAPTER2_WINDOW_MODORU = 8; // ウィンドウ 戻る

    // 第２章
    private const int CHAPTER3_HERO_JUMP = 0; // 勇者 ジャンプ
    /// <summary>
    /// Read only while chapter is 3: three single jumps, then okan's entrance, approach, punch and
    /// exit.
    /// </summary>
    private const int CHAPTER3_HEROINE_JUMP = 1; // ヒロイン ジャンプ
    private const int CHAPTER3_KING_JUMP = 2; // 王様 ジャンプ
    private const int CHAPTER3_OKAN_ARAWARERU = 3; // おかん 現れる
    private const int CHAPTER3_OKAN_TIKAZUKU = 4; // おかん 近づく
    /// <summary>
    /// Shows punch sprite 0 at pass 10 and sprite 1 at pass 20, and hides the effect at pass 30.
    /// </summary>
    private const int CHAPTER3_OKAN_ATTACK = 5; // おかん 攻撃
    private const int CHAPTER3_OKAN_KAERU = 6; // おかん 去る

    // 第３章
    private const int CHAPTER4_KING_ATTACK = 0; // 王様 勇者たちをかばう
    /// <summary>
    /// Read only while chapter is 4. KING_ATTACK is a five-step move: enemy flash, the king's
    /// descent, the attack pose, a bouncing number and effect frames.
    /// </summary>
    private const int CHAPTER4_KING_WARENIKAERU = 1; // 王様 我に返る
    private const int CHAPTER4_KING_NUGU = 2; // 王様 涙を拭く
    private const int CHAPTER4_KING_KIRU = 3; // 王様 ケープを切る
    /// <summary>
    /// Walks the king right until x 650 using the sideways walk frames.
    /// </summary>
    private const int CHAPTER4_KING_KAERU = 4; // 王様 引き上げる
    private const int CHAPTER4_HEROINE_TIKAYORU = 5; // ヒロイン 近寄る
    private const int CHAPTER4_HERO_KAERU = 6; // 勇者（兄） 職業勇者
    private const int CHAPTER4_HEROINE_KAERU = 7; // ヒロイン 職業商人

    // オープニングチュートリアルノページ
    private const int TUTORIAL_PAGE_0 = 0;
    /// <summary>
    /// Only the page numbers listed here have a branch in the tutorial block. A {bt} argument needs
    /// a matching branch, because only a branch clears isChapterMove, and a page cannot end while
    /// that flag stays set.
    /// </summary>
    private const int TUTORIAL_PAGE_1 = 1;
    private const int TUTORIAL_PAGE_2 = 2;
    private const int TUTORIAL_PAGE_4 = 4;
    private const int TUTORIAL_PAGE_6 = 6;
    private const int TUTORIAL_PAGE_10 = 10;
    private const int TUTORIAL_PAGE_13 = 13;
    private const int TUTORIAL_PAGE_14 = 14;
    private const int TUTORIAL_PAGE_15 = 15;

    // あらすじ
    private const int OUTLINE_IMAGE = 0;
    /// <summary>
    /// Outline scenes in script order: load the image, scroll three texts in turn, fade the cover
    /// out, then tear down and free the image.
    /// </summary>
    private const int OUTLINE_TEXT_1 = 1;
    private const int OUTLINE_TEXT_2 = 2;
    private const int OUTLINE_TEXT_3 = 3;
    private const int OUTLINE_COVER = 4;
    private const int OUTLINE_OUT = 5;

    // モード
    public enum Mode {
        /// <summary>
        /// play is the first value, so the field's default of 0 means parsing starts on the first
        /// frame. Every timed mode also returns here when it finishes.
        /// </summary>
        play, // プレイ中
        /// <summary>
        /// pause has no branch in Update, so setting it stops parsing and every mode routine;
        /// staged moves and the road animation do not check the mode and keep running.
        /// </summary>
        pause, // 停止中
        /// <summary>
        /// Entered when a page has been fully typed without {v}. The cursor blinks, and nothing
        /// moves until NextPage is called.
        /// </summary>
        wait, // 入力待ち
        /// <summary>
        /// The fade image goes from opaque to clear, then hides, and parsing resumes.
        /// </summary>
        fadein, // フェードイン中
        /// <summary>
        /// The fade image goes from clear to opaque and stays shown, so the screen remains black
        /// until a later f0 or f2.
        /// </summary>
        fadeout, // フェードアウト中
        /// <summary>
        /// A hero walks in, slashes, shows the damage number and walks back; started by {a0[...]}.
        /// </summary>
        attack, // 通常攻撃中
        /// <summary>
        /// Applies damage and shows the number at once, with no walk or slash; started by
        /// {a1[...]}.
        /// </summary>
        specialAttack, // スペシャル攻撃中
        /// <summary>
        /// The enemy flashes, then every parsed enemy attack lands together, with numbers and a
        /// window shake; started by {d[...]}.
        /// </summary>
        damage, // ダメージ中
        /// <summary>
        /// No Update branch checks this value; staged moves are driven by isChapterMove instead.
        /// </summary>
        chapterEffect, // チャプター演出中
    };


    // 変数宣言

    // モード
    Mode mode = 0;

    // カウント
    int count = 0;

    // 各種マネージャー
    MainManager mm;
    /// <summary>
    /// Source of every battle sprite. SetText indexes battleCharaAllList and battleKingList by the
    /// models' imageNum on every frame, and the moves load other tables such as battleOkanList and
    /// numAList.
    /// </summary>
    ResourceSprite rs;

    // シナリオリスト
    // 章によって変化、最後にシナリオ遷移用コマンドが入る
    List<string>[] scenarioPrologueList;
    /// <summary>
    /// Indexed by chapter 0 to 4, like the prologue array. Each list ends with a page that fades
    /// out and shows the share screen.
    /// </summary>
    List<string>[] scenarioEpilogueList;
    /// <summary>
    /// Closing pages that Start inserts into the chapter 4 epilogue on the first round only. They
    /// go before that epilogue's last page, so they play before the share screen.
    /// </summary>
    List<string> scenarioLastList;
    /// <summary>
    /// Serves as the manual script and as the source of the pages spliced into the first-round
    /// chapter 0 prologue. Start edits this list in place in both cases.
    /// </summary>
    List<string> scenarioTutorialList;
    /// <summary>
    /// Plain text handed whole to the outline Text objects. The markup parser never reads it, so it
    /// carries no commands.
    /// </summary>
    List<string> scenarioOutlineList;
    /// <summary>
    /// The list being played. Start points it at one of the lists above rather than copying it, so
    /// the inserts and removals Start makes change that list itself.
    /// </summary>
    List<string> scenarioList;

    // 章
    int chapter;

    // 続編かどうか
    bool epilogue;

    // マニュアルかどうか
    bool manual;

    // 現在あらすじ表示中かどうか
    bool isOutline = false;

    // シナリオカウント
    int scenarioPage = 0;
    /// <summary>
    /// Index of the next unread character in the current page. A command moves it onto its closing
    /// brace, and the increment at the end of the command branch steps past that brace.
    /// </summary>
    int scenarioIndex = 0;
    /// <summary>
    /// Seconds left from a {t..} command; no characters are read while it is above zero.
    /// </summary>
    float stopTime = 0;

    // シナリオウインドウのゲームオブジェクト
    GameObject frame; // シナリオ用
    /// <summary>
    /// The main text. {c} centres it, PlayScenario sets it back to upper-left and clears it, and
    /// ActionFrame shakes it together with frameBack.
    /// </summary>
    GameObject plate; // プレート用
    GameObject pic; // 画像用
    /// <summary>
    /// A full-screen black image whose alpha is driven by f1 and the two fade modes.
    /// </summary>
    GameObject fade; // フェード用
    /// <summary>
    /// Blinks in wait mode; the fade modes and PlayScenario hide it.
    /// </summary>
    GameObject cursor; // カーソル用
    GameObject frameBack; // 背景用
    GameObject plateBack; // 背景用
    GameObject title; // タイトル用
    /// <summary>
    /// Shown by {s..} together with shareBack; PlayScenario hides both when the next page starts.
    /// </summary>
    GameObject share; // シェア導線用
    GameObject shareBack; // シェア導線背景用
    /// <summary>
    /// Shown by EpiLastNext the first time a first-round chapter 0 or chapter 4 epilogue ends.
    /// </summary>
    GameObject requestReview; // レビュー催促
    /// <summary>
    /// Tinted by the meteor move and tutorial page 2, moved by ActionShakeGround, and set back to
    /// white by CHAPTER2_WINDOW_MODORU.
    /// </summary>
    GameObject background; // 背景用
    /// <summary>
    /// Parent of the hero, heroine, enemy, king and okan objects. Chapter props such as the trap,
    /// barrier and meteor are added here too, so the ground shake moves them along.
    /// </summary>
    GameObject character; // キャラクター用
    /// <summary>
    /// Visible from Start only in collection or setting mode; {s..} and tutorial page 1 show it
    /// later.
    /// </summary>
    GameObject skip; // スキップ用
    /// <summary>
    /// Overlay holding the conveyor image, the road animation and the flick arrows, shown from
    /// tutorial page 2 on.
    /// </summary>
    GameObject tutorial; // チュートリアル用
    /// <summary>
    /// Holds the outline image, a cover and two scrolling texts; only the chapter 0 prologue uses
    /// it.
    /// </summary>
    GameObject outline; // あらすじ用

    // レビューしたかどうか
    bool reviewFlag = false;

    // オープニングチュートリアルシナリオを一回読んだかどうか
    bool tutorialFlag = false;

    // 全文一気読みフラグ
    bool allFlag = false;

    // まだ会話中にクリックされたかどうかのフラグ
    // ・・・シナリオ移動までのタイムラグ対策
    bool nonStopFlag = false;

    // 次の章へ進むかどうか
    bool outlineAllFlag = false;

    // エピローグ中の移動
    int epiMove = EPI_MOVE_NONE;

    // キャラクター
    Player[] playerList; // 主人公
    /// <summary>
    /// Models: Update changes their positions, images and hit points, and SetText copies the
    /// changes onto the matching ...Obj views once per frame.
    /// </summary>
    Enemy enemy; // モンスター
    /// <summary>
    /// The king has no hit points; his bouncing number is driven only by the KING_ATTACK move.
    /// </summary>
    King king; // 王様
    /// <summary>
    /// Okan's sprite is set directly by her moves, while SetText syncs only her visibility,
    /// position and scale.
    /// </summary>
    Okan okan; // おかん

    // キャラクターのステージオブジェクト
    PlayerObj[] playerObjList; // 主人公
    /// <summary>
    /// Has a damage overlay, a flash overlay, a number group and an HP bar, besides the sprite
    /// itself.
    /// </summary>
    EnemyObj enemyObj; // モンスター
    /// <summary>
    /// Wraps the king's object with an effect sprite and a number group, used by KING_ATTACK.
    /// </summary>
    KingObj kingObj; // 王様
    OkanObj okanObj; // おかん

    // 主人公がモンスターへ行う通常攻撃
    PlayerAttack playerAttack;

    // モンスターが主人公へ行う通常攻撃のリスト
    List<EnemyAttack> enemyAttackList;

    // 各種パターン
    int pattern = 0; // 基本
    /// <summary>
    /// Counts passes within the current pattern step of a battle mode; the step that hands over
    /// resets it to 0.
    /// </summary>
    int patternCount = 0;
    /// <summary>
    /// Pass count for walk cycles, shared by the attack walk and the walking moves; GetWalkNum
    /// turns it into image 0 or 1.
    /// </summary>
    int chaCount = 0; // キャラクター用
    /// <summary>
    /// Pass count of the slash or flash effect; -1 means idle.
    /// </summary>
    int effCount = 0; // エフェクト用
    /// <summary>
    /// 0 means the damage is due on this pass. It goes back to -1 straight after, so hit points
    /// drop only once.
    /// </summary>
    int attCount = 0; // ダメージ用
    /// <summary>
    /// Passes into the bouncing number display; -1 while the number is hidden.
    /// </summary>
    int numCount = 0; // 数字用
    /// <summary>
    /// Pass count of the window shake in damage mode; -1 once it has finished.
    /// </summary>
    int shaCount = 0; // シェイク用
    /// <summary>
    /// In attack mode -1 means not yet due, 0 means play on this pass, and -2 means already played.
    /// The other modes use 0 and -1.
    /// </summary>
    int sndCount = 0; // サウンド用

    /**
     * 章遷移
     */
    // 遷移中かどうか
    bool isChapterMove = false;

    // 遷移する章
    int chapterMove;

    // パターン
    int chapterMovePattern = 0;
    /// <summary>
    /// Counts passes within the current step of a staged move. A step that hands over resets it to
    /// 0, so the next step can spot its first pass. It grows on every pass of Update's loop, so a
    /// frame with several passes moves a staged move along several steps.
    /// </summary>
    int chapterMovePatternCount = 0;

    // 遷移タイプ
    int moveType;

    // チャプター演出オブジェクト
    GameObject trap;
    /// <summary>
    /// The props are built in Start only for the epilogue chapters that use them and stay null
    /// otherwise, which is why ActionExplosion and ActionBarrier check for null.
    /// </summary>
    GameObject core;
    GameObject barrier;
    GameObject meteo;
    /// <summary>
    /// The sprite left where the core shatters, which CORE_EXPLOSION then replaces with the
    /// explosion.
    /// </summary>
    GameObject blow;
    GameObject explosion;
    GameObject zan;
    /// <summary>
    /// Child of the hero's sprite object, so it rises and falls with his jumps.
    /// </summary>
    GameObject dokkiri;

    /**
     * あらすじ遷移
     */
    // カバー要素のオブジェクト
    GameObject outlineCoverChild;

    // シナリオ要素のオブジェクト
    GameObject[] outlineTextChildList;

    // シナリオ要素のインデックス
    int outlineTextIndex = 0;

    /**
     * チュートリアル
     */
    // マジカルロード表示中かどうか
    bool isMagicalroad = false;

    // マジカルロードのアニメーション用カウント
    int magicalroadCount = 0;

    /**
     * 揺れ用
     */
    Vector3 initFramePos;
    /// <summary>
    /// Saved on the first shake pass, so ActionFrame offsets from the resting positions and puts
    /// both objects back there afterwards.
    /// </summary>
    Vector3 initFrameBackPos;



    // 初期化
    public Story() {
        // プロローグ
        scenarioPrologueList = new List<string>[5];

        // 第０章
        int i = 0;
        // Each string is one page. Plain characters are typed one per pass, and brace groups are
        // commands: {n..} speaker, {t..} wait in tenths of a second, {f0}-{f3} hide, black, fade
        // in and fade out, {q..} chapter title, {r..}/{u..} BGM/SE index (empty stops), {c}
        // centred rest of page, {m..} HP bars, {b..} staged move, {a..}/{d..} battle, {s..} share
        // screen, {v} advance without a tap.
        List<string> list = new List<string>();
        // Traced: {t05} sets stopTime to 5 / 10 = 0.5 s. {q01} shows title number 1 with
        // SettingData.storyTitle[0]. {f2} switches to fadein, so parsing pauses until the screen
        // clears. {u2} then plays SE 2. There is no {v}, so the page ends in wait.
        list.Add("{t05}{q01}{f2}{u2}");
        // {f1} blackens the screen at once, {q00} hides the title, and {bo0} loads the outline
        // image. {n} empties and hides the name plate, {f2} fades in to show the outline, {r8}
        // starts BGM 8, and {v} lets the page advance without a tap.
        list.Add("{t05}{f1}{q00}{bo" + CHAPTER0_HEROINE_JUMP + "}{n}{f2}{r8}{v}");

        // With {bo} the value 1 reaches the outline block as OUTLINE_TEXT_1, not the king move of
        // the same number. The page holds at its end until the 860-pass scroll finishes or a
        // PlayAll tap ends it early.
        list.Add("{n}{bo" + CHAPTER0_KING_TIKAZUKU + "}");
        list.Add("{n}{bo" + CHAPTER0_ENEMY_TIKAZUKU + "}");
        list.Add("{n}{bo" + CHAPTER0_BRAVE_YOROKOBU + "}");
        list.Add("{n}{bo" + CHAPTER0_DOKKIRI_SHIMAU + "}");
        // {f3} fades out first, and parsing only resumes after the screen is fully black, so {bo5}
        // removes the outline while it cannot be seen.
        list.Add("{n}{f3}{bo" + CHAPTER0_HERO_KAKUNIN + "}");

        // {r} with no digits stops BGM. {f2} then reveals the yard scene, {r3} starts BGM 3 once
        // the fade has finished, and {v} moves on.
        list.Add("{n}{r}{f2}{r3}{v}");
        // {c} steps over its closing brace and copies everything left, here a line break and a
        // caption, into the window in one pass, then jumps to the end of the page.
        list.Add("{n}{c}\n[勇者の家の裏庭]");
        list.Add("{n王様}お主らが伝説の勇者の血をひく\n若き勇者たちだな。");
        list.Add("{n勇者(兄)}まあ一応そうっすけど、\nオジさん誰っすか？");
        list.Add("{n王様}ワシはアンダルブルク国の王様だ。");
        list.Add("{n王様}魔王ルシフェルのことは知っているな？\n世界は魔王軍の攻撃により壊滅状態で\n我がアンダルブルク国も例外ではない。");
        list.Add("{n王様}暗黒に覆われ、滅亡の危機にある\nこの世界を救うために\n諸悪の根源である\n魔王ルシフェルをたおすのだ！");
        list.Add("{n勇者(兄)}えー、やだよ。\nだって、ダルいもん。");
        list.Add("{n王様}えっ！？");
        list.Add("{n王様}（今のは幻聴かな？\nワシはこの国の王様で\n一番えらいはずなんだけど・・・）");
        list.Add("{n王様}あ、あのー\n魔王ルシフェルをたおしに行ってくれんか？\n人類最後の希望の勇者たちよ。");
        list.Add("{n勇者(兄)}だから、ダルいからやだよ。");
        list.Add("{n勇者(兄)}魔王って、どこか遠くにある城に\n立てこもって、しかも\n中ボスに守られてるんでしょ？");
        list.Add("{n勇者(兄)}それをたおしにいくなんて、\nダルいっすよ（笑）");
        list.Add("{n勇者(妹)}マジで言ってるの王様？\n超ウケるんですけど（笑）");
        list.Add("{n王様}ぐぬぬ・・・");
        list.Add("{n王様}民衆が苦しんでいるというのに、\n伝説の勇者の一族が何もしないとは・・・");
        list.Add("{n王様}おお、なんと嘆かわしいことだ（チラッ");
        list.Add("{n勇者(兄)}それじゃ、王様が魔王を連れてきてよ。");
        list.Add("{n王様}へ？");
        list.Add("{n勇者(兄)}王様が魔王をオレらのいるところまで\n連れてきてくれたら、\n魔王をたおしてやってもいいっすよ。");
        list.Add("{n勇者(妹)}ついでに、レベル上げするための\nザコモンスターも連れてきてねー");
        list.Add("{n王様}ぐぬぬ・・・");
        list.Add("{n王様}（確かに、王様が何もしないのでは\n苦しんでいる民衆に示しがつかん。）");
        list.Add("{n王様}（このゆとり世代ども、\n痛いところをついてくるな・・・）");
        list.Add("{n王様}いいだろう。\nワシが魔王とザコモンスターを\nお主らの前に連れてくるとしよう。");
        list.Add("{n勇者(妹)}でも、どうやって魔王を連れてくるの？");
        list.Add("{n王様}ふふふ。");
        list.Add("{n王様}王家に代々伝わる「マジカルロード」と\nいうものがあってな。\nレバーを回すと道を動かして念じたものを\n呼び寄せることができるのだ。");
        list.Add("{n王様}これを使えば、\n魔王ルシフェルも連れてくるのも\nたやすいであろう。");
        list.Add("{n勇者(兄)}王様スゲーじゃん！");
        list.Add("{n勇者(兄)}オレたち家にいるから、\nあとはよろしくー");
        // The {bc2} command comes after the speech, so the line is typed first and then both
        // heroes walk off. The page cannot end until the walk clears isChapterMove.
        list.Add("{n勇者(妹)}ザコモンスターも忘れずにね～♪{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}・・・・・・");
        list.Add("{n王様}・・・どうしてこうなった？");
        list.Add("{n王様}王様は玉座でふんぞりかえって、\n貧相な装備で勇者を送り出した挙句、\n死んだら偉そうに説教するもんじゃ\nなかったんかーい！");
        list.Add("{n王様}なんにせよ、\n魔王をたおして世界を救うためにも\n勇者の力を利用させてもらわねば！");
        list.Add("{n王様}まずは「マジカルロード」の使い方を\n記した古文書を読むとしよう。");
        // {bt1} swaps in the conveyor image and shows the bouncing skip label. In a first-round
        // proStory Start puts the manual pages straight after this page; otherwise Start deletes
        // this page along with the one before and the one after.
        list.Add("{nはじめに}{bt" + TUTORIAL_PAGE_1 + "}設定の「マニュアル」から、いつでも\n読み返せるので、長い文章を読むのが\n面倒な者は読み飛ばすがよいだろう。\n[1/18]");
        list.Add("{n王様}古文書に記されている説明は以上だ。");
        list.Add("{n王様}それでは、勇者たちの家に\n「マジカルロード」を設置して、\n魔王ルシフェルを連れてくるとしよう。");
        // The last prologue page. When it ends and the page index passes the list end, NextPage
        // calls MainManager.EndProStory in proStory mode.
        list.Add("{n}{f3}");
        scenarioPrologueList[i++] = list;

        // 第１章
        list = new List<string>();
        // Same opening as chapter 0 except {q02}, which shows title number 2 and sets
        // UIDetail.chapter to 1.
        list.Add("{t05}{q02}{f2}{u2}");

        // Later prologues have no outline, so this page goes straight from black to the fade in
        // with BGM 3.
        list.Add("{t05}{f1}{q00}{n}{f2}{r3}{v}");
        // A centred caption page; {c} shows it in one pass instead of typing it.
        list.Add("{n}{c}\n四天王ブリフォーンをたおした翌日");
        list.Add("{n}{c}\n[勇者の家の裏庭]");
        list.Add("{n王様}侵攻軍を指揮していた\n四天王ブリフォーンをたおすことはできた。");
        list.Add("{n王様}しかし、「マジカルロード」で\n魔王ルシフェルをいきなり連れてくるのは\n四天王たちの魔力にジャマをされているようで\n難しいようだ。");
        list.Add("{n王様}そこで、残りの四天王を１人ずつたおして、\n魔王に近づくことにした。");
        list.Add("{n勇者(兄)}ええー！\n魔王をまだ連れてこれないなんて、\nなんかダルいなー");
        list.Add("{n王様}ぐぬぬ・・・");
        list.Add("{n王様}（お前らが家でくつろぎながら、\nザコモンスターをたおしているとき、\nワシは必死で汗をかいている\nというのに・・・）");
        list.Add("{n王様}（ここは耐えるんだ、ワシよ！）");
        list.Add("{n王様}えー、次の四天王だが、\nここから西にあるガイエリッシュ要塞の\n司令官イモタルデーモンを\n連れてこようと思っている。");
        list.Add("{n王様}イモタルデーモンをたおせれば、\n魔王軍の侵攻をかなり\n遅らせることができるだろう。");
        list.Add("{n勇者(妹)}まあ誰でもいいけど、\n友達とボーリングの約束があるからさー、\nちゃちゃっと連れてきてよ、王様♪{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}すーはー、すーはー、すーはー（深呼吸）");
        list.Add("{n王様}怒りを沈め、\n平常心を保って、\nガンバレ、ワシ！");
        // Each prologue ends on a page holding only a fade out, so the scene is black when
        // MainManager takes over.
        list.Add("{n}{f3}");
        scenarioPrologueList[i++] = list;

        // 第２章
        list = new List<string>();
        list.Add("{t05}{q03}{f2}{u2}");

        list.Add("{t05}{f1}{q00}{n}{f2}{r3}{v}");
        list.Add("{n}{c}\n四天王イモタルデーモンをたおした翌日");
        list.Add("{n}{c}\n[勇者の家の裏庭]");
        list.Add("{n王様}ガイエリッシュ要塞司令の\n四天王イモタルデーモンはたおした。");
        list.Add("{n王様}次は、魔王城防衛司令の\n四天王ウォルドラゴンを\n連れてくるぞ。");
        list.Add("{n勇者(兄)}ええー！\nまだ魔王を連れてこれないのー\n小出しにして、なんかダルいなー");
        list.Add("{n王様}ぐぬぬ・・・");
        list.Add("{n王様}だが、ウォルドゴラゴンをたおせば、\n着実に魔王ルシフェルに\n近づけることになるはずだ。");
        list.Add("{n勇者(妹)}まあ何でもいいけど、\n友達とカジノに行く約束してるからさー、\nぱぱっと連れてきてよ、王様♪{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}すーはー、すーはー、すーはー（深呼吸）");
        list.Add("{n王様}今日もガンバレ、ワシ！");
        list.Add("{n}{f3}");
        scenarioPrologueList[i++] = list;

        // 第３章
        list = new List<string>();
        list.Add("{t05}{q04}{f2}{u2}");

        list.Add("{t05}{f1}{q00}{n}{f2}{r3}{v}");
        list.Add("{n}{c}\n四天王ウォルドラゴンをたおした翌日");
        list.Add("{n}{c}\n[勇者の家の裏庭]");
        list.Add("{n王様}魔王城防衛司令の\n四天王ウォルドラゴンを\nたおすことができた。");
        list.Add("{n王様}次は、魔王親衛隊の\n四天王ニャルベロスを連れてくるから、\nまた『メテオのようなもの』で\nたおしてくれ。");
        list.Add("{n勇者(兄)}そ、そうっすね。");
        list.Add("{n勇者(妹)}今日も友達と行くところあるから、\nさっさと連れてきてよ、王様♪{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}おや？\n（今日は兄がやけに素直で、\n逆に不安になってきた・・・）");
        list.Add("{n}{f3}");
        scenarioPrologueList[i++] = list;

        // 第４章
        list = new List<string>();
        list.Add("{t05}{q05}{f2}{u2}");

        list.Add("{t05}{f1}{q00}{n}{f2}{r3}{v}");
        list.Add("{n}{c}\n四天王ニャルベロスをたおした翌日");
        list.Add("{n}{c}\n[勇者の家の裏庭]");
        list.Add("{n王様}魔王親衛隊の四天王ニャルベロスを\nたおすことができた。\n（勇者たちのお母さんのおかげで）");
        list.Add("{n王様}次はいよいよ魔王ルシフェルを\n連れてくるから、\nたおして世界を救うのだ！");
        list.Add("{n勇者(兄)}やっとですか？\nなんか、待ちくたびれて、ダルいなー");
        list.Add("{n王様}ぐぬぬ・・・");
        list.Add("{n王様}（ここまで苦労して、\nようやく魔王を連れてくるというのに、\nなんという言い草だ！）");
        list.Add("{n勇者(妹)}あっ、マジでムッとしたでしょ？\nごめんね、王様～");
        list.Add("{n勇者(兄)}このあと、ともだちのともだちと\n合コンすることになってるから、\n今から準備とかで\nそれどころじゃないんっすよねー");
        list.Add("{n勇者(妹)}そういうことだから、\n魔王を連れてくるのは\nゆっくりでいいからね～♪{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}すーはー、すーはー、すーはー（深呼吸）");
        list.Add("{n王様}魔王をたおすまでの辛抱だ。\nガンバレ、ワシ！");
        list.Add("{n}{f3}");
        scenarioPrologueList[i++] = list;

        // エピローグ
        scenarioEpilogueList = new List<string>[5];

        // 第０章
        i = 0;
        list = new List<string>();
        // Epilogues start with the enemy, king and heroes already placed by Start, so this page
        // only blackens, fades in, starts BGM 4 and moves on.
        list.Add("{t05}{f1}{q00}{n}{f2}{r4}{v}");
        list.Add("{n王様}最初から魔王を連れてくるのは無理だったが、\n四天王のブリフォーンを\n連れてきたからたおすのだ！");
        list.Add("{nブリフォーン}ん？\nアンダルブルク城へ\n向かっていたはずだが、\nここはどこだ？");
        list.Add("{nブリフォーン}まあいい。\n俺様が魔王軍四天王ブリフォーンだ！");
        list.Add("{nブリフォーン}さっさとキサマらをたおして、\nアンダルブルク城を\n陥落させに行くとしよう。");
        // {bs0} in a chapter 0 epilogue is CHAPTER0_HEROINE_JUMP: one hop of the heroine's sprite
        // that takes 22 passes. It is placed at the end of the page, so the speech is typed first.
        list.Add("{n勇者(妹)}それよりさー、王様。\n私の立ってるところにちょっと来てよ。{bs" + CHAPTER0_HEROINE_JUMP + "}");
        list.Add("{n王様}え、どうした？");
        list.Add("{n勇者(妹)}いいから、早く！{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        // The king moves from (0, 600) by (2, -5) a pass and stops when x reaches 200, after 100
        // passes, at (200, 100).
        list.Add("{n王様}よくわからないけど、\nしょうがないなー{bs" + CHAPTER0_KING_TIKAZUKU + "}");
        // {bs2} walks the enemy from x -380 to x 200 in 116 passes, swaps the trap sprite, and
        // hides the enemy 10 passes later. {v} then moves on without a tap.
        list.Add("{nブリフォーン}逃げる気か？\nそうはさせんぞ！{bs" + CHAPTER0_ENEMY_TIKAZUKU + "}{v}");
        list.Add("{nブリフォーン}うわっ！");
        // {u17} is read before the text, so the sound starts while the caption is still being
        // typed.
        list.Add("{n}{u17}ヒュ～～～～～");
        list.Add("{n}{u16}ブシュッッ！！");
        list.Add("{nブリフォーン}{u23}ぎゃっ！");
        list.Add("{n王様}・・・・・・");
        list.Add("{n王様}・・・いったい何が起きた？");
        // {r7} changes BGM in the middle of the conversation; the new track starts before the
        // speech is typed.
        list.Add("{n勇者(兄)}{r7}うひゃひゃひゃ！\n穴に落ちた音、かくにーん！");
        // {bs3} walks both heroes back from x 650 to x 380 with the dokkiri prop shown, then
        // repeats their jumps three times.
        list.Add("{n勇者(妹)}成功、成功、大成功！\n王様、落ちた♪\u3000王様、落ちた♪{bs" + CHAPTER0_BRAVE_YOROKOBU + "}");
        list.Add("{n勇者(兄)}うわっ！{bs" + CHAPTER0_DOKKIRI_SHIMAU + "}");
        list.Add("{n勇者(兄)}なんで落とし穴に落ちた王様が\nここにいるんだ！？");
        list.Add("{n勇者(兄)}それじゃ、さっきの音はいったい・・・？");
        list.Add("{n王様}四天王ブリフォーンが落ちたようだが。\n・・・これはどういうことだ？");
        list.Add("{n勇者(兄)}あちゃー、失敗かー");
        list.Add("{n勇者(兄)}落とし穴ドッキリやったら\n面白いと思って王様に\n仕掛けたんだけどなー");
        list.Add("{n勇者(兄)}アイツのせいで全てが台無しだよ（怒）");
        list.Add("{n勇者(兄)}おーい、四天王！\n底にマットを敷いて安全基準を満たした\n落とし穴なんだから、早く出てこいよ！");
        list.Add("{n勇者(妹)}はっ？\nそんなの敷いてないよ。");
        list.Add("{n勇者(兄)}えっ？\n穴を掘った後、\n底にマットを敷くように、\nおまえに頼んだじゃん？");
        list.Add("{n勇者(妹)}でもー、落とし穴って言ったら、\n斜めに切った竹ヤリをたくさん立てるのが\n落とし穴通の間では常識でしょ？");
        // {bs5} walks the hero down from y 200 to y -80 in 56 passes, as the last thing on the
        // page.
        list.Add("{n勇者(兄)}えー、それじゃアイツ、無事かな？{bs" + CHAPTER0_HERO_KAKUNIN + "}");
        list.Add("{n勇者(兄)}あー、ダメだこりゃ。\n串刺しで死んでるよ。");
        list.Add("{n勇者(兄)}カッコよくたおしたかったのに残念だなー");
        list.Add("{n勇者(兄)}でも、まあいいか。\n王様、今日は疲れたからもう帰るね。");
        list.Add("{n勇者(妹)}バイバーイ。\nまた明日～！{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}あわわわ\nワシ、あやうく殺されるところだった。");
        list.Add("{n王様}いや！\nこのままだと、いずれ殺される。");
        list.Add("{n王様}しかし、魔王をたおすには\n勇者の力は必要だし、\nしばらくは耐えるとするか・・・");
        // {r} stops BGM before the centred caption appears.
        list.Add("{n}{r}{c}\n第２章へ続く");
        // Commands in a row: fade out, then title 1 while the screen is black, fade in, a 0.5 s
        // wait, the share screen with EPI_MOVE_LAST, and SE 3. The page ends in wait with the
        // cursor hidden, and EpiLastNext decides what comes next.
        list.Add("{n}{r}{f3}{q01}{f2}{t05}{s01}{u3}");
        scenarioEpilogueList[i++] = list;

        // 第１章
        list = new List<string>();
        list.Add("{t05}{f1}{q00}{n}{f2}{r4}{v}");
        list.Add("{n王様}四天王のイモタルデーモンを連れてきた。\n今度こそ、マジメにたおすのだ！");
        list.Add("{n勇者(兄)}魔王じゃないのに\nオレらがたおすのはちょっとダルいなー");
        list.Add("{n勇者(兄)}ところで、\n前の四天王はなんて名前だっけ？");
        list.Add("{n勇者(妹)}たしかブリフォーンって名乗ってたけど、\n勝手に死んじゃったから印象うすっ（笑）");
        list.Add("{n勇者(兄)}あっ、そいつだ。\nブリフォーンってヤツみたいに\nさくっとたおして、\nボーリングに行く準備しようぜ。");
        list.Add("{nイモタルデーモン}フハハハハ！\nオレ様もなめられたものだ。");
        list.Add("{nイモタルデーモン}ブリフォーンをたおして\nいい気になっているようだが、\nヤツは四天王の中でも最弱！");
        list.Add("{nイモタルデーモン}人間ごときに負けるとは、\n魔王軍の面汚しよ。");
        list.Add("{nイモタルデーモン}このイモタルデーモン様が\nキサマらを葬り去ってやる！");
        list.Add("{n勇者(兄)}はいはい、よろしくねー");
        // {r5} starts BGM and {m11} shows all bars. Each {a0} runs a full attack before the next
        // command, taking enemy HP from 2000 to 1490, 982, 461, then 0 after clamping from -58.
        // {d} hits the heroes for 218 and 206, leaving 782 and 794. u08 parses as 8.
        list.Add("{n}{r5}{m11}{a0[c0,e1,d510,u8]}{a0[c1,e1,d508,u8]}{d[c0,e0,d218,u16][c1,e0,d206,u16]}{a0[c0,e1,d521,u08]}{a0[c1,e1,d519,u8]}{v}");
        // {bc4} starts the blink and fade. Parsing carries on during a staged move, so {u23} plays
        // at once, and {v} takes effect only after the enemy has faded.
        list.Add("{n}{bc" + CHAPTER_COMMON_ENEMY_DEFEAT + "}{u23}{v}");
        // {t10} waits 1.0 s. Then CHAPTER1_ENEMY_HUKKATU sets HP back to 2000, SetText refills the
        // bar by 30 a frame (67 frames), and the sprite fades back in.
        list.Add("{n}{t10}{bs" + CHAPTER1_ENEMY_HUKKATU + "}{u1}{v}");
        list.Add("{n勇者(妹)}{r6}えっ！\nたおしたはずなのに、どういうこと？");
        list.Add("{nイモタルデーモン}バカめ！\nオレ様が不死身のイモタルデーモンと\n呼ばれているのを知らないようだな。");
        list.Add("{n王様}おお、なんということだ！\nもう無理だ、諦めるしかないのか・・・");
        list.Add("{n勇者(兄)}うん、そうだね。\n不死身相手じゃ勝てないし、諦めよう。");
        list.Add("{n勇者(兄)}それじゃ、今からボーリングに行こうぜ！");
        list.Add("{n勇者(妹)}いいねー、そうしよう♪");
        // {m01} hides the heroes' bars and keeps the enemy's bar; {bc2} walks the heroes off to x
        // 650.
        list.Add("{n}{m01}{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}{v}");
        // The enemy and the king both jump; the move ends when the enemy lands, and both jumps
        // last the same 22 passes.
        list.Add("{n王様＆四天王}{bs" + CHAPTER1_ENEMY_KING_JUMP + "}ちょっ、ちょっ、ちょっと待って！");
        // {bc3} walks the heroes back to x 380, 54 passes from x 650.
        list.Add("{n}{bc" + CHAPTER_COMMON_BRAVE_ARAWARERU + "}{v}");
        list.Add("{n勇者(兄)}{m11}なに？\nまだ何か用なの？");
        list.Add("{nイモタルデーモン}玉砕覚悟で斬りかかるとか、\n慌てて逃げ出すとか、\n土下座で命乞いするとか、\n普通はどれかでしょ？");
        list.Add("{nイモタルデーモン}それが、受験勉強の気分転換で\n遊びに行くみたいな感覚でやられちゃ、\nこっちの調子が狂うったらありゃしないよ。");
        list.Add("{n王様}そうだ！\nそれに、世界滅亡の危機に、\nワシを残して遊びにいくとは何事だ！");
        list.Add("{n王様}・・・ワシも弱気な発言をしてしまったが、\n何か弱点があるはずだ。\nよく観察するのだ！");
        list.Add("{nイモタルデーモン}オ、オレ様に弱点などない！\n（心の声：本当はあるんだけどねー）");
        list.Add("{n勇者(妹)}なんか、アヤシイ・・・");
        list.Add("{nイモタルデーモン}{bs" + CHAPTER1_ENEMY_JUMP + "}ギクッ！");
        list.Add("{nイモタルデーモン}不死身に弱点があることに\nもしかして気づかれちゃった？\n（心の声：ありもしない弱点を\n探すなど、ムダなことだ！）");
        list.Add("{nイモタルデーモン}でも、この黄色い玉が不死身の\"核\"で、これが\n破壊されると爆発することはバレないっしょ♪\n（心の声：仮にあったとしても、手がかりもなく見つけるのは不可能なことだ。）");
        list.Add("{n勇者(妹)}あ、あのー、ちょっといいですか？");
        list.Add("{n勇者(妹)}さっきから、\n「話す声」と「心の声」が\n逆になってない？");
        list.Add("{nイモタルデーモン}{bs" + CHAPTER1_ENEMY_JUMP + "}ほぎゃー！\u3000間違えた！\n（心の声：な、なんのことかな？）");
        list.Add("{nイモタルデーモン}まずは、核を狙われないように\n取り外して守らなきゃ！\n（心の声：そんな弱点など存在しないから\n好きなだけ攻撃するがよい！）");
        list.Add("{n勇者(兄＆妹)}・・・・・・");
        // {u14} plays first. The core is then moved onto the enemy root, falls 5 a pass to y -116,
        // and slides right 3 a pass to x 80.
        list.Add("{nイモタルデーモン}{u14}{bs" + CHAPTER1_CORE_OTIRU + "}あっ！\u3000手がすべった。\n急いで拾わなきゃ！");
        list.Add("{nイモタルデーモン}{bs" + CHAPTER1_ENEMY_JUMP + "}おっとっと！");
        // In a single pass the core is swapped for the blow sprite at the same local position, and
        // the shatter SE plays.
        list.Add("{n}{bs" + CHAPTER1_CORE_KUDAKERU + "}ピキーーーン！");
        list.Add("{nイモタルデーモン}あっ、核を踏み潰しちゃった！（汗）");
        list.Add("{n}{bs" + CHAPTER1_CORE_EXPLOSION + "}ボカーーーン！{v}");
        // A special attack has no c or e fields and skips the walk and slash. 2481 damage clamps
        // the revived 2000 HP to 0. 02481 hides only its first slot, and the number shifts 37.5 ×
        // 4 = 150.
        list.Add("{n}{a1[d2481,u23]}{v}");
        list.Add("{n勇者(兄)}あっ、爆発した。");
        // {m10} shows the heroes' bars and hides the enemy's bar before the defeat move starts.
        list.Add("{nイモタルデーモン}ぐぎゃー！{m10}{bc" + CHAPTER_COMMON_ENEMY_DEFEAT + "}{v}");
        list.Add("{n勇者(兄＆妹)}・・・・・・");
        // {m00} hides every bar. The new BGM and the laugh line start while the defeat fade may
        // still be running.
        list.Add("{n勇者(妹)}{r7}{m00}こいつも一人で盛り上がって、\n勝手に死んでいったね（笑）");
        list.Add("{n勇者(兄)}王様。\nオレらボーリングの時間だから、\nそろそろ行くね。");
        list.Add("{n勇者(妹)}またねー、王様♪{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}あやつら、またしても四天王をたおしたぞ。");
        list.Add("{n王様}勝手に自滅したので\nたおしたと言えるか微妙だが・・・");
        list.Add("{n}{r}{c}\n第３章へ続く");
        // {s02} gives the continue label; only 05 would switch it to the finish label.
        list.Add("{n}{r}{f3}{q02}{f2}{t05}{s02}{u3}");
        scenarioEpilogueList[i++] = list;

        // 第２章
        list = new List<string>();
        list.Add("{t05}{f1}{q00}{n}{f2}{r4}{v}");
        list.Add("{n王様}四天王のウォルドラゴンを\n連れてきたぞ。");
        list.Add("{n勇者(兄)}ダルいなー");
        list.Add("{n勇者(兄)}でも、二人の四天王みたいに\n余裕でたおせそうだから、まあいいか。");
        list.Add("{nウォルドラゴン}バカめ！\nキサマらがたおした四天王は、\n最弱の座を争っていた連中だ。");
        list.Add("{nウォルドラゴン}ワタシと戦ったことを\n地獄で後悔させてやる。");
        list.Add("{n勇者(妹)}死んだ四天王と同じようなセリフを\n言って、超ウケるんですけど（笑）");
        list.Add("{n勇者(兄)}魔王軍の朝礼で\nみんな言わされてるんじゃね？");
        list.Add("{n勇者(兄)}『いらっしゃいませ！\nありがとうございました！\n地獄で後悔させてやる！』\nみたいに（笑）");
        list.Add("{nウォルドラゴン}ぐぬぬ・・・\n生き地獄を味あわせてやる！");
        list.Add("{n王様}あわわわ、四天王ウォルドラゴンを\n怒らせてしまったではないか！");
        list.Add("{n勇者(兄)}ダルいけど、たおすとするか。");
        // Chapter 2 battle: the enemy drops from 2000 to 1785, 1581, 1358 and 1143, and the heroes
        // drop from 1000 to 684 and 679.
        list.Add("{n}{r5}{m11}{a0[c0,e1,d215,u8]}{a0[c1,e1,d204,u8]}{d[c0,e0,d316,u16][c1,e0,d321,u16]}{a0[c0,e1,d223,u8]}{a0[c1,e1,d215,u8]}{v}");
        list.Add("{nウォルドラゴン}なかなかやるな。\nそれでは、これはどうだ！");
        // {bs1} fades the barrier in by 0.01 alpha a pass, about 100 passes, with the barrier SE.
        list.Add("{nウォルドラゴン}『ウォルバリア！』{bs" + CHAPTER2_ENEMY_BARRIER + "}");
        // Zero damage pads to 00000. No slot is non-zero, so the last slot is forced on with delay
        // 4 and a single 0 bounces. The counters take the heroes to 353/362, then 43/58; both end
        // at or below 100, so damage already shows the pinch images before {bc1}.
        list.Add("{n}{a0[c0,e1,d0,u18]}{a0[c1,e1,d0,u18]}{d[c0,e0,d331,u16][c1,e0,d317,u16]}{a0[c0,e1,d0,u18]}{a0[c1,e1,d0,u18]}{d[c0,e0,d310,u16][c1,e0,d304,u16]}{bc" + CHAPTER_COMMON_BRAVE_PINCH + "}{v}");
        list.Add("{nウォルドラゴン}{r6}ぐはははは。\n魔王様の攻撃さえ無効にできる\nこのバリアは、キサマらごときの攻撃では\nまったく効かぬわ！");
        list.Add("{n勇者(妹)}まじヤバイ！\n攻撃が全然効いてないよ・・・");
        list.Add("{n勇者(兄)}こりゃー、ダメだな。");
        // In chapter 2, {bs0} is CHAPTER2_BRAVE_TATU: both heroes go back to their standing image
        // in a single pass.
        list.Add("{n勇者(兄)}{bs" + CHAPTER2_BRAVE_TATU + "}あとは王様にまかせて、\nカジノに行こうぜ！");
        list.Add("{n勇者(妹)}だね♪");
        // The background's green and blue drop by 0.005 a pass from 1 to 0.5, which takes 100
        // passes, and then the star SE plays.
        list.Add("{n}{bs" + CHAPTER2_METEO_ARAWARERU + "}{v}");
        // {t03} adds a 0.3 s pause between two staged pages.
        list.Add("{n}{t03}{v}");
        list.Add("{n王様}あれは隕石か？\nこっちに向かってくるぞ！");
        list.Add("{n王様}もしや、魔王をたおしたと\n言い伝えられている\n伝説の魔法『メテオのようなもの』！？");
        list.Add("{nウォルドラゴン}な、なんだと！");
        // The meteor starts at (600, 1100) and moves (-5, -7) a pass until y is 50 or less, which
        // takes 150 passes. Then it and the barrier hide and the explosion SE plays.
        list.Add("{n}{bs" + CHAPTER2_METEO_TIKAZUKU + "}{v}");
        // The explosion plays at (-200, 0) under character while the background and characters
        // shake for 21 passes.
        list.Add("{n}{bs" + CHAPTER2_METEO_EXPLOSION + "}{v}");
        // 99999 fills all five digit slots, so delay is 0 and every slot shows.
        list.Add("{n}{a1[d99999,u16]}");
        list.Add("{n勇者(兄)}・・・・・・");
        list.Add("{n勇者(兄)}（はっ！？）");
        // The hero walks left from x 380 to x 300 in 16 passes, then the page moves on.
        list.Add("{n}{bs" + CHAPTER2_HERO_USOMETEO + "}{v}");
        list.Add("{n勇者(兄)}くらえ！\n『メ、メテオのようなものー？』{u18}");
        // The hero walks back right to x 380, drawn mirrored while walking and turned forward
        // again on arrival.
        list.Add("{n}{bs" + CHAPTER2_HERO_MODORU + "}{v}");
        list.Add("{nウォルドラゴン}ワタシのウォルバリアを貫くとは・・・\nキサマらの勝ちだ・・・");
        list.Add("{nウォルドラゴン}ぐはっ！{m10}{bc" + CHAPTER_COMMON_ENEMY_DEFEAT + "}");
        // {r7} and {m00} change BGM and hide the bars; {bs8} then restores the standing images,
        // the white window and the untinted background in one pass.
        list.Add("{n王様}{r7}{m00}{bs" + CHAPTER2_WINDOW_MODORU + "}伝説の魔法を使って\n四天王をまたしても撃破するとは、\nさすが勇者の一族だ。");
        list.Add("{n勇者(兄)}こ、こんなの余裕っすよー");
        // The heroine walks up from y -200 to y 80 in 56 passes.
        list.Add("{n}{bs" + CHAPTER2_HEROINE_TIKAZUKU + "}{v}");
        list.Add("{n勇者(妹)}（兄さん、そんな魔法知らないでしょ？\nそれに、隕石が落ちたあとに\n魔法を唱えてたし。）");
        list.Add("{n勇者(兄)}（バレなきゃいいんだよ、バレなきゃ！\nそれに、四天王をたおせたわけだしさー）");
        list.Add("{n勇者(兄)}それじゃ、王様。\nそろそろカジノに行く時間だから、\n今日はもう帰るねー");
        list.Add("{n勇者(妹)}バイバーイ！{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}ご苦労であった、勇者たちよ。");
        list.Add("{n王様}残りの四天王と魔王ルシフェルも\n『メテオのようなもの』でたおしてくれ！");
        list.Add("{n}{r}{c}\n第４章へ続く");
        list.Add("{n}{r}{f3}{q03}{f2}{t05}{s03}{u3}");
        scenarioEpilogueList[i++] = list;

        // 第３章
        list = new List<string>();
        list.Add("{t05}{f1}{q00}{n}{f2}{r4}{v}");
        list.Add("{n王様}四天王のニャルベロスを連れてきたぞ。");
        list.Add("{n勇者(兄)}ダルいなー");
        list.Add("{n勇者(兄)}他の四天王みたいに、\nちょちょいとたおして、\nカジノのルーレットで\nガツンと当てに行くとするか。");
        list.Add("{n勇者(妹)}いいねー♪\n今日はルーレットで\n大当たりしそうな予感なんだよね～");
        list.Add("{n王様}たまにはマジメにやらんか！");
        list.Add("{n王様}・・・って、\n昨日もカジノに行ったのに\n今日もまたカジノに行きたいなんて、\nギャンブル依存症かい！");
        list.Add("{nニャルベロス}ククククク。");
        list.Add("{nニャルベロス}キサマらがたおしていい気になっている\n奴らは、魔王様のお情けで四天王と\n呼ばれているだけの下級ボスだニャ。");
        list.Add("{nニャルベロス}魔王様をお守りするのは、\n俺様が一人いれば十分なのニャ。");
        list.Add("{n勇者(兄)}四天王はみんな同じようなセリフだけど、\n四天王の採用条件って\n「強がりを言えること」だったりするの？");
        list.Add("{n勇者(妹)}超ウケる（笑）");
        list.Add("{nニャルベロス}ぐぬぬ・・・\nキサマら、骨まで食ってやるニャ！");
        // Chapter 3 battle: the heroes take 890 and 903 and end at 110 and 97. The damage routine
        // swaps only the heroine's image, since only 97 is at or below 100, and {bc1} then gives
        // both heroes the pinch look.
        list.Add("{n}{r5}{m11}{a0[c0,e1,d98,u8]}{a0[c1,e1,d104,u8]}{d[c0,e0,d890,u16][c1,e0,d903,u16]}{bc" + CHAPTER_COMMON_BRAVE_PINCH + "}{v}");
        list.Add("{nニャルベロス}{r6}ククククク。\nさっきまでの威勢はどうしたニャ？");
        list.Add("{n勇者(兄)}ヤバイ！\nこれはマジでアカンやつや！");
        list.Add("{n王様}どうした勇者よ？\nまた『メテオのようなもの』を\n使えばよかろう？");
        list.Add("{n勇者(兄)}あ、あの魔法は魔力を大量に\n消費するから、魔力が回復するまで\nあと１年は使えないんすよー（汗）");
        list.Add("{n王様}なんと！\nなぜ魔王と戦うときまで\n温存しておかなかったんだ・・・");
        list.Add("{nニャルベロス}切り札もなく、観念したようだな。\nそれではいただきますニャー！");
        // In chapter 3, {bs0} is the hero's single jump and ends when he lands, 22 passes later.
        list.Add("{n勇者(兄)}{bs" + CHAPTER3_HERO_JUMP + "}ギャー！\nカジノのあと、\n女の子とデートの約束してたのにー！");
        list.Add("{n勇者(妹)}{bs" + CHAPTER3_HEROINE_JUMP + "}ギャー！\n大好きなプリンを\n冷蔵庫に冷やしたままだったのにー！");
        list.Add("{n王様}{bs" + CHAPTER3_KING_JUMP + "}ギャー！\nもう世界は終わりだー！");
        // Okan becomes visible and walks left from x 650 to x 380 in 54 passes, with walk sprites
        // taken from battleOkanList.
        list.Add("{n}{bs" + CHAPTER3_OKAN_ARAWARERU + "}{v}");
        list.Add("{n勇者の母}さっきから、\nギャーギャーうるさいんだよ！\n近所迷惑でしょ！");
        list.Add("{n勇者(兄)}あっ、かーちゃん？\nだって、この四天王は、\nめちゃくちゃ強くて、\nオレらを食うって言うんだよ。");
        // She walks on from x 380 to x -200, which takes 116 passes.
        list.Add("{n}{bs" + CHAPTER3_OKAN_TIKAZUKU + "}{v}");
        list.Add("{nニャルベロス}シャーーー！");
        // The punch effect appears at pass 10, changes sprite at pass 20 and hides at pass 30.
        list.Add("{n}{bs" + CHAPTER3_OKAN_ATTACK + "}{v}");
        // 50320 has no leading zero, so all five slots show; the enemy's HP clamps to 0.
        list.Add("{n}{a1[d50320,u23]}{v}");
        list.Add("{nニャルベロス}ギャーーー！{m10}{bc" + CHAPTER_COMMON_ENEMY_DEFEAT + "}");
        // {bc0} puts both heroes back to standing and resets the window colour in a single pass.
        list.Add("{n勇者の母}{r7}{m00}{bc" + CHAPTER_COMMON_BRAVE_NORMAL + "}ノラネコなんて、頭をぶっ叩けば、\nおとなしくなるんだよ。");
        list.Add("{n勇者の母}遊んでばかりいないで、\nたまには家の手伝いでもしておくれよ、\nまったく。");
        // Okan turns, walks right from x -200 to x 650 in 170 passes, and is hidden there.
        list.Add("{n}{bs" + CHAPTER3_OKAN_KAERU + "}");
        list.Add("{n王様}あのー、今、見間違いでなければ\n四天王最強のニャルベロスを\nたった一撃でたおしたよね？");
        list.Add("{n勇者(兄)}そうだけど、本気で怒ったときは\nあんなもんじゃないっすよ。");
        list.Add("{n勇者(兄)}やっぱり、かーちゃんを\n怒らすとおっかねーから\nカジノに行く前に家の手伝いを\nしておいたほうがいいな。");
        list.Add("{n王様}これが勇者の一族が持っている\n秘めた力と言われるものか・・・");
        list.Add("{n勇者(妹)}違うよ。");
        list.Add("{n勇者(妹)}勇者の一族は父系だから、\nかあさんには勇者の血は流れてないよ。");
        list.Add("{n勇者(兄)}おい、早くいくぞ！{bc" + CHAPTER_COMMON_BRAVE_KAERU + "}");
        list.Add("{n王様}なんと！\nあの圧倒的な強さと\nものおじしない精神力。");
        list.Add("{n王様}魔王の討伐は、子供の勇者ではなく、\nお母さんに頼んだ方が\n良かったかもしれんな・・・");
        list.Add("{n}{r}{c}\n第５章へ続く");
        list.Add("{n}{r}{f3}{q04}{f2}{t05}{s04}{u3}");
        scenarioEpilogueList[i++] = list;

        // 第４章
        list = new List<string>();
        list.Add("{t05}{f1}{q00}{n}{f2}{r4}{v}");
        list.Add("{n王様}魔王ルシフェルを連れてきたぞ！");
        list.Add("{n王様}魔王をたおし、\n暗黒に覆われた世界に\n光を取り戻してくれ！");
        list.Add("{n勇者(兄)}ホントに魔王連れてきたんだ！？");
        list.Add("{n勇者(兄)}・・・ダルいけど、\n魔王をたおすとしますか！");
        list.Add("{n勇者(妹)}ザコモンスターをたくさんたおして\nレベルもたくさんアップしたし、\n魔王のことも余裕でたおせるでしょ？");
        list.Add("{n魔王ルシフェル}四天王をたおしたことはほめてやろう。\nそなたのような強い若者が現れるのを\n待っておった。");
        list.Add("{n魔王ルシフェル}勇者よ。\nもし、私の味方になるのなら、\n世界の半分をくれてやるがどうだ？");
        list.Add("{n王様}そんな戯れ言を聞いてはならん！");
        list.Add("{n勇者(兄)}やだよ。");
        list.Add("{n王様}（ほっ。）");
        list.Add("{n王様}魔王ルシフェルよ、残念だったな！\n勇者たちがそんな言葉に\n惑わされるわけがなかろう。");
        list.Add("{n勇者(兄)}違うよ。\nそういう意味じゃないよ。");
        list.Add("{n王様}どういうことだ？");
        list.Add("{n勇者(兄)}オレら兄妹は２人いるんだから、\n世界の半分もらっても\n実質４分の１でしょ？");
        list.Add("{n勇者(兄)}だから、不公平にならないように、\n世界の３分の２をちょうだいよ。");
        list.Add("{n勇者(妹)}そうよ！\n魔王のくせにケチくさいんだよ（怒）");
        list.Add("{n魔王ルシフェル}ぐぬぬ・・・\nバカにしおって！");
        list.Add("{n魔王ルシフェル}やはり私にとっては\n勇者はジャマな存在でしか\nないようだ・・・");
        list.Add("{n魔王ルシフェル}最初から世界の半分を\nくれてやるつもりはなかったが、\nキサマらまとめて灰にしてやる！");
        list.Add("{n勇者(兄)}なんだ、ウソかよ！");
        list.Add("{n勇者(兄)}信じてたのにだますとは頭にきた！\nダルいけど、マジでやっつけてやる！");
        // Chapter 4 battle: four counterattacks take the hero from 1000 to 527, 292 and 61
        // (245+228+235+231), and the heroine to 65 (239+231+237+228). The enemy takes 725 in total
        // and ends at 1275.
        list.Add("{n}{r5}{m11}{a0[c0,e1,d85,u08]}{a0[c1,e1,d91,u08]}{d[c0,e0,d245,u16][c1,e0,d239,u16]}{a0[c0,e1,d91,u08]}{a0[c1,e1,d89,u08]}{d[c0,e0,d228,u16][c1,e0,d231,u16]}{a0[c0,e1,d95,u08]}{a0[c1,e1,d88,u08]}{d[c0,e0,d235,u16][c1,e0,d237,u16]}{a0[c0,e1,d91,u08]}{a0[c1,e1,d95,u08]}{d[c0,e0,d231,u16][c1,e0,d228,u16]}{bc" + CHAPTER_COMMON_BRAVE_PINCH + "}{v}");
        list.Add("{n勇者(兄)}{r6}はあ、はあ、はあ・・・\n魔王、マジでつえー！");
        list.Add("{n勇者(妹)}はあ、はあ、はあ・・・\nこれはヤバイ。\nもう逃げる体力も残ってないよ・・・");
        list.Add("{n王様}勇者のお母さーん！\n子供たちがピンチですよー！\n早く助けに来てくださーい！");
        list.Add("{n勇者(兄)}かーちゃんは、晩ごはんの買い物に\n行ったので留守っすよ。");
        list.Add("{n王様}なんということだ。\n『メテオのようなもの』も使えず、\n勇者のお母さんの乱入もなく、\n世界もこれまでか・・・");
        list.Add("{n魔王ルシフェル}これでとどめだ！");
        list.Add("{n勇者(兄)}王様、今までごめんなさい・・・");
        list.Add("{n勇者(妹)}王様、今までありがとう・・・");
        // In chapter 4, {bs0} is CHAPTER4_KING_ATTACK: the enemy flashes, the king drops into
        // place, strikes, shows a bouncing 58 and cycles his effect sprites.
        list.Add("{n}{bs" + CHAPTER4_KING_ATTACK + "}{v}");
        // 9999 pads to 09999, giving delay 1 and a shift of 37.5 × 4 = 150.
        list.Add("{n}{a1[d9999,u23]}{v}");
        list.Add("{n魔王ルシフェル}・・・まさか、勇者以外にやられるとは！");
        list.Add("{n魔王ルシフェル}ぐぎゃーーーーー！{m10}{bc" + CHAPTER_COMMON_ENEMY_DEFEAT + "}");
        list.Add("{n勇者(兄＆妹)}{r7}{m00}{bc" + CHAPTER_COMMON_BRAVE_NORMAL + "}王様！？");
        // {bs1} mirrors the king, shows his sideways talking image and hides his attack effect.
        list.Add("{n王様}{bs" + CHAPTER4_KING_WARENIKAERU + "}はっ！");
        list.Add("{n王様}君たちのピンチな状況を見て、\n無意識に体が動いていたようだ。");
        list.Add("{n王様}だが、私が魔王をたおした・・・だと？");
        list.Add("{n勇者(兄)}まぎれもなく、王様。\nあなたが魔王をたおしたんですよ（キリッ");
        list.Add("{n王様}でも、どうしてこんなことが？");
        list.Add("{n勇者(兄)}魔王を連れてくるため、\n「マジカルロード」を汗水たらして\n必死で動かしたのをお忘れですか？");
        // {bs2} sets the king's IMAGE_OTHER sprite, facing forward.
        list.Add("{n王様}{bs" + CHAPTER4_KING_NUGU + "}なんと！\n自分でも気づかないうちに\n体を鍛えていたといことか？");
        list.Add("{n王様}{bs" + CHAPTER4_KING_KIRU + "}もしや、ついでにザコモンスターを\n連れてこいと言ったのも、\n私のトレーニング量を増やして\nレベルアップさせるためだったのか！？");
        list.Add("{n勇者(兄)}・・・気づきましたか。");
        list.Add("{n勇者(兄)}我々勇者が魔王をたおすのは簡単です。\nしかし、民衆は王様、\nあなたの力を求めているのです。");
        list.Add("{n勇者(兄)}だからこそ、私は心を鬼にして、\nあなたを鍛えることにしたのですよ。");
        list.Add("{n勇者(兄)}そして、魔王との戦いでは\nあなたを奮起させるため\nわざと負けるフリをしていたのです。");
        list.Add("{n王様}そうだったのか。");
        list.Add("{n勇者(兄)}暗黒に覆われていた空に\n光がさしたことで、世界の人々は\n魔王がたおされたことに\n気づき始めたことでしょう。");
        list.Add("{n勇者(兄)}さあ、城に戻って、\n民衆にあなたが、王様が、\n魔王をたおしたという報告をして\n安心させてください。");
        list.Add("{n王様}ありがとう！\n心から感謝するよ。");
        list.Add("{n王様}城の祝賀パレードに招待するので、\nまた会おう。");
        list.Add("{n王様}世界を救った「真の勇者」たちよ！");
        // The king walks right from x 100 to x 650 in 110 passes, using the sideways walk frames 2
        // and 3.
        list.Add("{n}{bs" + CHAPTER4_KING_KAERU + "}");
        // The heroine walks up from y -200 to y 80 in 56 passes.
        list.Add("{n}{bs" + CHAPTER4_HEROINE_TIKAYORU + "}{v}");
        list.Add("{n勇者(妹)}・・・・・・");
        list.Add("{n勇者(妹)}よくもまあ、\nあんな口からでまかせが言えるよねー");
        list.Add("{n勇者(妹)}なにが『心を鬼にしてあなたを\n鍛えてました』よ。\nダルいから王様をコキ使ってた\nだけじゃない。");
        list.Add("{n勇者(妹)}途中で、笑うの我慢して\n吹き出しそうだったよ（笑）");
        list.Add("{n勇者(兄)}やっぱりバレてた？（笑）\nまあ、世界が救えたんだし、いいんじゃね？");
        list.Add("{n勇者(妹)}そうだけどさ、\n私たちをかばってくれたときの王様、\nカッコよかったよね♪\nちょっと好きになっちゃったかも！？");
        list.Add("{n勇者(兄)}うん、ダンディーでカッコよかった。\nちょっと悔しいから、自分をもっと鍛えて\n王様に負けないくらい強くなってやる！");
        list.Add("{n勇者(兄)}でも、そんなことより、\n合コンに行く時間が近づいてるから、\n早く帰ってシャワーあびようぜ。");
        // The hero walks off to the right, 54 passes from x 380 to x 650.
        list.Add("{n}{bs" + CHAPTER4_HERO_KAERU + "}");
        list.Add("{n勇者(妹)}そうだね。\n汗と泥にまみれた汚れを\nきれいに洗いながそう！");
        list.Add("{n勇者(妹)}透きとおるように澄んだ\nこの世界の空のように。\n・・・なーんてね♪");
        list.Add("{n}{bs" + CHAPTER4_HEROINE_KAERU + "}");
        // Full-width spaces and blank lines in the string are typed like any other character and
        // only lay out the closing text.
        list.Add("{n}魔王倒しに行くのダルいから連れてきてよ王様。\n　　　　　ついでにザコモンスターも。\n\n　　　　　　　　　[終わり]");
        list.Add("{n}ご愛読ありがとうございました！\nニクキュー先生の次回作にご期待下さい！");
        // {s05} sets the continue label to the finish text instead of the to-be-continued text.
        list.Add("{n}{r}{f3}{q05}{f2}{t05}{s05}{u3}");
        scenarioEpilogueList[i++] = list;

        // 最終話
        scenarioLastList = new List<string>();
        // Inserted before the final command page of the chapter 4 epilogue, on the first round
        // only.
        scenarioLastList.Add("{nニクキュー}ゲームを最後までプレイしていただき、\nありがとうございました！(=^・ω・^=)");
        scenarioLastList.Add("{nニクキュー}ストーリーは完結しましたが、\n２周目以降もプレイできますので\n宝箱のコンプリートを目指して\nがんばってください！");
        scenarioLastList.Add("{nニクキュー}それと、もし続編の要望が多かったら\nシナリオや宝箱などを追加する\nバージョンアップをするかもしれないので\nアプリは消さないでくださいね。");
        scenarioLastList.Add("{nニクキュー}魔王ハーデス『魔王ルシフェルを\nたおしていい気になっているようだが、\nヤツは魔王四天王の中でも最弱！』\n・・・なんて展開があるかも？");

        // チュートリアル
        scenarioTutorialList = new List<string>();
        // The manual's title page. For the first-round prologue splice Start removes it, and the
        // prologue's own page with {bt1} takes its place.
        scenarioTutorialList.Add("{nマニュアル}{bt" + TUTORIAL_PAGE_1 + "}{c}アンダルブルク出版\n\n～はじめてのマジカルロード～\n[1/18]");
        scenarioTutorialList.Add("{n何をするゲーム？}{bt" + TUTORIAL_PAGE_2 + "}ベルトコンベアのような「マジカルロード」から出現するモンスターを看板の指示通りに仕分けて勇者がたおす、フリック＆放置系ゲーム。\n[2/18]");
        scenarioTutorialList.Add("{nどんな操作？}マジカルロードは操作しなくても自動で\n動いているが、速度がゆっくりなので\nなかなかモンスターは出現しない。\n[3/18]");
        // {bt4} starts the animated road and places the vertical flick arrow at (0, 250).
        scenarioTutorialList.Add("{nどんな操作？}{bt" + TUTORIAL_PAGE_4 + "}マジカルロードを下方向へ小刻みに何度も\nフリック（画面をさっとはじく）する\nと加速させて早く動かすことができる。\n[4/18]");
        scenarioTutorialList.Add("{nどんな操作？}しばらくすると速度が落ちるので\n再びフリックすると速度を上げられる。\n次に・・・\n[5/18]");
        // {bt6} stops the road animation, clears its sprite, and shows the left and right arrows.
        scenarioTutorialList.Add("{nどんな操作？}{bt" + TUTORIAL_PAGE_6 + "}モンスターが出現したら、看板の仕分け\nルールに合わせて左右方向のどちらかに\nフリックすると仕分けすることができる。\n[6/18]");
        // {bt0} only hides every tutorial overlay and does not start a new one.
        scenarioTutorialList.Add("{n仕分けルール}{bt" + TUTORIAL_PAGE_0 + "}モンスターは「火属性と水属性：２種類」\n「シルエット：１７種類」の違いがあり、\n看板の絵によって指定されている。\n[7/18]");
        scenarioTutorialList.Add("{n仕分けルール}仕分けルールは、勇者の気分次第。\n通常は「火属性と水属性」だけだが、\nフィーバーになると変わるので注意。\n[8/18]");
        scenarioTutorialList.Add("{nゼニ（お金）}正しく仕分けるとゼニが獲得できる。\n連続で仕分け成功すると「コンボ」になり、\n獲得できるゼニがアップする。\n[9/18]");
        // {bt10} places the vertical arrow at (0, -80).
        scenarioTutorialList.Add("{nカゴからの仕分け}{bt" + TUTORIAL_PAGE_10 + "}仕分けなかったモンスターは下にある\n「檻」に入り、スワイプ（画面をなぞる）だけで自動で仕分けができる。\n[10/18]");
        scenarioTutorialList.Add("{nカゴからの仕分け}{bt" + TUTORIAL_PAGE_0 + "}ただし、檻からの仕分けはゼニは獲得できるが\nコンボ対象外で、檻が満杯になると\nマジカルロードは非常停止する。\n[11/18]");
        scenarioTutorialList.Add("{nクリアするには？}各章ごとに、ボスが出現するまでの距離\nが決まっており、「０km」になるまで\nマジカルロードを動かすと章クリア。\n[12/18]");
        // {bt13} places the vertical arrow at (170, -40).
        scenarioTutorialList.Add("{nステータスアップ}{bt" + TUTORIAL_PAGE_13 + "}王様を「ステータスアップ」すると\nマジカルロードの基本性能をアップできる。\nゼニは消費するが効率がアップする。\n[13/18]");
        // {bt14} places the vertical arrow at (230, 650).
        scenarioTutorialList.Add("{nフィーバー}{bt" + TUTORIAL_PAGE_14 + "}シェアや動画閲覧するとフィーバーになり\n一定時間、モンスターが大量出現する。\n仕分けに集中してコンボを狙うとよい。\n[14/18]");
        // {bt15} places the vertical arrow at (0, 600).
        scenarioTutorialList.Add("{n宝箱}{bt" + TUTORIAL_PAGE_15 + "}たまに出現する「宝箱」はタップで\n開けることができ、武器や道具を集めて\nコンプリートを目指すのだ。\n[15/18]");
        scenarioTutorialList.Add("{n最後に}{bt" + TUTORIAL_PAGE_0 + "}放置系なのに忙しいと感じているかも\nしれないが、遊び方は「アクション重視」と\n「放置重視」の好きな方を選ぶとよい。\n[16/18]");
        scenarioTutorialList.Add("{nアクション重視}腕が疲れても、黙々とストイックに\nマジカルロードをひたすらフリック！\nステータスは「パワー」「スタミナ」優先に。\n[17/18]");
        scenarioTutorialList.Add("{n放置重視}仕分けたらアプリ終了して一定時間放置し、\n溜まった頃に仕分けしてまた放置。\nステータスは「檻」「パワー」を優先に。\n[18/18]");
        // The last two pages are centred with {c}. Start removes both before splicing the manual
        // into the first-round prologue, so they appear only in manual mode.
        scenarioTutorialList.Add("{n}{c}サウンド\n\n(C)PANICPUMPKIN\n(C)SKIPMORE");
        scenarioTutorialList.Add("{n}{c}制作\n\n株式会社ニクキュー");

        // あらすじ
        scenarioOutlineList = new List<string>();
        // Assigned whole to an outline Text child by the outline moves, one string per scene, in
        // list order.
        scenarioOutlineList.Add("　はるか昔、突如現れた魔王ルシフェルにより、\n\n世界は暗黒に覆われ、\n\n人類滅亡は時間の問題となっていた。\n\n\nそんなとき、一人の勇者が現れ、\n\n激闘の末に魔王ルシフェルをたおし、\n\n再び世界に光が戻った。\n\n\nそれから数百年の時を経て・・・\n\n\n死んだと思われていた魔王ルシフェルが\n\n地底深くで息を潜めて傷を癒し\n\n復活したのであった。\n\n\n");
        scenarioOutlineList.Add("　復讐に燃える魔王ルシフェルの前に、\n\n平和ボケした軍隊はなすすべもなく、\n\n世界は再び滅亡の危機を迎えていた。\n\n\n魔王復活の地から遠く離れた\n\nアンダルブルク王国も例外ではなく、\n\n一度目の侵攻はかろうじて\n撃退したものの\n\n\n防衛軍は魔王軍の前に壊滅し、\n\n魔王に再び侵攻されるのを\n\nただ待つだけの状態であった。\n\n\nアンダルブルク王国の王様は\n\nこの状況を打破すべく、\n\n最後の希望にかけることにした。\n\n\n");
        scenarioOutlineList.Add("　「最後の希望」\n\nそれは、この国に住む\n\n伝説の勇者の血をひく\n\n子孫に再び魔王をたおしてもらうこと。\n\n\nかつていた唯一の勇者は冒険中に行方不明になって不在となっていたが\n\nその勇者の２人の子供が\n\n成長していることを\n\n王様を思い出したのであった。\n\n\nこうして、王様は魔王ルシフェル\n\n討伐を命じるため\n\n勇者の家に出向くことにした。\n\n\n");
    }


    /*
     * 初期設定
     */
    void Start() {
        // Both managers are singletons read through Instance; mm supplies the camera, the mode and
        // the round number used below.
        mm = MainManager.Instance;
        rs = ResourceSprite.Instance;

        // カメラ設定
        transform.FindChild("UI").GetComponent<Canvas>().worldCamera = mm.mainCamera;

        // 各UIの入れ物
        frame = transform.FindChild("UI/Scenario(Text)").gameObject;
        // Every UI object is found by its path under this object, so these names have to match the
        // scene hierarchy.
        plate = transform.FindChild("UI/Plate(Text)").gameObject;
        pic = transform.FindChild("UI/Picture(Image)").gameObject;
        fade = transform.FindChild("UI/Fade(Image)").gameObject;
        cursor = transform.FindChild("UI/Cursor(Image)").gameObject;
        frameBack = transform.FindChild("UI/ScenarioBack(Image)").gameObject;
        plateBack = transform.FindChild("UI/PlateBack(Image)").gameObject;
        title = transform.FindChild("UI/Title").gameObject;
        share = transform.FindChild("UI/Share").gameObject;
        shareBack = transform.FindChild("UI/ShareBack").gameObject;
        requestReview = transform.FindChild("UI/RequestReview").gameObject;
        background = transform.FindChild("UI/Background").gameObject;
        character = transform.FindChild("UI/Character").gameObject;
        skip = transform.FindChild("UI/Skip").gameObject;
        tutorial = transform.FindChild("UI/Tutorial").gameObject;
        outline = transform.FindChild("UI/Outline").gameObject;

        // あらすじの要素
        outlineCoverChild = outline.transform.FindChild("Cover(Image)").gameObject;
        // Two text children take turns during the outline, so one can scroll off the top while the
        // next rises from below.
        outlineTextChildList = new GameObject[] {
            outline.transform.FindChild("Outline1(Text)").gameObject,
            outline.transform.FindChild("Outline2(Text)").gameObject
        };

        // 各初期化
        epiMove = EPI_MOVE_NONE;
        // The page index and text start empty, and the fade object is shown, so the scene stays
        // covered until the script's first fade command.
        scenarioIndex = 0;
        frame.GetComponent<Text>().text = string.Empty;
        fade.SetActive(true);
        cursor.SetActive(false);
        title.SetActive(false);
        share.SetActive(false);
        shareBack.SetActive(false);
        requestReview.SetActive(false);
        tutorial.SetActive(false);
        outline.SetActive(false);
        // skip is visible from the start only when replaying from the collection or the settings.
        skip.SetActive(mm.GetMode() == MainManager.Mode.collection || mm.GetMode() == MainManager.Mode.setting);

        // 章と続編状況に応じたシナリオ取得
        if(manual) {
            // Manual mode plays the tutorial list itself. A page that fades in is added at the
            // front and a fade-out page at the end, and the list is edited in place.
            scenarioList = scenarioTutorialList;
            scenarioList.Insert(0, "{t05}{n}{f2}{v}");
            scenarioList.Add("{f3}");
        } else if(epilogue) {
            scenarioList = scenarioEpilogueList[chapter];
            // On the first round the closing pages go in front of the last page, so the share
            // command still runs last.
            if(chapter == 4 && mm.round == 0) {
                scenarioList.InsertRange(scenarioList.Count - 1, scenarioLastList);
            }
        } else {
            scenarioList = scenarioPrologueList[chapter];
            if(chapter == 0) {
                // First-round prologue: the manual's title page and its two final pages are
                // removed, and the remaining pages are inserted in front of the last three
                // prologue pages, so they follow the page with {bt1}.
                if(mm.GetMode() == MainManager.Mode.proStory && mm.round == 0) {
                    scenarioTutorialList.RemoveAt(0);
                    scenarioTutorialList.RemoveAt(scenarioTutorialList.Count - 1);
                    scenarioTutorialList.RemoveAt(scenarioTutorialList.Count - 1);
                    scenarioList.InsertRange(scenarioList.Count - 3, scenarioTutorialList);
                } else {
                    // Otherwise three pages are removed, each at Count - 3. With A, B, C, D and E
                    // last, C goes first, then B, then A, leaving D and E, the set-up line and the
                    // closing fade.
                    scenarioList.RemoveAt(scenarioList.Count - 3);
                    scenarioList.RemoveAt(scenarioList.Count - 3);
                    scenarioList.RemoveAt(scenarioList.Count - 3);
                }
                // Only the chapter 0 prologue shows the outline. isOutline lets a PlayAll tap at
                // the end of a scroll page end the scroll early.
                outline.SetActive(true);
                isOutline = true;
            }
        }

        // ステージ上にオブジェクトを作成
        playerList = new Player[] { new Player(), new Player() };
        enemy = new Enemy();
        king = new King();
        okan = new Okan();
        playerObjList = new PlayerObj[2];
        playerObjList[0] = new PlayerObj(character.transform.FindChild("Hero").gameObject);
        playerObjList[1] = new PlayerObj(character.transform.FindChild("Heroine").gameObject);
        enemyObj = new EnemyObj(character.transform.FindChild("Enemy").gameObject);
        kingObj = new KingObj(character.transform.FindChild("King").gameObject);
        okanObj = new OkanObj(character.transform.FindChild("Okan").gameObject);

        // キャラクターの初期化
        playerList[0].position = new Vector3(380, 200);
        playerList[1].position = new Vector3(380, -200);
        // EpiloguePlayerWalkNum adds 3 in epilogues, which picks the second set of three images
        // for each hero.
        playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
        playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
        // InitHitpoint sets current, maximum and bar values together, so the bars start full: 1000
        // for each hero and 2000 for the enemy.
        playerList[0].InitHitpoint(1000);
        playerList[1].InitHitpoint(1000);
        enemy.position = new Vector3(-380, 0);
        enemy.InitHitpoint(2000);
        // In epilogues the king starts at (0, 600) facing forward; KING_TIKAZUKU and KING_ATTACK
        // both start from there.
        king.position = new Vector3(0, 600);
        king.imageNum = King.IMAGE_TALK_TATE;
        // Okan waits hidden at x 650 until OKAN_ARAWARERU shows her.
        okan.position = new Vector3(650, 0);
        okan.visible = false;
        if(!epilogue) {
            // Prologues hide the enemy and stand the king in the enemy's place, facing sideways.
            // Manual mode also hides both heroes.
            enemy.visible = false;
            king.position = new Vector3(-380, 0);
            king.imageNum = King.IMAGE_TALK_YOKO;
            if(manual) {
                playerList[0].visible = false;
                playerList[1].visible = false;
            }
        }

        // チャプター演出
        if(epilogue) {
            // Epilogue chapters pick the enemy sprite and build their props here. Each prop is a
            // new Image at native size and unit scale under a stage object.
            Sprite enemySprite = null;
            if(chapter == 0) {
                enemySprite = rs.monster_17;
                // The trap goes first among character's children, so it draws beneath the
                // characters.
                trap = new GameObject("Trap");
                trap.AddComponent<Image>().sprite = rs.battleTrap0;
                trap.GetComponent<Image>().SetNativeSize();
                trap.transform.SetParent(character.transform);
                trap.transform.SetSiblingIndex(0);
                trap.transform.localPosition = new Vector3(200, -100);
                trap.transform.localScale = Vector3.one;
                dokkiri = new GameObject("Dokkiri");
                dokkiri.AddComponent<Image>().sprite = rs.battleDokkiri;
                dokkiri.GetComponent<Image>().SetNativeSize();
                // The dokkiri prop is a child of the hero's sprite object, so it moves with his
                // jumps; it stays hidden until CHAPTER0_BRAVE_YOROKOBU.
                dokkiri.transform.SetParent(playerObjList[0].chaObj.transform);
                dokkiri.transform.localPosition = new Vector3(-26f, 34f);
                dokkiri.transform.localScale = Vector3.one;
                dokkiri.SetActive(false);
            } else if(chapter == 1) {
                enemySprite = rs.monster_18;
                // The core starts on the enemy sprite, so it follows the enemy's jumps until
                // CORE_OTIRU moves it to the enemy root.
                core = new GameObject("Core");
                core.AddComponent<Image>().sprite = rs.battleCore;
                core.GetComponent<Image>().SetNativeSize();
                core.transform.SetParent(enemyObj.chaObj.transform);
                core.transform.localPosition = new Vector3(33, -15);
                core.transform.localScale = Vector3.one;
                // The blow and the explosion both hang from the enemy root, so CORE_KUDAKERU and
                // CORE_EXPLOSION can copy local positions between them and the core.
                blow = new GameObject("Blow");
                blow.AddComponent<Image>().sprite = rs.battleBlow;
                blow.GetComponent<Image>().SetNativeSize();
                blow.transform.SetParent(enemyObj.obj.transform);
                blow.transform.localPosition = Vector3.zero;
                blow.transform.localScale = Vector3.one;
                blow.SetActive(false);
                explosion = new GameObject("Explosion");
                explosion.AddComponent<Image>().sprite = rs.battleExplosion;
                explosion.GetComponent<Image>().SetNativeSize();
                explosion.transform.SetParent(enemyObj.obj.transform);
                // (1, 1, 1) is replaced by blow's position before the explosion is first shown.
                explosion.transform.localPosition = Vector3.one;
                explosion.transform.localScale = Vector3.one;
                explosion.SetActive(false);
            } else if(chapter == 2) {
                enemySprite = rs.monster_19;
                // The barrier goes first among character's children, so it draws beneath them; it
                // sits at (-220, 0) and stays hidden until CHAPTER2_ENEMY_BARRIER.
                barrier = new GameObject("Barrier");
                barrier.AddComponent<Image>().sprite = rs.battleBarrier;
                barrier.GetComponent<Image>().SetNativeSize();
                barrier.transform.SetParent(character.transform);
                barrier.transform.SetSiblingIndex(0);
                barrier.transform.localPosition = new Vector3(-220, 0);
                barrier.transform.localScale = Vector3.one;
                barrier.SetActive(false);
                meteo = new GameObject("Meteo");
                meteo.AddComponent<Image>().sprite = rs.battleMeteo;
                meteo.GetComponent<Image>().SetNativeSize();
                meteo.transform.SetParent(character.transform);
                // The meteor and the chapter 2 explosion get late sibling indexes, so they draw
                // over the earlier children.
                meteo.transform.SetSiblingIndex(10);
                meteo.transform.localPosition = new Vector3(600, 1100);
                meteo.transform.localScale = Vector3.one;
                meteo.SetActive(false);
                explosion = new GameObject("Explosion");
                explosion.AddComponent<Image>().sprite = rs.battleExplosion;
                explosion.GetComponent<Image>().SetNativeSize();
                explosion.transform.SetParent(character.transform);
                explosion.transform.SetSiblingIndex(11);
                explosion.transform.localPosition = new Vector3(-200, 0);
                explosion.transform.localScale = Vector3.one;
                explosion.SetActive(false);
            } else if(chapter == 3) {
                // Chapters 3 and 4 change only the enemy sprite; their staged moves use okan, the
                // king and effect objects already in the scene.
                enemySprite = rs.monster_20;
            } else if(chapter == 4) {
                enemySprite = rs.monster_21;
            }

            // The flash object gets the same sprite, so ActionAttackEnemy can fade a copy of the
            // enemy in and out over it.
            enemyObj.chaObj.GetComponent<Image>().sprite = enemySprite;
            enemyObj.chaObj.GetComponent<Image>().SetNativeSize();
            enemyObj.effObj.GetComponent<Image>().sprite = enemySprite;
            enemyObj.effObj.GetComponent<Image>().SetNativeSize();
        }

        // テキストの初期化
        SetInitText();

        // 念のため音消す
        SoundManager.Instance.StopBGM();
        // Sound is stopped at the start, so nothing carries over from before until the script
        // starts its own BGM and SE.
        SoundManager.Instance.StopSE();
    }


    /*
     * 更新
     */
    void Update() {

        // 連続処理するか
        // ・・・戦闘シーンが終わる間もなく、戦闘シーンUI見えない対策
        bool recallFlag = true;
        // Each pass runs the current mode and then any staged move. A pass repeats in the same
        // frame when recallFlag is set: after a mode change, so the new mode starts at count 0 at
        // once, or while allFlag types the page. count only grows after the loop, so every pass in
        // a frame sees the same count.
        while(recallFlag) {
            recallFlag = false;

            /**
             * フェードイン
             */
            if(mode == Mode.fadein) {
                // First pass forces opaque black; alpha then drops by 1/64 per 1/60 s of frame
                // time, about 64 frames at 60 fps.
                Image image = fade.GetComponent<Image>();
                if(count == 0) {
                    fade.SetActive(true);
                    cursor.SetActive(false);
                    image.color = new Color(0, 0, 0, 1);
                }
                // フェード中
                image.color -= new Color(0, 0, 0, 1 / 64f) * Time.deltaTime * 60;
                // フェード終了
                if(image.color.a <= 0) {
                    // Switching back to play here lets parsing continue in this same pass, because
                    // the play block is checked further down.
                    SetMode(Mode.play);
                    fade.SetActive(false);
                }
            }

            /**
             * フェードアウト
             */
            if(mode == Mode.fadeout) {
                // Starts fully clear and ends fully opaque. The fade object is left shown, so the
                // screen stays black afterwards.
                Image image = fade.GetComponent<Image>();
                if(count == 0) {
                    image.color = new Color(0, 0, 0, 0);
                    fade.SetActive(true);
                    cursor.SetActive(false);
                }
                // フェード中
                image.color += new Color(0, 0, 0, 1 / 64f) * Time.deltaTime * 60;
                // フェード終了
                if(image.color.a >= 1) {
                    SetMode(Mode.play);
                }
            }

            /**
             * 攻撃
             */
            if(mode == Mode.attack) {
                // Attack steps: 0 walk in, 1 slash, damage and number, 2 walk back, 3 restore the
                // image and return to play.
                if(count == 0) {
                    pattern = 0;
                    patternCount = 0;
                }
                // パターン０
                if(pattern == 0) {
                    if(patternCount == 0) {
                        chaCount = 0;
                    }
                    // 位置移動
                    Player player = playerList[playerAttack.playerIndex];
                    // The attacker walks left 5 a pass from x 380 and stops at x 300, 16 passes
                    // later.
                    player.speed = new Vector3(-5, 0);
                    player.position += player.speed;
                    player.imageScale = Vector3.one;
                    // 移動終了
                    if(player.position.x <= 300) {
                        player.position.x = 300;
                        player.imageNum = 0 + EpiloguePlayerWalkNum();
                        // Setting pattern 1 with patternCount 0 lets the next block start in this
                        // same pass.
                        pattern = 1;
                        patternCount = 0;
                    }
                    // 移動中
                    else {
                        // GetWalkNum switches between frame 0 and frame 1 every 10 passes, plus 3
                        // in epilogues.
                        player.imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                    }
                    chaCount++;
                }
                // パターン１
                if(pattern == 1) {
                    if(patternCount == 0) {
                        // The slash starts at once; damage, number and sound wait at -1 until the
                        // slash reaches their point.
                        effCount = 0;
                        attCount = -1;
                        numCount = -1;
                        sndCount = -1;
                    }
                    // エフェクト
                    if(effCount >= 0) {
                        PlayerObj playerObj = playerObjList[playerAttack.playerIndex];
                        if(effCount == 0) {
                            playerObj.effObj.SetActive(true);
                        }
                        // 画像
                        int effIndex = effCount / EFF_INTERVAL;
                        // Each sprite in battleAttackList lasts EFF_INTERVAL = 10 passes, so
                        // effCount 0-9 shows sprite 0, 10-19 sprite 1, and so on.
                        playerObj.effObj.GetComponent<Image>().sprite = rs.battleAttackList[effIndex];
                        // 表示切り替え
                        int damageIndex = effCount / EFF_INTERVAL;
                        // In the same 10-pass steps, the enemy's damage overlay is loaded hidden
                        // in step 0, shown in step 1, where it also sets the sound off, and hidden
                        // again in step 2.
                        if(damageIndex == 0) {
                            enemyObj.dmgObj.SetActive(false);
                            enemyObj.dmgObj.GetComponent<Image>().sprite = rs.battleZan;
                            enemyObj.dmgObj.GetComponent<Image>().SetNativeSize();
                        }
                        // ダメージ
                        else if(damageIndex == 1) {
                            enemyObj.dmgObj.SetActive(true);
                            // Moves from -1 to 0 only once; the sound block plays it and parks it
                            // at -2, so the sound plays once during the ten passes of step 1.
                            if(sndCount == -1) {
                                sndCount = 0;
                            }
                        }
                        // グレー
                        else if(damageIndex == 2) {
                            enemyObj.dmgObj.SetActive(false);
                        }
                        // 終了
                        effCount++;
                        int eff = effCount / EFF_INTERVAL;
                        // After the last sprite the slash ends, and damage and the number start in
                        // the same pass; with 4 sprites, for example, that happens at effCount 40.
                        if(eff == rs.battleAttackList.Length) {
                            effCount = -1;
                            attCount = 0;
                            numCount = 0;
                            playerObj.effObj.SetActive(false);
                        }
                    }
                    // ダメージ
                    if(attCount == 0) {
                        // Damage is applied once and clamped at 0. SetText then drains the bar
                        // toward the new value.
                        enemy.hitpoint -= playerAttack.attackNum;
                        if(enemy.hitpoint < 0) {
                            enemy.hitpoint = 0;
                        }
                        attCount = -1;
                    }
                    // サウンド
                    if(sndCount == 0) {
                        SoundManager.Instance.PlaySE(playerAttack.soundIndex);
                        sndCount = -2;
                    }
                    // 数字
                    if(numCount >= 0) {
                        // 初期化
                        if(numCount == 0) {
                            // The value is padded to five characters. Slots before the first
                            // non-zero digit stay hidden and delay records that slot; an all-zero
                            // value forces the last slot on, so 0 still shows.
                            bool startFlag = false;
                            int delay = 0;
                            for(int i = 0; i < 5; i++) {
                                // Example: 510 pads to 00510, so slots 0 and 1 are hidden, delay
                                // is 2, and slots 2-4 show 5, 1 and 0.
                                string numStr = playerAttack.attackNum.ToString().PadLeft(5, '0').Substring(i, 1);
                                if(!startFlag) {
                                    if(numStr != "0") {
                                        startFlag = true;
                                        delay = i;
                                    }
                                    else if(i == 5 - 1) {
                                        startFlag = true;
                                        delay = i;
                                    }
                                }
                                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").gameObject.SetActive(startFlag);
                                // numAList is indexed by the digit itself, so it needs sprites for
                                // 0 to 9.
                                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(numStr)];
                            }
                            enemyObj.numObj.SetActive(true);
                            // Shifts the number right by 37.5 per digit of the unpadded value; 510
                            // has three digits, so x is 112.5.
                            enemyObj.numObj.transform.localPosition = new Vector3(37.5f * playerAttack.attackNum.ToString().Length, enemyObj.numObj.transform.localPosition.y);
                            // StartNum makes the shown digits start bouncing 5 passes apart,
                            // beginning with the first shown slot.
                            enemy.StartNum(delay);
                        }
                        // 実行
                        int numMax = 5;
                        // ActionNum advances each digit's bounce height, and the loop writes those
                        // heights to the five digit images.
                        enemy.ActionNum(numCount);
                        for(int i = 0; i < numMax; i++) {
                            Transform trans = enemyObj.numObj.transform.FindChild("Num" + i + "(Image)");
                            trans.localPosition = new Vector3(trans.localPosition.x, enemy.numYList[i]);
                        }
                        numCount++;
                        // 終了
                        if(numCount >= 80) {
                            // After 80 passes of bouncing number the walk back starts.
                            numCount = -1;
                            enemyObj.numObj.SetActive(false);
                            pattern = 2;
                            patternCount = 0;
                        }
                    }
                }
                // パターン２
                if(pattern == 2) {
                    if(patternCount == 0) {
                        chaCount = 0;
                    }
                    // 位置移動
                    Player player = playerList[playerAttack.playerIndex];
                    // Walks right 5 a pass back to x 380, mirrored with x scale -1.
                    player.speed = new Vector3(5, 0);
                    player.position += player.speed;
                    player.imageScale = new Vector3(-1, 1);
                    // 移動終了
                    if(player.position.x >= 380) {
                        player.position.x = 380;
                        player.imageNum = 0 + EpiloguePlayerWalkNum();
                        pattern = 3;
                        patternCount = 0;
                    }
                    // 移動中
                    else {
                        player.imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                    }
                    chaCount++;
                }
                // パターン３
                if(pattern == 3) {
                    // ダメージ
                    Player player = playerList[playerAttack.playerIndex];
                    player.imageScale = Vector3.one;
                    // The walk back set the standing image, so an attacker at 100 HP or less gets
                    // the pinch image again.
                    if(player.hitpoint <= 100) {
                        player.imageNum = 2 + EpiloguePlayerWalkNum();
                    }
                    // 終了
                    SetMode(Mode.play);
                }

                // カウント更新
                patternCount++;
            }

            /**
             * スペシャル攻撃
             */
            if(mode == Mode.specialAttack) {
                if(count == 0) {
                    pattern = 0;
                    patternCount = 0;
                }
                // パターン０
                if(pattern == 0) {
                    if(patternCount == 0) {
                        // Damage, sound and number all start on the first pass.
                        attCount = 0;
                        numCount = 0;
                        sndCount = 0;
                    }
                    // ダメージ
                    if(attCount == 0) {
                        enemy.hitpoint -= playerAttack.attackNum;
                        if(enemy.hitpoint < 0) {
                            enemy.hitpoint = 0;
                        }
                        attCount = -1;
                    }
                    // サウンド
                    if(sndCount == 0) {
                        SoundManager.Instance.PlaySE(playerAttack.soundIndex);
                        sndCount = -1;
                    }
                    // 数字
                    if(numCount >= 0) {
                        // 初期化
                        if(numCount == 0) {
                            bool startFlag = false;
                            int delay = 0;
                            for(int i = 0; i < 5; i++) {
                                string numStr = playerAttack.attackNum.ToString().PadLeft(5, '0').Substring(i, 1);
                                if(!startFlag) {
                                    if(numStr != "0") {
                                        startFlag = true;
                                        delay = i;
                                    }
                                    else if(i == 5 - 1) {
                                        startFlag = true;
                                        delay = i;
                                    }
                                }
                                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").gameObject.SetActive(startFlag);
                                enemyObj.numObj.transform.FindChild("Num" + i + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(numStr)];
                            }
                            enemyObj.numObj.SetActive(true);
                            enemyObj.numObj.transform.localPosition = new Vector3(37.5f * playerAttack.attackNum.ToString().Length, enemyObj.numObj.transform.localPosition.y);
                            enemy.StartNum(delay);
                        }
                        // 実行
                        int numMax = 5;
                        enemy.ActionNum(numCount);
                        for(int i = 0; i < numMax; i++) {
                            Transform trans = enemyObj.numObj.transform.FindChild("Num" + i + "(Image)");
                            trans.localPosition = new Vector3(trans.localPosition.x, enemy.numYList[i]);
                        }
                        numCount++;
                        // 終了
                        if(numCount >= 100) {
                            // Here the number stays for 100 passes; a normal attack shows it for
                            // 80.
                            numCount = -1;
                            enemyObj.numObj.SetActive(false);
                            pattern = 1;
                        }
                    }
                }
                // パターン１
                if(pattern == 1) {
                    // Reached in the same pass the number hides, so play resumes straight away.
                    SetMode(Mode.play);
                }

                // カウント更新
                patternCount++;
            }

            /**
             * ダメージ
             */
            if(mode == Mode.damage) {
                if(count == 0) {
                    pattern = 0;
                    patternCount = 0;
                }
                // パターン０
                if(pattern == 0) {
                    if(patternCount == 0) {
                        effCount = 0;
                        attCount = -1;
                        numCount = -1;
                        shaCount = -1;
                        sndCount = -1;
                    }
                    // エフェクト
                    if(effCount >= 0) {
                        // ActionAttackEnemy flashes the enemy for 30 passes. When it returns
                        // false, damage, sound, numbers and shake all start in that same pass.
                        bool flag = ActionAttackEnemy(effCount);
                        if(!flag) {
                            effCount = -1;
                            attCount = 0;
                            numCount = 0;
                            shaCount = 0;
                            sndCount = 0;
                        } else {
                            effCount++;
                        }
                    }
                    // ダメージ
                    if(attCount == 0) {
                        // Every parsed attack lands at once; two entries for the same hero
                        // subtract twice.
                        for(int i = 0; i < enemyAttackList.Count; i++) {
                            EnemyAttack attack = enemyAttackList[i];
                            Player player = playerList[attack.playerIndex];
                            player.hitpoint -= attack.attackNum;
                            if(player.hitpoint < 0) {
                                player.hitpoint = 0;
                            }
                        }
                        attCount = -1;
                    }
                    // サウンド
                    if(sndCount == 0) {
                        for(int i = 0; i < enemyAttackList.Count; i++) {
                            EnemyAttack attack = enemyAttackList[i];
                            SoundManager.Instance.PlaySE(attack.soundIndex);
                        }
                        sndCount = -1;
                    }
                    // 数字
                    if(numCount >= 0) {
                        // 初期化
                        if(numCount == 0) {
                            // Each attacked hero gets the same five-slot number layout as the
                            // enemy, with the delay taken from that hero's own damage.
                            for(int i = 0; i < enemyAttackList.Count; i++) {
                                EnemyAttack attack = enemyAttackList[i];
                                Player player = playerList[attack.playerIndex];
                                PlayerObj playerObj = playerObjList[attack.playerIndex];
                                bool startFlag = false;
                                int delay = 0;
                                for(int j = 0; j < 5; j++) {
                                    string numStr = attack.attackNum.ToString().PadLeft(5, '0').Substring(j, 1);
                                    if(!startFlag) {
                                        if(numStr != "0") {
                                            startFlag = true;
                                            delay = j;
                                        }
                                        else if(j == 5 - 1) {
                                            startFlag = true;
                                            delay = j;
                                        }
                                    }
                                    playerObj.numObj.transform.FindChild("Num" + j + "(Image)").gameObject.SetActive(startFlag);
                                    playerObj.numObj.transform.FindChild("Num" + j + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(numStr)];
                                }
                                playerObj.numObj.SetActive(true);
                                playerObj.numObj.transform.localPosition = new Vector3(37.5f * attack.attackNum.ToString().Length, playerObj.numObj.transform.localPosition.y);
                                player.StartNum(delay);
                            }
                        }
                        // 実行
                        for(int i = 0; i < enemyAttackList.Count; i++) {
                            int numMax = 5;
                            EnemyAttack attack = enemyAttackList[i];
                            Player player = playerList[attack.playerIndex];
                            player.ActionNum(numCount);
                            PlayerObj playerObj = playerObjList[attack.playerIndex];
                            for(int j = 0; j < numMax; j++) {
                                Transform trans = playerObj.numObj.transform.FindChild("Num" + j + "(Image)");
                                trans.localPosition = new Vector3(trans.localPosition.x, player.numYList[j]);
                            }
                        }
                        numCount++;
                        // 終了
                        if(numCount >= 80) {
                            // All numbers hide together after 80 passes, and the pinch check runs
                            // in the same pass.
                            for(int i = 0; i < enemyAttackList.Count; i++) {
                                EnemyAttack attack = enemyAttackList[i];
                                PlayerObj playerObj = playerObjList[attack.playerIndex];
                                playerObj.numObj.SetActive(false);
                            }
                            pattern = 1;
                        }
                    }
                    // シェイク
                    if(shaCount >= 0) {
                        // The window shake runs alongside the numbers and stops itself after 21
                        // passes, well before they finish.
                        bool flag = ActionFrame(shaCount);
                        if(flag) {
                            shaCount++;
                        } else {
                            shaCount = -1;
                        }
                    }
                    patternCount++;
                }
                // パターン１
                if(pattern == 1) {
                    for(int i = 0; i < enemyAttackList.Count; i++) {
                        EnemyAttack attack = enemyAttackList[i];
                        Player player = playerList[attack.playerIndex];
                        // Any attacked hero at 100 HP or less gets the pinch image; 97 does, 110
                        // does not.
                        if(player.hitpoint <= 100) {
                            player.imageNum = 2 + EpiloguePlayerWalkNum();
                        }
                    }

                    // 終了
                    SetMode(Mode.play);
                }
            }

            /**
             * プレイ中
             */
            if(mode == Mode.play) {
                // 待ち時間
                if(stopTime > 0) {
                    // stopTime counts real seconds and is clamped to exactly 0, so the equality
                    // test below starts parsing in the frame the wait ends.
                    stopTime -= Time.deltaTime;
                    if(stopTime < 0) {
                        stopTime = 0;
                    }
                }
                // 進行
                if(stopTime == 0) {
                    // Past the last page nothing is parsed, for example after NextPage runs past
                    // the end of an epilogue before EpiLastNext has set EPI_MOVE_NEXT.
                    if(scenarioPage >= scenarioList.Count) {
                        // おわり
                    }
                    // シナリオ文の最後までいったとき
                    else if(scenarioIndex >= scenarioList[scenarioPage].Length) {
                        // 通常の章発言を動かしている状態
                        if(!isChapterMove) {
                            // あまりに早く会話を進められると、めり込んだ発言になるため抑止措置を挟む
                            if(nonStopFlag) {
                                // {v} was met earlier in the page, so the end of the page moves on
                                // by itself without entering wait.
                                nonStopFlag = false;
                                NextPage();
                            }
                            // 全文発言待ち状態へ移行
                            else {
                                // Otherwise the scene waits for input. allFlag is cleared, so the
                                // tap that finished this page does not also rush the next one.
                                SetMode(Mode.wait);
                                allFlag = false;
                            }
                        }
                        // 章遷移演出
                        else {
                            // プレイヤーが全文読んだ
                            if(allFlag) {
                                // While a staged move runs, the end of the page just waits for
                                // isChapterMove to clear, and a tap only uses up allFlag here.
                                allFlag = false;
                                // あらすじを流している場合は１文読み切りで次の章へ移行
                                if(isOutline) {
                                    // During the outline a tap turns into outlineAllFlag, which
                                    // ActionOutline reads to snap its scroll to the end.
                                    outlineAllFlag = true;
                                }
                            }
                        }
                    }
                    // まだシナリオ文が続くとき
                    else {
                        // With allFlag set, each character asks for another pass, so the rest of
                        // the page is handled this frame. A command that leaves play mode stops
                        // that, since only play reads characters.
                        if(allFlag) {
                            recallFlag = true;
                        }
                        // 1文字取り出す
                        string str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                        // One character is taken and the index moves past it; a { means the next
                        // character picks the command.
                        scenarioIndex++;
                        // コマンド
                        if(str == "{") {
                            str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                            scenarioIndex++;
                            // 画像
                            if(str == "p") {
                                // {p..}: loads a sprite from Resources under Texture/. An empty
                                // name hides the picture and drops its sprite.
                                int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                scenarioIndex = endIndex;
                                if(str == string.Empty) {
                                    pic.SetActive(false);
                                    pic.GetComponent<Image>().sprite = null;
                                }
                                else {
                                    pic.SetActive(true);
                                    pic.GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/" + str);
                                    pic.GetComponent<Image>().SetNativeSize();
                                }
                            }
                            // フェード
                            else if(str == "f") {
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                scenarioIndex++;
                                if(str == "0") {
                                    fade.SetActive(false);
                                }
                                else if(str == "1") {
                                    // f1 covers the screen at once without changing mode, so
                                    // parsing carries on behind the black image.
                                    fade.SetActive(true);
                                    fade.GetComponent<Image>().color = new Color(0, 0, 0, 1);
                                }
                                else if(str == "2") {
                                    // f2 and f3 hand control to a fade mode and ask for another
                                    // pass, so the fade starts this frame.
                                    SetMode(Mode.fadein);
                                    recallFlag = true;
                                }
                                else if(str == "3") {
                                    SetMode(Mode.fadeout);
                                    recallFlag = true;
                                }
                            }
                            // 待ち
                            else if(str == "t") {
                                // Always exactly two digits: {t05} is 0.5 s and {t10} is 1.0 s.
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 2);
                                scenarioIndex += 2;
                                stopTime = float.Parse(str) / 10f;
                            }
                            // 表示名
                            else if(str == "n") {
                                // {n..}: the text up to the next brace becomes the speaker name;
                                // empty hides the plate.
                                int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                scenarioIndex = endIndex;
                                if(str == string.Empty) {
                                    plateBack.SetActive(false);
                                    plate.GetComponent<Text>().text = string.Empty;
                                }
                                else {
                                    plateBack.SetActive(true);
                                    plate.GetComponent<Text>().text = str;
                                }
                            }
                            // 章タイトル表示
                            else if(str == "q") {
                                // Always two digits. 00 hides the title; any other value shows the
                                // number without its leading zero.
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 2);
                                scenarioIndex += 2;
                                if(str == "00") {
                                    title.SetActive(false);
                                }
                                else {
                                    title.SetActive(true);
                                    title.transform.FindChild("Num(Text)").GetComponent<Text>().text = int.Parse(str).ToString();
                                    // storyTitle and UIDetail.chapter take the number minus one,
                                    // so {q01} reads entry 0.
                                    title.transform.FindChild("Title(Text)").GetComponent<Text>().text = SettingData.storyTitle[int.Parse(str) - 1];
                                    // シェア用画像のタイトル
                                    UIDetail.chapter = int.Parse(str) - 1;
                                }
                            }
                            // シェア
                            else if(str == "s") {
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 2);
                                scenarioIndex += 2;
                                // {s..}: shows the share screen and skip, and sets EPI_MOVE_LAST
                                // so the wait cursor stays hidden. In collection mode the share
                                // picture and label are hidden.
                                share.SetActive(true);
                                shareBack.SetActive(true);
                                skip.SetActive(true);
                                epiMove = EPI_MOVE_LAST;
                                if(mm.GetMode() == MainManager.Mode.collection) {
                                    shareBack.transform.FindChild("Share(Image)").gameObject.SetActive(false);
                                    shareBack.transform.FindChild("Share(Text)").gameObject.SetActive(false);
                                } else {
                                    shareBack.transform.FindChild("Share(Image)").gameObject.SetActive(true);
                                    shareBack.transform.FindChild("Share(Text)").gameObject.SetActive(true);
                                }
                                // Only 05 picks the finish label; any other argument gets the
                                // continue label.
                                if(str == "05") {
                                    shareBack.transform.FindChild("Continue(Text)").GetComponent<Text>().text = "完";
                                } else {
                                    shareBack.transform.FindChild("Continue(Text)").GetComponent<Text>().text = "つづく";
                                }
                            }
                            // 中央揃え
                            else if(str == "c") {
                                // Steps past the brace of {c}, copies the rest of the page as one
                                // block, and leaves the index at Length - 1 so the usual increment
                                // finishes the page.
                                scenarioIndex++;
                                frame.GetComponent<Text>().alignment = TextAnchor.UpperCenter;
                                frame.GetComponent<Text>().text = scenarioList[scenarioPage].Substring(scenarioIndex);
                                scenarioIndex = scenarioList[scenarioPage].Length - 1;
                            }
                            // BGM
                            else if(str == "r") {
                                // {r..}: BGM index up to the next brace, empty to stop; the digits
                                // have to parse as an int.
                                int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                scenarioIndex = endIndex;
                                // 停止
                                if(str == string.Empty) {
                                    SoundManager.Instance.StopBGM();
                                }
                                // 再生
                                else {
                                    SoundManager.Instance.PlayBGM(int.Parse(str));
                                }
                            }
                            // SE
                            else if(str == "u") {
                                // {u..}: SE index read the same way; empty stops SE.
                                int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                scenarioIndex = endIndex;
                                // 停止
                                if(str == string.Empty) {
                                    SoundManager.Instance.StopSE();
                                }
                                // 再生
                                else {
                                    SoundManager.Instance.PlaySE(int.Parse(str));
                                }
                            }
                            // 攻撃
                            else if(str == "a") {
                                // {a0[...]} or {a1[...]}: a type digit, then bracketed fields.
                                // Normal attacks read c (attacker) and e before d (damage) and u
                                // (sound); special attacks read only d and u.
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                scenarioIndex++;
                                // 0:通常攻撃 1:スペシャル攻撃
                                int attackType = 0;
                                if(str == "0") {
                                    attackType = 0;
                                }
                                else if(str == "1") {
                                    attackType = 1;
                                }
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                scenarioIndex++;
                                // 引数
                                if(str == "[") {
                                    // A fresh struct for each command, so a special attack leaves
                                    // playerIndex at 0.
                                    playerAttack = new PlayerAttack();
                                    // 通常攻撃のみ
                                    if(attackType == 0) {
                                        // キャラクター
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str == "c") {
                                            str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                            scenarioIndex++;
                                            playerAttack.playerIndex = int.Parse(str);
                                        } else {
                                            // A badly formed field is only logged, and reading
                                            // goes on from wherever the index now stands.
                                            Debug.LogError("Error!!");
                                        }
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str != ",") {
                                            Debug.LogError("Error!!");
                                        }
                                        // エフェクト
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str == "e") {
                                            str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                            scenarioIndex++;
                                            playerAttack.effectIndex = int.Parse(str);
                                        } else {
                                            Debug.LogError("Error!!");
                                        }
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str != ",") {
                                            Debug.LogError("Error!!");
                                        }
                                    }
                                    // 攻撃力
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                    scenarioIndex++;
                                    if(str == "d") {
                                        // Damage is read up to the next comma; the index is left
                                        // on that comma, which the following check uses up.
                                        int endIndex = scenarioList[scenarioPage].IndexOf(",", scenarioIndex);
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                        scenarioIndex = endIndex;
                                        playerAttack.attackNum = int.Parse(str);
                                    } else {
                                        Debug.LogError("Error!!");
                                    }
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                    scenarioIndex++;
                                    if(str != ",") {
                                        Debug.LogError("Error!!");
                                    }
                                    // サウンド
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                    scenarioIndex++;
                                    if(str == "u") {
                                        // The sound is read up to the closing bracket; the index
                                        // is left on it for the check below.
                                        int endIndex = scenarioList[scenarioPage].IndexOf("]", scenarioIndex);
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                        scenarioIndex = endIndex;
                                        playerAttack.soundIndex = int.Parse(str);
                                    } else {
                                        Debug.LogError("Error!!");
                                    }
                                } else {
                                    Debug.LogError("Error!!");
                                }
                                // Uses up the closing bracket; the closing brace is stepped over
                                // by the usual increment.
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                scenarioIndex++;
                                if(str != "]") {
                                    Debug.LogError("Error!!");
                                }
                                // 攻撃
                                if(attackType == 0) {
                                    // The mode change pauses parsing until the attack finishes,
                                    // and the extra pass starts it this frame.
                                    SetMode(Mode.attack);
                                    recallFlag = true;
                                }
                                else if(attackType == 1) {
                                    SetMode(Mode.specialAttack);
                                    recallFlag = true;
                                }
                            }
                            // ダメージ
                            else if(str == "d") {
                                // {d[...][...]}: one or more enemy attacks, each with c, e, d and
                                // u fields. After each closing bracket the next character is
                                // looked at without being used up, and another [ keeps the loop
                                // going.
                                enemyAttackList = new List<EnemyAttack>();
                                bool looping = false;
                                do {
                                    looping = false;
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                    scenarioIndex++;
                                    if(str == "[") {
                                        // 攻撃情報
                                        EnemyAttack attack = new EnemyAttack();
                                        // キャラクター
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str == "c") {
                                            str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                            scenarioIndex++;
                                            attack.playerIndex = int.Parse(str);
                                        } else {
                                            Debug.LogError("Error!!");
                                        }
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str != ",") {
                                            Debug.LogError("Error!!");
                                        }
                                        // エフェクト
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str == "e") {
                                            str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                            scenarioIndex++;
                                            attack.effectIndex = int.Parse(str);
                                        } else {
                                            Debug.LogError("Error!!");
                                        }
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str != ",") {
                                            Debug.LogError("Error!!");
                                        }
                                        // 攻撃力
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str == "d") {
                                            int endIndex = scenarioList[scenarioPage].IndexOf(",", scenarioIndex);
                                            str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                            scenarioIndex = endIndex;
                                            attack.attackNum = int.Parse(str);
                                        } else {
                                            Debug.LogError("Error!!");
                                        }
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str != ",") {
                                            Debug.LogError("Error!!");
                                        }
                                        // サウンド
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str == "u") {
                                            int endIndex = scenarioList[scenarioPage].IndexOf("]", scenarioIndex);
                                            str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                            scenarioIndex = endIndex;
                                            attack.soundIndex = int.Parse(str);
                                        } else {
                                            Debug.LogError("Error!!");
                                        }
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        scenarioIndex++;
                                        if(str != "]") {
                                            Debug.LogError("Error!!");
                                        }
                                        // 次の攻撃があるか
                                        str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                        // Only looked at: when the loop stops, this character is
                                        // the closing brace, which the usual increment steps over.
                                        if(str == "[") {
                                            looping = true;
                                        }
                                        // 追加
                                        enemyAttackList.Add(attack);
                                    } else {
                                        Debug.LogError("Error!!");
                                    }
                                } while(looping);
                                // All attacks collected here land together in damage mode.
                                SetMode(Mode.damage);
                                recallFlag = true;
                            }
                            // 連続処理フラグ
                            else if(str == "v") {
                                // {v}: marks the page to move on by itself once it ends.
                                nonStopFlag = true;
                            }
                            // 演出
                            else if(str == "b") {
                                // {b..}: the next letter picks the move type, and the digits up to
                                // the brace give the move number.
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                scenarioIndex++;
                                if(str == "c") {
                                    moveType = MOVE_TYPE_COMMON;
                                    int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                    scenarioIndex = endIndex;
                                }
                                else if(str == "s") {
                                    moveType = MOVE_TYPE_CHAPTER;
                                    int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                    scenarioIndex = endIndex;
                                }
                                else if(str == "t") {
                                    moveType = MOVE_TYPE_TUTORIAL;
                                    int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                    scenarioIndex = endIndex;
                                }
                                else if(str == "o") {
                                    moveType = MOVE_TYPE_OUTLINE;
                                    int endIndex = scenarioList[scenarioPage].IndexOf("}", scenarioIndex);
                                    str = scenarioList[scenarioPage].Substring(scenarioIndex, endIndex - scenarioIndex);
                                    scenarioIndex = endIndex;
                                } else {
                                    Debug.LogError("Error!!");
                                }
                                // The move starts further down in this same pass, and characters
                                // keep being read while it runs. A new {b} replaces any move still
                                // running and resets its step and count.
                                isChapterMove = true;
                                chapterMove = int.Parse(str);
                                chapterMovePattern = 0;
                                chapterMovePatternCount = 0;
                            }
                            // HPバー表示
                            else if(str == "m") {
                                bool flag = false;
                                // {m..}: the first digit sets both hero bars and the second the
                                // enemy bar; 1 shows, anything else hides.
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                scenarioIndex++;
                                flag = str == "1";
                                for(int i = 0; i < playerObjList.Length; i++) {
                                    playerObjList[i].barObj.SetActive(flag);
                                }
                                str = scenarioList[scenarioPage].Substring(scenarioIndex, 1);
                                scenarioIndex++;
                                flag = str == "1";
                                enemyObj.barObj.SetActive(flag);
                            }
                            // 最後の}を食わす
                            scenarioIndex++;
                        }
                        // 通常文字
                        else {
                            // Plain characters, line breaks included, are added one per pass,
                            // which gives the typing effect.
                            Text text = frame.GetComponent<Text>();
                            text.text += str;
                        }
                    }
                }
            }

            /**
             * 入力待ち
             */
            if(mode == Mode.wait) {
                // カーソルチカチカ
                if(count % 20 == 0) {
                    // count is 0 on entry, so the cursor turns on at once and then flips every 20
                    // frames.
                    cursor.SetActive(!cursor.activeSelf);
                }
                // Once the share screen is up, the cursor stays hidden.
                if(epiMove != EPI_MOVE_NONE) {
                    cursor.SetActive(false);
                }
            }

            /**
             * 章切り替え演出中
             */
            if(isChapterMove) {
                // 遷移タイプ
                if(moveType == MOVE_TYPE_COMMON) {
                    // 勇者・通常
                    if(chapterMove == CHAPTER_COMMON_BRAVE_NORMAL) {
                        // Standing images and a white window, in one pass.
                        playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                        playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                        SetWindowColor(false);
                        isChapterMove = false;
                    }
                    // 勇者・ピンチ
                    else if(chapterMove == CHAPTER_COMMON_BRAVE_PINCH) {
                        // Pinch images and an orange window, in one pass.
                        playerList[0].imageNum = 2 + EpiloguePlayerWalkNum();
                        playerList[1].imageNum = 2 + EpiloguePlayerWalkNum();
                        SetWindowColor(true);
                        isChapterMove = false;
                    }
                    // 勇者カエル
                    else if(chapterMove == CHAPTER_COMMON_BRAVE_KAERU) {
                        // Sets the speed and faces both heroes right on the first pass, then walks
                        // them together every pass.
                        if(chapterMovePattern == 0) {
                            if(chapterMovePatternCount == 0) {
                                // 初回処理
                                playerList[0].speed = new Vector3(5f, 0);
                                playerList[1].speed = new Vector3(5f, 0);
                                playerList[0].imageScale = new Vector3(-1, 1);
                                playerList[1].imageScale = new Vector3(-1, 1);
                                chaCount = 0;
                            }
                            // 位置移動
                            playerList[0].position += playerList[0].speed;
                            playerList[1].position += playerList[1].speed;
                            // つくと終了
                            if(playerList[0].position.x >= 650) {
                                // Only the hero's x is tested; both heroes move together, so they
                                // reach 650 on the same pass.
                                playerList[0].position.x = 650f;
                                playerList[1].position.x = 650f;
                                playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                isChapterMove = false;
                            }
                            // 移動中
                            else {
                                playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                            }
                            chaCount++;
                        }
                    }
                    // 勇者現れる
                    else if(chapterMove == CHAPTER_COMMON_BRAVE_ARAWARERU) {
                        // Faces both heroes forward and walks them left at 5 a pass until x 380.
                        if(chapterMovePattern == 0) {
                            if(chapterMovePatternCount == 0) {
                                // 初回処理
                                playerList[0].speed = new Vector3(-5f, 0);
                                playerList[1].speed = new Vector3(-5f, 0);
                                playerList[0].imageScale = Vector3.one;
                                playerList[1].imageScale = Vector3.one;
                                chaCount = 0;
                            }
                            // 位置移動
                            playerList[0].position += playerList[0].speed;
                            playerList[1].position += playerList[1].speed;
                            // つくと終了
                            if(playerList[0].position.x <= 380) {
                                playerList[0].position.x = 380f;
                                playerList[1].position.x = 380f;
                                playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                isChapterMove = false;
                            }
                            // 移動中
                            else {
                                playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                            }
                            chaCount++;
                        }
                    }
                    // 敵消滅
                    else if(chapterMove == CHAPTER_COMMON_ENEMY_DEFEAT) {
                        if(chapterMovePattern == 0) {
                            // Runs until the enemy sprite has faded out; see ActionDefeatEnemy.
                            bool flag = ActionDefeatEnemy(chapterMovePatternCount);
                            if(!flag) {
                                isChapterMove = false;
                            }
                        }
                    }
                }
                else if(moveType == MOVE_TYPE_CHAPTER) {
                    // 第０章
                    if(chapter == 0) {
                        // 王様近づく
                        if(chapterMove == CHAPTER0_KING_TIKAZUKU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // Speed (2, -5): from (0, 600) the king reaches x 200 after
                                    // 100 passes, at y 100.
                                    king.speed = new Vector3(2f, -5f);
                                }
                                // 位置移動
                                king.position += king.speed;
                                // つくと終了
                                if(king.position.x >= 200) {
                                    king.position.x = 200;
                                    king.imageNum = King.IMAGE_TALK_TATE;
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    // The vertical walk frames 0 and 1 match
                                    // King.IMAGE_WALK_TATE_0 and _1.
                                    king.imageNum = GetKingWalkTateNum(chapterMovePatternCount);
                                }
                            }
                        }
                        // モンスター近づく
                        else if(chapterMove == CHAPTER0_ENEMY_TIKAZUKU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // The enemy walks right from x -380 to x 200 in 116 passes,
                                    // then step 1 starts in the same pass.
                                    enemy.speed = new Vector3(5f, 0);
                                }
                                // 位置移動
                                enemy.position += enemy.speed;
                                // つくと終了
                                if(enemy.position.x >= 200) {
                                    enemy.position.x = 200;
                                    chapterMovePattern = 1;
                                    chapterMovePatternCount = 0;
                                }
                            }
                            if(chapterMovePattern == 1) {
                                // Step 1 swaps the trap sprite on its first pass and hides the
                                // enemy ten passes later; trap exists only in chapter 0 epilogues.
                                if(chapterMovePatternCount == 0) {
                                    // トラップ準備
                                    trap.GetComponent<Image>().sprite = rs.battleTrap1;
                                }
                                else if(chapterMovePatternCount == 10) {
                                    // 表示切り替え
                                    enemy.visible = false;
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // 主人公、ヒロイン近づく
                        else if(chapterMove == CHAPTER0_BRAVE_YOROKOBU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[0].speed = new Vector3(-5f, 0);
                                    playerList[1].speed = new Vector3(-5f, 0);
                                    playerList[0].imageScale = Vector3.one;
                                    playerList[1].imageScale = Vector3.one;
                                    // dokkiri appears as the heroes start walking back.
                                    dokkiri.SetActive(true);
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[0].position += playerList[0].speed;
                                playerList[1].position += playerList[1].speed;
                                // つくと終了
                                if(playerList[0].position.x <= 380) {
                                    playerList[0].position.x = 380f;
                                    playerList[1].position.x = 380f;
                                    playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                    playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                    chapterMovePattern = 1;
                                    chapterMovePatternCount = 0;
                                }
                                // 移動中
                                else {
                                    playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                    playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                            if(chapterMovePattern == 1) {
                                // ジャンプ開始
                                if(chapterMovePatternCount == 0) {
                                    // Both jumps start on the same pass, so they land together.
                                    playerList[0].StartJump();
                                    playerList[1].StartJump();
                                }
                                // ジャンプ
                                bool landed = !playerList[0].ActionJump();
                                // Only the hero's landing is tested; the heroine's jump uses the
                                // same arc of 22 passes.
                                playerList[1].ActionJump();
                                // 着地
                                if(landed) {
                                    // Jumps repeat until one lands at pass 50 or later. Landings
                                    // fall on passes 21, 43 and 65, so three jumps play.
                                    if(chapterMovePatternCount >= 10 * 5) {
                                        isChapterMove = false;
                                    } else {
                                        // ジャンプをループさせる
                                        playerList[0].StartJump();
                                        playerList[1].StartJump();
                                    }
                                }
                            }
                        }
                        // 主人公タテ
                        else if(chapterMove == CHAPTER0_HERO_KAKUNIN) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[0].speed = new Vector3(0f, -5);
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[0].position += playerList[0].speed;
                                // つくと終了
                                if(playerList[0].position.y <= -80) {
                                    // The hero walks down from y 200 and stops at y -80 after 56
                                    // passes.
                                    playerList[0].position.y = -80f;
                                    playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                        }
                        // ドッキリ退場
                        else if(chapterMove == CHAPTER0_DOKKIRI_SHIMAU) {
                            if(chapterMovePattern == 0) {
                                dokkiri.SetActive(false);
                                isChapterMove = false;
                            }
                        }
                        // ヒロインジャンプ
                        else if(chapterMove == CHAPTER0_HEROINE_JUMP) {
                            // A single 22-pass hop; the move ends when ActionJump reports the
                            // landing.
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // ジャンプ開始
                                    playerList[1].StartJump();
                                }
                                // ジャンプ
                                if(!playerList[1].ActionJump()) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                    }
                    // 第一章
                    else if(chapter == 1) {
                        // モンスター復活
                        if(chapterMove == CHAPTER1_ENEMY_HUKKATU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // HP returns to full at once, and SetText's rising branch
                                    // refills the bar.
                                    enemy.hitpoint = enemy.maxHitpoint;
                                    enemyObj.chaObj.SetActive(true);
                                }
                                // フェードイン演出
                                float a = enemyObj.chaObj.GetComponent<Image>().color.a;
                                // Alpha grows by 0.01 a pass from where the defeat fade left it,
                                // so about 100 passes.
                                a += 0.01f;
                                enemyObj.chaObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, a);
                                if(a >= 1f) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // モンスタージャンプ
                        else if(chapterMove == CHAPTER1_ENEMY_JUMP) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // ジャンプ開始
                                    enemy.StartJump();
                                }
                                // ジャンプ
                                if(!enemy.ActionJump()) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // コア落ちる
                        else if(chapterMove == CHAPTER1_CORE_OTIRU) {
                            if(chapterMovePattern == 0) {
                                // SetParent keeps the world position by default, so the core
                                // changes parent without jumping on screen.
                                core.transform.SetParent(enemyObj.obj.transform);
                                chapterMovePattern = 1;
                            }
                            // 下へ
                            if(chapterMovePattern == 1) {
                                // Moves down 5 a pass in the enemy root's space.
                                Vector3 pos = core.transform.localPosition;
                                pos += new Vector3(0f, -5);
                                // 着くと終了
                                if(pos.y <= -148f + 32f) {
                                    // Stops at y -116 and hands over to the sideways step in the
                                    // same pass.
                                    pos.y = -148f + 32f;
                                    chapterMovePattern = 2;
                                }
                                core.transform.localPosition = pos;
                            }
                            // 横へ
                            if(chapterMovePattern == 2) {
                                Vector3 pos = core.transform.localPosition;
                                pos += new Vector3(3, 0);
                                // 着くと終了
                                if(pos.x >= 64f + 16f) {
                                    // Slides right 3 a pass and stops at x 80.
                                    pos.x = 64f + 16f;
                                    isChapterMove = false;
                                }
                                core.transform.localPosition = pos;
                            }
                        }
                        // コア爆発
                        else if(chapterMove == CHAPTER1_CORE_EXPLOSION) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // Both objects are children of enemyObj.obj, so copying
                                    // localPosition puts the explosion exactly where the blow was.
                                    explosion.transform.localPosition = blow.transform.localPosition;
                                    blow.SetActive(false);
                                }
                                // 動作
                                bool flag = ActionExplosion(chapterMovePatternCount);
                                if(!flag) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // モンスター王様ジャンプ
                        else if(chapterMove == CHAPTER1_ENEMY_KING_JUMP) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // ジャンプ開始
                                    enemy.StartJump();
                                    king.StartJump();
                                }
                                // ジャンプ
                                bool flag = enemy.ActionJump();
                                // The king jumps too, but only the enemy's landing ends the move.
                                king.ActionJump();
                                if(!flag) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // コア砕ける
                        else if(chapterMove == CHAPTER1_CORE_KUDAKERU) {
                            // Single-pass move: only the very first pass does anything, and it
                            // ends the move.
                            if(chapterMovePattern == 0 && chapterMovePatternCount == 0) {
                                // 表示切り替え
                                blow.transform.localPosition = core.transform.localPosition;
                                blow.SetActive(true);
                                core.SetActive(false);
                                SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_SHATTER);
                                isChapterMove = false;
                            }
                        }
                    }
                    // 第二章
                    else if(chapter == 2) {
                        // モンスターバリア
                        if(chapterMove == CHAPTER2_ENEMY_BARRIER) {
                            // Ends when the barrier's alpha reaches 1, about 100 passes.
                            if(chapterMovePattern == 0) {
                                // フェードイン動作
                                bool flag = ActionBarrier(chapterMovePatternCount);
                                if(!flag) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // メテオ現れる
                        else if(chapterMove == CHAPTER2_METEO_ARAWARERU) {
                            if(chapterMovePattern == 0) {
                                // 空の色を変化
                                bool flag = ActionChangeSkyColor();
                                // Ends when the tint is done and plays the star SE once.
                                if(!flag) {
                                    SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_STAR);
                                    isChapterMove = false;
                                }
                            }
                        }
                        // メテオ近づく
                        else if(chapterMove == CHAPTER2_METEO_TIKAZUKU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    meteo.SetActive(true);
                                    meteo.transform.localScale = Vector3.one;
                                    SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_STAR);
                                }
                                // 位置移動
                                meteo.transform.localPosition += new Vector3(-5, -7);
                                // つくと終了
                                if(meteo.transform.localPosition.y <= 50) {
                                    // 表示切り替え
                                    meteo.SetActive(false);
                                    // When it arrives, the barrier goes too, as the explosion SE
                                    // plays.
                                    barrier.SetActive(false);
                                    SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_EXPLOSION);
                                    isChapterMove = false;
                                }
                            }
                        }
                        // ヒロイン近づく
                        else if(chapterMove == CHAPTER2_HEROINE_TIKAZUKU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[1].speed = new Vector3(0f, 5f);
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[1].position += playerList[1].speed;
                                // つくと終了
                                if(playerList[1].position.y >= 80f) {
                                    // The heroine stops at y 80, 56 passes from y -200.
                                    playerList[1].position.y = 80f;
                                    playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                        }
                        // メテオ爆発
                        else if(chapterMove == CHAPTER2_METEO_EXPLOSION) {
                            if(chapterMovePattern == 0) {
                                // 爆発動作
                                bool flag = ActionExplosion(chapterMovePatternCount);
                                // 大地震
                                ActionShakeGround(chapterMovePatternCount);
                                // Only the explosion decides when the move ends; the shake goes to
                                // zero after pass 20 and stays there.
                                if(!flag) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // 勇者嘘メテオ
                        else if(chapterMove == CHAPTER2_HERO_USOMETEO) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[0].speed = new Vector3(-5f, 0);
                                    playerList[0].imageScale = Vector3.one;
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[0].position += playerList[0].speed;
                                // つくと終了
                                if(playerList[0].position.x <= 300) {
                                    // The hero stops at x 300, 16 passes from x 380.
                                    playerList[0].position.x = 300f;
                                    playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                        }
                        // 勇者戻る
                        else if(chapterMove == CHAPTER2_HERO_MODORU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[0].speed = new Vector3(5f, 0);
                                    // Mirrored while walking back; turned forward again on arrival
                                    // at x 380.
                                    playerList[0].imageScale = new Vector3(-1, 1);
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[0].position += playerList[0].speed;
                                // つくと終了
                                if(playerList[0].position.x >= 380) {
                                    playerList[0].position.x = 380f;
                                    playerList[0].imageScale = Vector3.one;
                                    playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                        }
                        // 通常
                        else if(chapterMove == CHAPTER2_BRAVE_TATU) {
                            if(chapterMovePattern == 0 && chapterMovePatternCount == 0) {
                                // 表示切り替え
                                playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                isChapterMove = false;
                            }
                        }
                        // ウィンドウ戻る
                        else if(chapterMove == CHAPTER2_WINDOW_MODORU) {
                            if(chapterMovePattern == 0 && chapterMovePatternCount == 0) {
                                // 表示切り替え
                                playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                SetWindowColor(false);
                                // Also undoes the meteor's background tint, besides the pinch
                                // window.
                                background.GetComponent<Image>().color = Color.white;
                                isChapterMove = false;
                            }
                        }
                    }
                    // 第三章
                    else if(chapter == 3) {
                        // 勇者ジャンプ
                        if(chapterMove == CHAPTER3_HERO_JUMP) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // ジャンプ開始
                                    playerList[0].StartJump();
                                }
                                // ジャンプ
                                if(!playerList[0].ActionJump()) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // ヒロインジャンプ
                        else if(chapterMove == CHAPTER3_HEROINE_JUMP) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // ジャンプ開始
                                    playerList[1].StartJump();
                                }
                                // ジャンプ
                                if(!playerList[1].ActionJump()) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // 王様ジャンプ
                        else if(chapterMove == CHAPTER3_KING_JUMP) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // ジャンプ開始
                                    king.StartJump();
                                }
                                // ジャンプ
                                if(!king.ActionJump()) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // おかん現れる
                        else if(chapterMove == CHAPTER3_OKAN_ARAWARERU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    okan.speed = new Vector3(-5f, 0);
                                    okan.visible = true;
                                    chaCount = 0;
                                }
                                // 位置移動
                                okan.position += okan.speed;
                                // つくと終了
                                if(okan.position.x <= 380) {
                                    okan.position.x = 380f;
                                    okan.imageNum = 0;
                                    // Okan's sprite is set here directly, because SetText syncs
                                    // only her visibility, position and scale.
                                    okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    // Walk frames 0 and 1 from GetWalkNum index battleOkanList.
                                    okan.imageNum = GetWalkNum(chaCount);
                                    okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                                }
                                chaCount++;
                            }
                        }// おかん近づく
                        else if(chapterMove == CHAPTER3_OKAN_TIKAZUKU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    okan.speed = new Vector3(-5f, 0);
                                    chaCount = 0;
                                }
                                // 位置移動
                                okan.position += okan.speed;
                                // つくと終了
                                if(okan.position.x <= -200) {
                                    okan.position.x = -200f;
                                    okan.imageNum = 0;
                                    okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    okan.imageNum = GetWalkNum(chaCount);
                                    okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                                }
                                chaCount++;
                            }
                        }// おかん攻撃
                        else if(chapterMove == CHAPTER3_OKAN_ATTACK) {
                            if(chapterMovePattern == 0) {
                                // Punch timing: sprite 0 at pass 10, sprite 1 at pass 20, hidden
                                // at pass 30.
                                if(chapterMovePatternCount == 10) {
                                    // エフェクト
                                    okanObj.effObj.SetActive(true);
                                    okanObj.effObj.GetComponent<Image>().sprite = rs.battlePunchList[0];
                                } else if(chapterMovePatternCount == 20) {
                                    // 次画像
                                    okanObj.effObj.GetComponent<Image>().sprite = rs.battlePunchList[1];
                                } else if(chapterMovePatternCount == 30) {
                                    // 終了
                                    okanObj.effObj.SetActive(false);
                                    isChapterMove = false;
                                }
                            }
                        }// おかん去る
                        else if(chapterMove == CHAPTER3_OKAN_KAERU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    okan.speed = new Vector3(5f, 0);
                                    // Mirrored to face right for the exit walk.
                                    okan.imageScale = new Vector3(-1, 1);
                                    chaCount = 0;
                                }
                                // 位置移動
                                okan.position += okan.speed;
                                // つくと終了
                                if(okan.position.x >= 650) {
                                    okan.position.x = 650f;
                                    okan.visible = false;
                                    okan.imageNum = 0;
                                    okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    okan.imageNum = GetWalkNum(chaCount);
                                    okanObj.chaObj.GetComponent<Image>().sprite = rs.battleOkanList[okan.imageNum];
                                }
                                chaCount++;
                            }
                        }
                    }
                    // 第四章
                    else if(chapter == 4) {
                        // 王様勇者たちをかばう
                        if(chapterMove == CHAPTER4_KING_ATTACK) {
                            if(chapterMovePattern == 0) {
                                // 点滅動作
                                bool flag = ActionAttackEnemy(chapterMovePatternCount);
                                // Step 0 reuses the enemy flash, 30 passes.
                                if(!flag) {
                                    chapterMovePattern = 1;
                                    chapterMovePatternCount = 0;
                                }
                            }
                            if(chapterMovePattern == 1) {
                                // Speed (1, -6): from (0, 600) the king reaches y 0 after 100
                                // passes, at x 100.
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    king.speed = new Vector3(1f, -6f);
                                }
                                // 位置移動
                                king.position += king.speed;
                                // つくと終了
                                if(king.position.y <= 0) {
                                    king.position.y = 0f;
                                    chapterMovePattern = 2;
                                    chapterMovePatternCount = 0;
                                }
                                // 移動中
                                else {
                                    king.imageNum = GetKingWalkTateNum(chapterMovePatternCount);
                                }
                            }
                            if(chapterMovePattern == 2) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    king.imageNum = King.IMAGE_ATTACK;
                                    // The attack pose and effect sprite hold for 30 passes.
                                    kingObj.effObj.SetActive(true);
                                    kingObj.effObj.GetComponent<Image>().sprite = rs.battleKingAttack0;
                                    kingObj.effObj.GetComponent<Image>().SetNativeSize();
                                }
                                // Step 3 takes over at pass 30.
                                if(chapterMovePatternCount == 30) {
                                    // 終了へ移動
                                    chapterMovePattern = 3;
                                    chapterMovePatternCount = 0;
                                }
                            }
                            if(chapterMovePattern == 3) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    // 数字
                                    bool startFlag = false;
                                    int delay = 0;
                                    int numMax = 5;
                                    // The shown value 58 pads to 00058: slots 0-2 hidden, delay 3,
                                    // shifted 37.5 × 2 = 75.
                                    int num = 58;
                                    for(int i = 0; i < numMax; i++) {
                                        string numStr = num.ToString().PadLeft(5, '0').Substring(i, 1);
                                        // 現在の最大桁
                                        if(!startFlag) {
                                            if(numStr != "0") {
                                                startFlag = true;
                                                delay = i;
                                            }
                                            else if(i == numMax - 1) {
                                                startFlag = true;
                                                delay = i;
                                            }
                                        }
                                        kingObj.numObj.transform.FindChild("Num" + i + "(Image)").gameObject.SetActive(startFlag);
                                        kingObj.numObj.transform.FindChild("Num" + i + "(Image)").GetComponent<Image>().sprite = rs.numAList[int.Parse(numStr)];
                                    }
                                    kingObj.numObj.SetActive(true);
                                    kingObj.numObj.transform.localPosition = new Vector3(37.5f * num.ToString().Length, kingObj.numObj.transform.localPosition.y);
                                    king.StartNum(delay);
                                    SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_HIT);
                                }
                                // 実行
                                int max = 5;
                                king.ActionNum(chapterMovePatternCount);
                                for(int i = 0; i < max; i++) {
                                    Transform trans = kingObj.numObj.transform.FindChild("Num" + i + "(Image)");
                                    trans.localPosition = new Vector3(trans.localPosition.x, king.numYList[i]);
                                }
                                // The number shows until pass 81, then step 4 cycles the effect
                                // sprites at passes 10 and 20 and ends at 30.
                                if(chapterMovePatternCount > 80) {
                                    // 非表示
                                    kingObj.numObj.SetActive(false);
                                    // 終了へ移動
                                    chapterMovePattern = 4;
                                    chapterMovePatternCount = 0;
                                }
                            }
                            if(chapterMovePattern == 4) {
                                if(chapterMovePatternCount == 10) {
                                    kingObj.effObj.GetComponent<Image>().sprite = rs.battleKingAttack1;
                                    kingObj.effObj.GetComponent<Image>().SetNativeSize();
                                }
                                if(chapterMovePatternCount == 20) {
                                    kingObj.effObj.GetComponent<Image>().sprite = rs.battleKingAttack2;
                                    kingObj.effObj.GetComponent<Image>().SetNativeSize();
                                }
                                if(chapterMovePatternCount == 30) {
                                    // 終了
                                    isChapterMove = false;
                                }
                            }
                        }
                        // 王様我に返る
                        else if(chapterMove == CHAPTER4_KING_WARENIKAERU) {
                            if(chapterMovePattern == 0 && chapterMovePatternCount == 0) {
                                // 表示切り替え
                                king.imageScale = new Vector3(-1, 1);
                                // Mirrored sideways talking image; the attack effect is hidden in
                                // the same pass.
                                king.imageNum = King.IMAGE_TALK_YOKO;
                                // エフェクト非表示
                                kingObj.effObj.SetActive(false);
                                // 終了
                                isChapterMove = false;
                            }
                        }
                        // 王様涙をふく
                        else if(chapterMove == CHAPTER4_KING_NUGU) {
                            if(chapterMovePattern == 0 && chapterMovePatternCount == 0) {
                                // 表示切り替え
                                king.imageScale = Vector3.one;
                                // Faces forward with IMAGE_OTHER; single pass.
                                king.imageNum = King.IMAGE_OTHER;
                                // 終了
                                isChapterMove = false;
                            }
                        }
                        // 王様ケープを切る
                        else if(chapterMove == CHAPTER4_KING_KIRU) {
                            if(chapterMovePattern == 0 && chapterMovePatternCount == 0) {
                                // 表示切り替え
                                king.imageScale = Vector3.one;
                                king.imageNum = King.IMAGE_TALK_YOKO;
                                // 終了
                                isChapterMove = false;
                            }
                        }
                        // 王様引き上げる
                        else if(chapterMove == CHAPTER4_KING_KAERU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    king.speed = new Vector3(5f, 0);
                                }
                                // 位置移動
                                king.position += king.speed;
                                // つくと終了
                                if(king.position.x >= 650) {
                                    // Stops at x 650, 110 passes from where KING_ATTACK left him
                                    // at x 100.
                                    king.position.x = 650f;
                                    king.imageNum = King.IMAGE_TALK_YOKO;
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    // The sideways walk frames 2 and 3 come from
                                    // GetKingWalkYokoNum.
                                    king.imageNum = GetKingWalkYokoNum(chapterMovePatternCount);
                                }
                            }
                        }
                        // ヒロイン近寄る
                        else if(chapterMove == CHAPTER4_HEROINE_TIKAYORU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[1].speed = new Vector3(0f, 5);
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[1].position += playerList[1].speed;
                                // つくと終了
                                if(playerList[1].position.y >= 80) {
                                    playerList[1].position.y = 80f;
                                    playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                        }
                        // 勇者（兄）職業勇者
                        else if(chapterMove == CHAPTER4_HERO_KAERU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[0].speed = new Vector3(5f, 0);
                                    playerList[0].imageScale = new Vector3(-1, 1);
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[0].position += playerList[0].speed;
                                // つくと終了
                                if(playerList[0].position.x >= 650) {
                                    // The hero stops at x 650, 54 passes from x 380.
                                    playerList[0].position.x = 650f;
                                    playerList[0].imageNum = 0 + EpiloguePlayerWalkNum();
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    playerList[0].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                        }
                        // ヒロイン職業商人
                        else if(chapterMove == CHAPTER4_HEROINE_KAERU) {
                            if(chapterMovePattern == 0) {
                                if(chapterMovePatternCount == 0) {
                                    // 初回処理
                                    playerList[1].speed = new Vector3(5f, 0);
                                    playerList[1].imageScale = new Vector3(-1, 1);
                                    chaCount = 0;
                                }
                                // 位置移動
                                playerList[1].position += playerList[1].speed;
                                // つくと終了
                                if(playerList[1].position.x >= 650) {
                                    playerList[1].position.x = 650f;
                                    playerList[1].imageNum = 0 + EpiloguePlayerWalkNum();
                                    isChapterMove = false;
                                }
                                // 移動中
                                else {
                                    playerList[1].imageNum = GetWalkNum(chaCount) + EpiloguePlayerWalkNum();
                                }
                                chaCount++;
                            }
                        }
                    }
                }
                // チュートリアル
                else if(moveType == MOVE_TYPE_TUTORIAL) {
                    // ０ページ
                    if(chapterMove == TUTORIAL_PAGE_0) {
                        // Page 0 only hides the overlays, in one pass.
                        if(chapterMovePattern == 0 && chapterMovePatternCount == 0) {
                            // 初期化
                            ResetTutorial();
                            isChapterMove = false;
                        }
                    }
                    // １ページ
                    else if(chapterMove == TUTORIAL_PAGE_1) {
                        if(chapterMovePattern == 0) {
                            // 画像を切り替え
                            tutorial.transform.FindChild("Conveyor(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/tutorialSS");
                            skip.SetActive(true);
                            skip.transform.FindChild("Skip(Text)").gameObject.SetActive(true);
                            // Shows the skip label and loops it toward y -120 and back every 0.5 s
                            // until OnDestroy stops all tweens.
                            iTween.MoveTo(skip.transform.FindChild("Skip(Text)").gameObject, iTween.Hash("y", -120, "time", 0.5f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.pingPong));
                            isChapterMove = false;
                        }
                    }
                    // ２ページ
                    else if(chapterMove == TUTORIAL_PAGE_2) {
                        if(chapterMovePattern == 0) {
                            // チュートリアル表示
                            tutorial.SetActive(true);
                            // Shows the overlay and greys the background to 128 of 255.
                            background.GetComponent<Image>().color = new Color32(128, 128, 128, 255);
                            ResetTutorial();
                            isChapterMove = false;
                        }
                    }
                    // ４ページ
                    else if(chapterMove == TUTORIAL_PAGE_4) {
                        if(chapterMovePattern == 0) {
                            // 表示切り替え
                            ResetTutorial();
                            // マジカルロード表示中
                            tutorial.transform.FindChild("Magicalroad(Image)").gameObject.SetActive(true);
                            // isMagicalroad drives the frame animation after the loop; it stays on
                            // until page 6.
                            isMagicalroad = true;
                            magicalroadCount = 0;
                            isChapterMove = false;
                            // 矢印
                            SetTutorialArrow(new Vector3(0f, 250f));
                        }
                    }
                    // ６ページ
                    else if(chapterMove == TUTORIAL_PAGE_6) {
                        if(chapterMovePattern == 0) {
                            // 表示切り替え
                            ResetTutorial();
                            isMagicalroad = false;
                            // Clearing the sprite lets go of the last road frame; ResetTutorial
                            // has already hidden the image.
                            tutorial.transform.FindChild("Magicalroad(Image)").GetComponent<Image>().sprite = null;
                            isChapterMove = false;
                            // 矢印
                            SetTutorialArrow2();
                        }
                    }
                    // １０ページ
                    else if(chapterMove == TUTORIAL_PAGE_10) {
                        if(chapterMovePattern == 0) {
                            // 表示切り替え
                            ResetTutorial();
                            // Pages 10, 13, 14 and 15 each reset the overlays and place the
                            // vertical arrow at their own position.
                            isChapterMove = false;
                            // 矢印
                            SetTutorialArrow(new Vector3(0f, -80f));
                        }
                    }
                    // １３ページ
                    else if(chapterMove == TUTORIAL_PAGE_13) {
                        if(chapterMovePattern == 0) {
                            // 表示切り替え
                            ResetTutorial();
                            isChapterMove = false;
                            // 矢印
                            SetTutorialArrow(new Vector3(170f, -40f));
                        }
                    }
                    // １４ページ
                    else if(chapterMove == TUTORIAL_PAGE_14) {
                        if(chapterMovePattern == 0) {
                            // 表示切り替え
                            ResetTutorial();
                            isChapterMove = false;
                            // 矢印
                            SetTutorialArrow(new Vector3(230f, 650f));
                        }
                    }
                    // １５ページ
                    else if(chapterMove == TUTORIAL_PAGE_15) {
                        if(chapterMovePattern == 0) {
                            // 表示切り替え
                            ResetTutorial();
                            isChapterMove = false;
                            // 矢印
                            SetTutorialArrow(new Vector3(0f, 600f));
                        }
                    }
                }
                else if(moveType == MOVE_TYPE_OUTLINE) {
                    // ０シーン
                    if(chapterMove == OUTLINE_IMAGE) {
                        if(chapterMovePattern == 0) {
                            // 初期化
                            outline.SetActive(true);
                            // The outline image is loaded from Resources when the scene opens;
                            // OUTLINE_OUT clears it.
                            outline.transform.FindChild("Outline(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/prologue");
                            isChapterMove = false;
                        }
                    }
                    // １シーン
                    else if(chapterMove == OUTLINE_TEXT_1) {
                        if(chapterMovePattern == 0) {
                            // 初回処理
                            if(chapterMovePatternCount == 0) {
                                // Scene 1 uses child 0, scene 2 child 1 and scene 3 child 0 again,
                                // so each text scrolls in beneath the one before.
                                outlineTextIndex = 0;
                                outlineTextChildList[outlineTextIndex].GetComponent<Text>().text = scenarioOutlineList[0];
                            }
                            bool flag = ActionOutline(chapterMovePatternCount);
                            if(!flag) {
                                isChapterMove = false;
                            }
                        }
                    }
                    // ２シーン
                    else if(chapterMove == OUTLINE_TEXT_2) {
                        if(chapterMovePattern == 0) {
                            // 初回処理
                            if(chapterMovePatternCount == 0) {
                                outlineTextIndex = 1;
                                outlineTextChildList[outlineTextIndex].GetComponent<Text>().text = scenarioOutlineList[1];
                            }
                            bool flag = ActionOutline(chapterMovePatternCount);
                            if(!flag) {
                                isChapterMove = false;
                            }
                        }
                    }
                    // ３シーン
                    else if(chapterMove == OUTLINE_TEXT_3) {
                        if(chapterMovePattern == 0) {
                            // 初回処理
                            if(chapterMovePatternCount == 0) {
                                outlineTextIndex = 0;
                                outlineTextChildList[outlineTextIndex].GetComponent<Text>().text = scenarioOutlineList[2];
                            }
                            bool flag = ActionOutline(chapterMovePatternCount);
                            if(!flag) {
                                isChapterMove = false;
                            }
                        }
                    }
                    // カバーアウト
                    else if(chapterMove == OUTLINE_COVER) {
                        // No step check: the cover fades every pass until it is gone.
                        bool flag = ActionOutlineCover(chapterMovePatternCount);
                        if(!flag) {
                            isChapterMove = false;
                        }
                    }
                    // 終了
                    else if(chapterMove == OUTLINE_OUT) {
                        if(chapterMovePattern == 0) {
                            // リソースを削除
                            outline.SetActive(false);
                            outline.transform.FindChild("Outline(Image)").GetComponent<Image>().sprite = null;
                            isChapterMove = false;
                            // After hiding the outline and dropping its image, a collection and an
                            // asset unload let the large image be freed.
                            System.GC.Collect();
                            Resources.UnloadUnusedAssets();
                        }
                    }
                }

                // カウント更新
                chapterMovePatternCount++;
            }
        }

        /**
         * 共通演出
         */
        // チュートリアルのマジカルロードアニメーション
        if(isMagicalroad) {
            // Outside the loop, so the road animates once per frame: every 10 frames it loads
            // frame (count / 10) % 4, cycling 0, 1, 2, 3 every 40 frames.
            if(magicalroadCount % 10 == 0) {
                int index = magicalroadCount / 10 % 4;
                tutorial.transform.FindChild("Magicalroad(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/magicalroad" + index);
                tutorial.transform.FindChild("Magicalroad(Image)").GetComponent<Image>().SetNativeSize();
            }
            magicalroadCount++;
        }


        // カウント更新
        count++;
    }


    /*
     * 最終処理
     */
    void LateUpdate() {
        // 文字を出力する
        SetText();
    }

    /**
     * モードの取得
     */
    public Mode GetMode() {
        // Lets outside code tell wait from play, for example before calling NextPage.
        return mode;
    }

    /**
     * モードの設定
     */
    public void SetMode(Mode mode) {
        // 設定
        this.mode = mode;
        // カウント
        count = 0;
    }

    /**
     * 章と続編状況の設定
     */
    public void Init(int chapter, bool epilogue) {
        // chapter indexes the prologue or epilogue arrays, 0 to 4, and both values are read by
        // Start.
        this.chapter = chapter;
        this.epilogue = epilogue;
    }

    /**
     * マニュアルの設定
     */
    public void InitSettingManual() {
        // Start checks manual first, so it overrides the chapter and epilogue settings.
        this.manual = true;
    }

    /**
     * 次シナリオの移行
     */
    public void NextPage() {
        // 次のシナリオへ
        scenarioPage++;
        // Past the last page the outcome depends on MainManager's mode: proStory ends the
        // prologue, epiStory ends only once EpiLastNext has set EPI_MOVE_NEXT, collection shows
        // ads after prologues only, and setting ends the manual. Otherwise the next page starts.
        if(scenarioPage >= scenarioList.Count) {
            // プロローグ
            if(mm.GetMode() == MainManager.Mode.proStory) {
                // プロローグ終了
                mm.EndProStory();
            }
            // エピローグ
            else if(mm.GetMode() == MainManager.Mode.epiStory) {
                // 次のチャプターへ移行
                if(epiMove == EPI_MOVE_NEXT) {
                    // Without EPI_MOVE_NEXT the index stays past the end and play does nothing
                    // until EpiLastNext calls again.
                    mm.EndEpiStory();
                }
            }
            // コレクション
            else if(mm.GetMode() == MainManager.Mode.collection) {
                // Collection epilogues end with nothing here; only prologues ask for an
                // interstitial with argument 4 and the banner.
                if(!epilogue) {
                    // 広告
                    mm.ShowAdvertisingInterstitial(4);
                    mm.SetVisibilityAdvertisingBanner(true);
                }
            }
            // 設定
            else if(mm.GetMode() == MainManager.Mode.setting) {
                // 設定
                mm.EndSettingStory();
                // バナー広告
                mm.SetVisibilityAdvertisingBanner(true);
            }
        }
        // まだシナリオが続くなら
        else {
            // Pages that remain start typing at once through PlayScenario.
            PlayScenario();
        }
    }

    /**
     * シナリオを読み進める状態へ
     */
    public void PlayScenario() {
        // Resets what a page may have left behind: index, centring, text, share screen and cursor.
        // It then switches to play.
        scenarioIndex = 0;
        frame.GetComponent<Text>().alignment = TextAnchor.UpperLeft;
        frame.GetComponent<Text>().text = string.Empty;
        share.SetActive(false);
        shareBack.SetActive(false);
        cursor.SetActive(false);
        SetMode(Mode.play);
        // メモリ解放
        System.GC.Collect();
        // A forced collection and asset unload on every page frees sprites released by earlier
        // commands.
        Resources.UnloadUnusedAssets();
    }

    /**
     * プロチュートリアルを飛ばす
     */
    public void ProStoryTutorialSkip() {
        // ジャンプ
        scenarioPage = scenarioList.Count;
        // 次の章へ
        NextPage();
    }

    /**
     * テキストが終わった時の次の飛び先
     */
    public void EpiLastNext() {
        // １周目
        if(mm.round == 0) {
            // 序章を読んだ or 最終章と最後のシナリオを読んだとき
            if(mm.chapter == 0) {
                // レビュー催促済み
                if(reviewFlag) {
                    // First round after chapter 0 or 4: the first call shows the review request
                    // and sets reviewFlag, and only the next call sets EPI_MOVE_NEXT and leaves
                    // through NextPage.
                    epiMove = EPI_MOVE_NEXT;
                    NextPage();
                }
                // レビュー催促
                else {
                    // The review image is loaded from Resources only when the request is shown.
                    requestReview.SetActive(true);
                    requestReview.transform.FindChild("Review(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/review");
                    reviewFlag = true;
                }
            }
            else if(mm.chapter == 4) {
                // レビュー催促済み
                if(reviewFlag) {
                    epiMove = EPI_MOVE_NEXT;
                    NextPage();
                }
                // レビュー催促
                else {
                    requestReview.SetActive(true);
                    requestReview.transform.FindChild("Review(Image)").GetComponent<Image>().sprite = Resources.Load<Sprite>("Texture/review");
                    reviewFlag = true;
                }
            }
            else {
                // Other first-round chapters leave straight away.
                epiMove = EPI_MOVE_NEXT;
                NextPage();
            }
        }
        // ２周目以降
        else {
            // Later rounds never show the review request.
            epiMove = EPI_MOVE_NEXT;
            NextPage();
        }
    }

    /**
     * 全文読むのを早める
     */
    public void PlayAll() {
        // Only sets allFlag. Update then types the rest of the page this frame or, at the end of a
        // staged move page, marks the outline scroll to finish.
        allFlag = true;
    }

    /**
     * 表示の初期化
     */
    private void SetInitText() {
        // 主人公
        for(int i = 0; i < playerObjList.Length; i++) {
            // Places the objects and fills the bars before the first frame, so nothing slides in
            // from its editor position.
            Player player = playerList[i];
            PlayerObj playerObj = playerObjList[i];
            playerObj.obj.transform.localPosition = player.position;
            playerObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1f * player.barHitpoint / player.maxHitpoint;
        }
        // モンスター
        enemyObj.obj.transform.localPosition = enemy.position;
        enemyObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1f * enemy.barHitpoint / enemy.maxHitpoint;
        // 王様
        kingObj.obj.transform.localPosition = king.position;
    }

    /**
     * 表示の更新
     */
    private void SetText() {
        // 主人公
        for(int i = 0; i < playerObjList.Length; i++) {
            // Runs from LateUpdate after all of Update's passes. Each property is written only
            // when it differs from the model.
            Player player = playerList[i];
            PlayerObj playerObj = playerObjList[i];
            if(playerObj.obj.transform.localPosition != player.position) {
                playerObj.obj.transform.localPosition = player.position;
            }
            // HPバー
            if(player.barHitpoint > player.hitpoint) {
                // Bars drain by 1.5% of the maximum per frame: 15 for a hero at 1000. From full,
                // the enemy's 510 damage drains at 30 a frame for 17 frames, clamped at the exact
                // HP.
                player.barHitpoint -= (int)(player.maxHitpoint * 0.015f);
                if(player.barHitpoint < player.hitpoint) {
                    player.barHitpoint = player.hitpoint;
                }
                playerObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1f * player.barHitpoint / player.maxHitpoint;
            }
            if(playerObj.obj.activeSelf != player.visible) {
                playerObj.obj.SetActive(player.visible);
            }
            if(playerObj.chaObj.transform.localPosition != player.imagePosition) {
                playerObj.chaObj.transform.localPosition = player.imagePosition;
            }
            if(playerObj.chaObj.transform.localScale != player.imageScale) {
                playerObj.chaObj.transform.localScale = player.imageScale;
            }
            Image image = playerObj.chaObj.GetComponent<Image>();
            // Hero sprites come from battleCharaAllList[hero][imageNum]; imageNum runs 0-2, or 3-5
            // in epilogues.
            if(image.sprite != rs.battleCharaAllList[i][player.imageNum]) {
                image.sprite = rs.battleCharaAllList[i][player.imageNum];
            }
        }

        // モンスター
        if(enemyObj.obj.transform.localPosition != enemy.position) {
            enemyObj.obj.transform.localPosition = enemy.position;
        }
        // HPバー
        if(enemy.barHitpoint > enemy.hitpoint) {
            enemy.barHitpoint -= (int)(enemy.maxHitpoint * 0.015f);
            if(enemy.barHitpoint < enemy.hitpoint) {
                enemy.barHitpoint = enemy.hitpoint;
            }
            enemyObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1f * enemy.barHitpoint / enemy.maxHitpoint;
        } else if(enemy.barHitpoint < enemy.hitpoint) {
            // Only the enemy bar can also rise, which the revival move needs.
            enemy.barHitpoint += (int)(enemy.maxHitpoint * 0.015f);
            if(enemy.barHitpoint > enemy.hitpoint) {
                enemy.barHitpoint = enemy.hitpoint;
            }
            enemyObj.barObj.transform.FindChild("On").GetComponent<Image>().fillAmount = 1f * enemy.barHitpoint / enemy.maxHitpoint;
        }
        if(enemyObj.obj.activeSelf != enemy.visible) {
            enemyObj.obj.SetActive(enemy.visible);
        }
        if(enemyObj.chaObj.transform.localPosition != enemy.imagePosition) {
            enemyObj.chaObj.transform.localPosition = enemy.imagePosition;
        }
        if(enemyObj.chaObj.transform.localScale != enemy.imageScale) {
            enemyObj.chaObj.transform.localScale = enemy.imageScale;
        }

        // 王様
        if(kingObj.obj.transform.localPosition != king.position) {
            kingObj.obj.transform.localPosition = king.position;
        }
        if(kingObj.obj.activeSelf != king.visible) {
            kingObj.obj.SetActive(king.visible);
        }
        if(kingObj.chaObj.transform.localPosition != king.imagePosition) {
            kingObj.chaObj.transform.localPosition = king.imagePosition;
        }
        if(kingObj.chaObj.transform.localScale != king.imageScale) {
            kingObj.chaObj.transform.localScale = king.imageScale;
        }
        Image kingImage = kingObj.chaObj.GetComponent<Image>();
        // The king's sprite comes from battleKingList by the King.IMAGE_* index and is resized to
        // native size on each change.
        if(kingImage.sprite != rs.battleKingList[king.imageNum]) {
            kingImage.sprite = rs.battleKingList[king.imageNum];
            kingImage.SetNativeSize();
        }

        // おかん
        if(okanObj.obj.activeSelf != okan.visible) {
            // Visibility comes first, then position and scale; the sprite is left to okan's moves.
            okanObj.obj.SetActive(okan.visible);
        }
        if(okanObj.obj.transform.localPosition != okan.position) {
            okanObj.obj.transform.localPosition = okan.position;
        }
        if(okanObj.chaObj.transform.localScale != okan.imageScale) {
            okanObj.chaObj.transform.localScale = okan.imageScale;
        }
    }

    /**
     * 歩きの画像番号
     */
    private int GetWalkNum(int cnt) {
        // Switches between 0 and 1 every 10 passes: 0-9 gives 0, 10-19 gives 1.
        int index = cnt / 10;
        return index % 2;
    }

    /**
     * エピローグ用の画像番号の加算値
     */
    private int EpiloguePlayerWalkNum() {
        // The offset into each hero's sprite list that picks the epilogue set of images.
        return epilogue ? 3 : 0;
    }

    /**
     * 王様の縦歩きの画像番号
     */
    private int GetKingWalkTateNum(int cnt) {
        // Returns 0 or 1, the same values as King.IMAGE_WALK_TATE_0 and _1.
        int index = cnt / 10;
        return index % 2;
    }

    /**
     * 王様の横歩きの画像番号
     */
    private int GetKingWalkYokoNum(int cnt) {
        int index = cnt / 10;
        // Adds IMAGE_WALK_YOKO_0, so the result is 2 or 3.
        return index % 2 + King.IMAGE_WALK_YOKO_0;
    }

    /**
     * モンスターの攻撃点滅
     */
    private bool ActionAttackEnemy(int cnt) {
        // First pass shows the flash overlay fully transparent.
        if(cnt == 0) {
            enemyObj.effObj.SetActive(true);
            enemyObj.effObj.GetComponent<Image>().color = new Color32(255, 255, 255, 0);
        }
        int interval = 5;
        byte maxAlpha = 150;
        // 明るくなる
        if((cnt / interval) % 2 == 0) {
            // Five passes up and five down with a peak of 150: passes 0-4 give alpha 0, 30, 60, 90
            // and 120, and passes 5-9 give 150, 120, 90, 60 and 30.
            float rate = 1f * (cnt % interval) / interval;
            byte alpha = (byte)(maxAlpha * rate);
            enemyObj.effObj.GetComponent<Image>().color = new Color32(255, 255, 255, alpha);
        }
        // 暗くなる
        else {
            float rate = 1f * (interval - cnt % interval) / interval;
            byte alpha = (byte)(maxAlpha * rate);
            enemyObj.effObj.GetComponent<Image>().color = new Color32(255, 255, 255, alpha);
        }
        // 終了
        if(cnt >= interval * 6) {
            // At pass 30, after three pulses, the overlay hides and false ends the flash.
            enemyObj.effObj.SetActive(false);
            return false;
        }
        return true;
    }

    /**
     * モンスター消滅
     */
    private bool ActionDefeatEnemy(int cnt) {
        if(cnt == 0) {
            SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_BOSS_DIE);
        }
        // 点滅
        if(cnt <= 70) {
            // Passes 0-70 blink the sprite: hidden 0-9, shown 10-19, and so on. Pass 70 is shown,
            // so the fade starts from a visible sprite.
            bool visible = (cnt / 10) % 2 == 1;
            enemyObj.chaObj.SetActive(visible);
        }
        // フェードアウト
        else {
            float a = enemyObj.chaObj.GetComponent<Image>().color.a;
            // Then alpha drops by 0.01 a pass until it reaches 0, about 100 passes.
            a -= 0.01f;
            enemyObj.chaObj.GetComponent<Image>().color = new Color(1f, 1f, 1f, a);
            if(a <= 0) {
                return false;
            }
        }
        return true;
    }

    /**
     * 爆発
     */
    private bool ActionExplosion(int cnt) {
        // With no explosion object in this chapter the move ends at once.
        if(explosion == null) {
            return false;
        }
        if(cnt == 0) {
            explosion.SetActive(true);
            SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_EXPLOSION);
        }
        // Grows by 0.015 scale and loses 0.015 alpha a pass, so it fades out after about 67
        // passes.
        explosion.transform.localScale += Vector3.one * 0.015f;
        float a = explosion.GetComponent<Image>().color.a;
        a -= 0.015f;
        explosion.GetComponent<Image>().color = new Color(1f, 1f, 1f, a);
        // 終了
        if(a <= 0) {
            explosion.SetActive(false);
            return false;
        }
        return true;
    }

    /**
     * バリア
     */
    private bool ActionBarrier(int cnt) {
        if(barrier == null) {
            return false;
        }
        if(cnt == 0) {
            barrier.SetActive(true);
            barrier.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            SoundManager.Instance.PlaySE(SoundManager.se.SE_BATTLE_BARRIRE);
        }
        // Fades in by 0.01 a pass from fully clear and ends at full alpha.
        float a = barrier.GetComponent<Image>().color.a;
        a += 0.01f;
        barrier.GetComponent<Image>().color = new Color(1f, 1f, 1f, a);
        // 終了
        if(a >= 1f) {
            return false;
        }
        return true;
    }

    /**
     * 空の色を変化
     */
    private bool ActionChangeSkyColor() {
        // Only green and blue fall, by 0.005 a pass from 1 to 0.5, which takes 100 passes; red
        // stays at 1.
        float b = background.GetComponent<Image>().color.b;
        b -= 0.005f;
        background.GetComponent<Image>().color = new Color(1f, b, b);
        // 終了
        if(b <= 0.5f) {
            return false;
        }
        return true;
    }

    /**
     * 地面の揺れ
     */
    private bool ActionShakeGround(int cnt) {
        // Passes 0-5 give (10, 10), 6-10 (-10, -10), 11-15 (10, -10) and 16-20 (-10, 10); after
        // that the offset is 0 and the result is false. The positions are absolute, so both
        // objects end at the origin.
        Vector3 pos;
        bool flag;
        if(cnt > 20) {
            pos = Vector3.zero;
            flag = false;
        } else if(cnt > 15) {
            pos = new Vector3(-10f, 10f);
            flag = true;
        } else if(cnt > 10) {
            pos = new Vector3(10f, -10f);
            flag = true;
        } else if(cnt > 5) {
            pos = new Vector3(-10f, -10f);
            flag = true;
        } else {
            pos = new Vector3(10f, 10f);
            flag = true;
        }
        background.transform.localPosition = pos;
        character.transform.localPosition = pos;
        return flag;
    }

    /**
     * ウィンドウの揺れ
     */
    private bool ActionFrame(int cnt) {
        // Same four-step pattern as the ground shake, but relative to the positions saved on the
        // first pass, so the window returns to where it started.
        if(cnt == 0) {
            initFramePos = frame.transform.localPosition;
            initFrameBackPos = frameBack.transform.localPosition;
        }
        Vector3 pos;
        bool flag;
        if(cnt > 20) {
            pos = Vector3.zero;
            flag = false;
        } else if(cnt > 15) {
            pos = new Vector3(-10f, 10f);
            flag = true;
        } else if(cnt > 10) {
            pos = new Vector3(10f, -10f);
            flag = true;
        } else if(cnt > 5) {
            pos = new Vector3(-10f, -10f);
            flag = true;
        } else {
            pos = new Vector3(10f, 10f);
            flag = true;
        }
        frame.transform.localPosition = initFramePos + pos;
        frameBack.transform.localPosition = initFrameBackPos + pos;
        return flag;
    }

    /**
     * あらすじのスクロール
     */
    private bool ActionOutline(int cnt) {
        // First pass puts the current text 1720 below and the other one at 0, which is where the
        // last scene left it.
        if(cnt == 0) {
            // 初期位置
            for(int i = 0; i < 2; i++) {
                int index = (outlineTextIndex + i) % 2;
                outlineTextChildList[index].transform.localPosition = new Vector3(0f, -1720 + 1720 * i);
            }
        } else {
            // スクロール
            for(int i = 0; i < 2; i++) {
                // Both texts move up 2 a pass, so the new one reaches 0 after 860 passes while the
                // old one leaves at the top.
                outlineTextChildList[i].transform.localPosition += new Vector3(0f, 2f);
            }
            bool endFlag = false;
            // 全文読み
            if(outlineAllFlag) {
                outlineAllFlag = false;
                endFlag = true;
            }
            // A tap or the scroll reaching 0 ends the scene, whichever comes first.
            if(outlineTextChildList[outlineTextIndex].transform.localPosition.y >= 0) {
                endFlag = true;
            }
            // 終了
            if(endFlag) {
                // On end both snap to their final places: the current text at 0 and the other at
                // 1720.
                for(int i = 0; i < 2; i++) {
                    int index = (outlineTextIndex + i) % 2;
                    outlineTextChildList[index].transform.localPosition = new Vector3(0f, 1720 * i);
                }
                return false;
            }
        }
        return true;
    }

    /**
     * あらすじのカバーアウト
     */
    private bool ActionOutlineCover(int cnt) {
        // The cover and both texts fade by 0.015 a pass from the cover's current alpha; from 1
        // that takes about 67 passes.
        float a = outlineCoverChild.GetComponent<Image>().color.a;
        a -= 0.015f;
        outlineCoverChild.GetComponent<Image>().color = new Color(0f, 0f, 0f, a);
        for(int i = 0; i < 2; i++) {
            outlineTextChildList[i].GetComponent<Text>().color = new Color(1f, 1f, 1f, a);
        }
        // 終了
        if(a <= 0) {
            return false;
        }
        return true;
    }

    /**
     * ウィンドウの色
     */
    private void SetWindowColor(bool crisis) {
        // crisis uses orange (255, 100, 0) on both texts and both backgrounds; otherwise white.
        Color color;
        // ピンチ
        if(crisis) {
            color = new Color32(255, 100, 0, 255);
        } else {
            color = Color.white;
        }
        frame.GetComponent<Text>().color = color;
        plate.GetComponent<Text>().color = color;
        frameBack.GetComponent<Image>().color = color;
        plateBack.GetComponent<Image>().color = color;
    }

    /**
     * チュートリアル表示のリセット
     */
    private void ResetTutorial() {
        // Hides the road and all three arrows; the road's frame animation is controlled separately
        // by isMagicalroad.
        tutorial.transform.FindChild("Magicalroad(Image)").gameObject.SetActive(false);
        tutorial.transform.FindChild("Flick(Image)").gameObject.SetActive(false);
        tutorial.transform.FindChild("FlickBaggageLeft(Image)").gameObject.SetActive(false);
        tutorial.transform.FindChild("FlickBaggageRight(Image)").gameObject.SetActive(false);
    }

    /**
     * チュートリアルの矢印（縦）
     */
    private void SetTutorialArrow(Vector3 pos) {
        // Stops any earlier tween on the arrow before starting a new one that loops it 70 units
        // down each second.
        GameObject arrow = tutorial.transform.FindChild("Flick(Image)").gameObject;
        arrow.SetActive(true);
        arrow.transform.localPosition = pos;
        iTween.Stop(arrow);
        iTween.MoveTo(arrow, iTween.Hash("y", pos.y - 70f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    /**
     * チュートリアルの矢印（左右）
     */
    private void SetTutorialArrow2() {
        // The left arrow loops 50 units left from (-50, 50) and the right arrow 50 units right
        // from (50, 50), each over 1 s.
        GameObject arrow = tutorial.transform.FindChild("FlickBaggageLeft(Image)").gameObject;
        arrow.SetActive(true);
        Vector3 pos = new Vector3(-50f, 50f);
        arrow.transform.localPosition = pos;
        iTween.MoveTo(arrow, iTween.Hash("x", pos.x - 50f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
        arrow = tutorial.transform.FindChild("FlickBaggageRight(Image)").gameObject;
        arrow.SetActive(true);
        pos = new Vector3(50f, 50f);
        arrow.transform.localPosition = pos;
        iTween.MoveTo(arrow, iTween.Hash("x", pos.x + 50f, "time", 1f, "easetype", iTween.EaseType.linear, "looptype", iTween.LoopType.loop));
    }

    /**
     * 破棄
     */
    void OnDestroy() {
        // Stops every running tween, including the looping arrows and the bouncing skip label.
        iTween.Stop();
    }





    /////////////////////
    // 内部オブジェクト //
    /////////////////////

    /**
     * 主人公
     */
    public class Player {
        /// <summary>
        /// Hero model written by Update and copied to PlayerObj by SetText.
        /// </summary>
        public Vector3 position;
        public Vector3 speed;
        public int hitpoint;
        public int maxHitpoint; // バー計算用
        /// <summary>
        /// Lags behind hitpoint; SetText steps it down to animate the bar.
        /// </summary>
        public int barHitpoint;
        /// <summary>
        /// Index into the hero's sprite list: 0 and 1 walk, 2 pinch, plus 3 in epilogues.
        /// </summary>
        public int imageNum;
        public bool visible = true;

        /// <summary>
        /// Offset of the sprite inside the object; jumps move only this, so the object's position
        /// stays on the ground.
        /// </summary>
        public Vector3 imagePosition = Vector3.zero;

        public Vector3 imageSpeed = Vector3.zero;

        public Vector3 imageScale = Vector3.one;

        /// <summary>
        /// Bounce state for the five damage digits: height, velocity, and the pass on which each
        /// digit starts.
        /// </summary>
        public float[] numYList = new float[5];
        public float[] numVYList = new float[5];
        public float[] numDelayList = new float[5];

        /// <summary>
        /// Fields start at their defaults; Start sets position, image and HP afterwards.
        /// </summary>
        public Player() {
        }

        /// <summary>
        /// Sets all three values together, so the bar starts full.
        /// </summary>
        public void InitHitpoint(int hitpoint) {
            this.hitpoint = hitpoint;
            this.maxHitpoint = hitpoint;
            this.barHitpoint = hitpoint;
        }

        /**
         * ジャンプ開始
         */
        public void StartJump() {
            // 初回処理
            imagePosition = Vector3.zero;
            // Every jump starts from the ground at speed 10.
            imageSpeed = new Vector3(0f, 10f, 0f);
        }

        /**
         * ジャンプ
         */
        public bool ActionJump() {
            // 上下移動
            imagePosition.y += imageSpeed.y;
            // 着地した
            if(imagePosition.y < 0) {
                // Height goes 10, 19, 27 and so on, peaking at 55. On the 22nd call it reaches -11
                // and is clamped to 0, so one jump takes 22 calls.
                imagePosition.y = 0;
                imageSpeed.y = 0;
                // 終了
                return false;
            }
            // ジャンプ中
            else {
                // Gravity of 1 per call, applied only while the sprite is in the air.
                imageSpeed.y -= 1f;
            }
            return true;
        }

        /**
         * 数字開始
         */
        public void StartNum(int delay) {
            // Resets all five digits, then gives the slots from delay onward start passes 0, 5, 10
            // and so on; delay 2 gives slots 2, 3 and 4 the values 0, 5 and 10. Earlier slots keep
            // 0 but are hidden.
            for(int i = 0; i < 5; i++) {
                numYList[i] = 0;
                numVYList[i] = 10;
                numDelayList[i] = 0;
            }
            int digitDelay = 0;
            for(int i = delay; i < 5; i++) {
                numDelayList[i] = digitDelay;
                digitDelay += 5;
            }
        }

        /**
         * 数字実行
         */
        public void ActionNum(int count) {
            // 実行
            for(int i = 0; i < 5; i++) {
                // A digit moves once count reaches its delay. On hitting the ground it bounces
                // back at half speed until it is slower than 2, then stops.
                if(count >= this.numDelayList[i]) {
                    this.numYList[i] += numVYList[i];
                    if(this.numYList[i] < 0) {
                        this.numYList[i] = 0;
                        if(Mathf.Abs(numVYList[i]) < 2) {
                            this.numVYList[i] = 0;
                        } else {
                            // Example: the first landing comes after 22 steps at speed -11 and
                            // rebounds at 5.5.
                            this.numVYList[i] *= -0.5f;
                        }
                    } else {
                        this.numVYList[i] -= 1;
                    }
                }
            }
        }
    }

    /**
     * モンスター
     */
    public class Enemy {

        /// <summary>
        /// Same model as Player without imageNum; the enemy sprite is set once in Start, not by
        /// SetText.
        /// </summary>
        public Vector3 position;
        public Vector3 speed;
        public int hitpoint;
        public int maxHitpoint; // バー計算用
        public int barHitpoint;
        public bool visible = true;

        public Vector3 imagePosition = Vector3.zero;

        public Vector3 imageSpeed = Vector3.zero;

        public Vector3 imageScale = Vector3.one;

        public float[] numYList = new float[5];
        public float[] numVYList = new float[5];
        public float[] numDelayList = new float[5];

        public Enemy() {
        }

        /// <summary>
        /// Also used as the revival target: CHAPTER1_ENEMY_HUKKATU copies maxHitpoint back into
        /// hitpoint.
        /// </summary>
        public void InitHitpoint(int hitpoint) {
            this.hitpoint = hitpoint;
            this.maxHitpoint = hitpoint;
            this.barHitpoint = hitpoint;
        }

        /**
         * ジャンプ開始
         */
        public void StartJump() {
            // 初回処理
            imagePosition = Vector3.zero;
            // The jump follows the same arc as Player: 22 calls, peaking at 55.
            imageSpeed = new Vector3(0f, 10f, 0f);
        }

        /**
         * ジャンプ
         */
        public bool ActionJump() {
            // 上下移動
            imagePosition.y += imageSpeed.y;
            // 着地した
            if(imagePosition.y < 0) {
                imagePosition.y = 0;
                imageSpeed.y = 0;
                // 終了
                return false;
            }
            // ジャンプ中
            else {
                imageSpeed.y -= 1f;
            }
            return true;
        }

        /**
         * 数字開始
         */
        public void StartNum(int delay) {
            for(int i = 0; i < 5; i++) {
                // Digit staggering matches Player.StartNum.
                numYList[i] = 0;
                numVYList[i] = 10;
                numDelayList[i] = 0;
            }
            int digitDelay = 0;
            for(int i = delay; i < 5; i++) {
                numDelayList[i] = digitDelay;
                digitDelay += 5;
            }
        }

        /**
         * 数字実行
         */
        public void ActionNum(int count) {
            // 実行
            for(int i = 0; i < 5; i++) {
                // Bounce rules match Player.ActionNum.
                if(count >= this.numDelayList[i]) {
                    this.numYList[i] += numVYList[i];
                    if(this.numYList[i] < 0) {
                        this.numYList[i] = 0;
                        if(Mathf.Abs(numVYList[i]) < 2) {
                            this.numVYList[i] = 0;
                        } else {
                            this.numVYList[i] *= -0.5f;
                        }
                    } else {
                        this.numVYList[i] -= 1;
                    }
                }
            }
        }
    }

    /**
     * 王様
     */
    public class King {
        /// <summary>
        /// Indexes into battleKingList. The TATE pair matches GetKingWalkTateNum and the YOKO pair
        /// GetKingWalkYokoNum.
        /// </summary>
        public const int IMAGE_WALK_TATE_0 = 0;
        public const int IMAGE_WALK_TATE_1 = 1;
        public const int IMAGE_WALK_YOKO_0 = 2;
        public const int IMAGE_WALK_YOKO_1 = 3;
        public const int IMAGE_TALK_TATE = 4;
        public const int IMAGE_TALK_YOKO = 5;
        public const int IMAGE_ATTACK = 6;
        public const int IMAGE_OTHER = 7;

        /// <summary>
        /// No hit points; the king's number is driven only by KING_ATTACK.
        /// </summary>
        public Vector3 position;
        public Vector3 speed;
        public int imageNum;
        public bool visible = true;

        public Vector3 imagePosition = Vector3.zero;

        public Vector3 imageSpeed = Vector3.zero;

        public Vector3 imageScale = Vector3.one;

        public float[] numYList = new float[5];
        public float[] numVYList = new float[5];
        public float[] numDelayList = new float[5];

        public King() {
        }

        /**
         * ジャンプ開始
         */
        public void StartJump() {
            // 初回処理
            imagePosition = Vector3.zero;
            // Same 22-call jump arc as the other models.
            imageSpeed = new Vector3(0f, 10f, 0f);
        }

        /**
         * ジャンプ
         */
        public bool ActionJump() {
            // 上下移動
            imagePosition.y += imageSpeed.y;
            // 着地した
            if(imagePosition.y < 0) {
                imagePosition.y = 0;
                imageSpeed.y = 0;
                // 終了
                return false;
            }
            // ジャンプ中
            else {
                imageSpeed.y -= 1f;
            }
            return true;
        }

        /**
         * 数字開始
         */
        public void StartNum(int delay) {
            // Same digit staggering as the other models; KING_ATTACK calls it with delay 3.
            for(int i = 0; i < 5; i++) {
                numYList[i] = 0;
                numVYList[i] = 10;
                numDelayList[i] = 0;
            }
            int digitDelay = 0;
            for(int i = delay; i < 5; i++) {
                numDelayList[i] = digitDelay;
                digitDelay += 5;
            }
        }

        /**
         * 数字実行
         */
        public void ActionNum(int count) {
            // 実行
            for(int i = 0; i < 5; i++) {
                // Same bounce rules as Player.ActionNum.
                if(count >= this.numDelayList[i]) {
                    this.numYList[i] += numVYList[i];
                    if(this.numYList[i] < 0) {
                        this.numYList[i] = 0;
                        if(Mathf.Abs(numVYList[i]) < 2) {
                            this.numVYList[i] = 0;
                        } else {
                            this.numVYList[i] *= -0.5f;
                        }
                    } else {
                        this.numVYList[i] -= 1;
                    }
                }
            }
        }
    }

    /**
     * おかん
     */
    public class Okan {
        /// <summary>
        /// Position, speed, visibility and scale; imageNum picks the battleOkanList sprite that her
        /// moves set directly.
        /// </summary>
        public Vector3 position;
        public Vector3 speed;
        public int imageNum;
        public bool visible = true;

        /// <summary>
        /// Set to (-1, 1) by OKAN_KAERU for the exit walk.
        /// </summary>
        public Vector3 imageScale = Vector3.one;

        public Okan() {
        }
    }

    /**
     * プレイヤー
     */
    public class PlayerObj {
        /// <summary>
        /// Views for one hero: root, sprite, effect, number group and HP bar.
        /// </summary>
        public GameObject obj;
        public GameObject chaObj;
        public GameObject effObj;
        public GameObject numObj;
        public GameObject barObj;

        /// <summary>
        /// Children are looked up by name under the root; effect, number and bar start hidden.
        /// </summary>
        public PlayerObj(GameObject obj) {
            this.obj = obj;
            chaObj = obj.transform.FindChild("Character(Image)").gameObject;
            effObj = obj.transform.FindChild("Eff(Image)").gameObject;
            numObj = obj.transform.FindChild("Num").gameObject;
            barObj = obj.transform.FindChild("Bar").gameObject;
            effObj.SetActive(false);
            numObj.SetActive(false);
            barObj.SetActive(false);
        }
    }

    /**
     * エネミー
     */
    public class EnemyObj {
        /// <summary>
        /// Also has dmgObj, the overlay shown in the middle step of a normal attack.
        /// </summary>
        public GameObject obj;
        public GameObject chaObj;
        public GameObject effObj;
        public GameObject dmgObj;
        public GameObject numObj;
        public GameObject barObj;

        /// <summary>
        /// Every overlay and the bar start hidden; {m..} shows the bar.
        /// </summary>
        public EnemyObj(GameObject obj) {
            this.obj = obj;
            chaObj = obj.transform.FindChild("Character(Image)").gameObject;
            effObj = obj.transform.FindChild("Eff(Image)").gameObject;
            dmgObj = obj.transform.FindChild("Dmg(Image)").gameObject;
            numObj = obj.transform.FindChild("Num").gameObject;
            barObj = obj.transform.FindChild("Bar").gameObject;
            effObj.SetActive(false);
            dmgObj.SetActive(false);
            numObj.SetActive(false);
            barObj.SetActive(false);
        }
    }

    /**
     * 王様
     */
    public class KingObj {
        /// <summary>
        /// The king has no bar; effObj holds his attack sprites and numObj the bouncing 58.
        /// </summary>
        public GameObject obj;
        public GameObject chaObj;
        public GameObject effObj;
        public GameObject numObj;

        /// <summary>
        /// The effect and number start hidden until KING_ATTACK.
        /// </summary>
        public KingObj(GameObject obj) {
            this.obj = obj;
            chaObj = obj.transform.FindChild("Character(Image)").gameObject;
            effObj = obj.transform.FindChild("Eff(Image)").gameObject;
            numObj = obj.transform.FindChild("Num").gameObject;
            effObj.SetActive(false);
            numObj.SetActive(false);
        }
    }

    /**
     * おかん
     */
    public class OkanObj {
        /// <summary>
        /// Only a sprite and an effect, the punch shown by OKAN_ATTACK.
        /// </summary>
        public GameObject obj;
        public GameObject chaObj;
        public GameObject effObj;

        /// <summary>
        /// The effect starts hidden until the punch.
        /// </summary>
        public OkanObj(GameObject obj) {
            this.obj = obj;
            chaObj = obj.transform.FindChild("Character(Image)").gameObject;
            effObj = obj.transform.FindChild("Eff(Image)").gameObject;
            effObj.SetActive(false);
        }
    }

    /**
     * モンスターの通常攻撃
     */
    public struct EnemyAttack {
        /// <summary>
        /// Filled from one [c,e,d,u] group of a {d..} command; playerIndex picks the hero who is
        /// hit.
        /// </summary>
        public int playerIndex;
        public int attackNum;
        public int effectIndex;
        public int soundIndex;
    }

    /**
     * プレイヤーの通常攻撃
     */
    public struct PlayerAttack {
        /// <summary>
        /// Filled from an {a..} command; special attacks leave playerIndex and effectIndex at 0.
        /// </summary>
        public int playerIndex;
        public int attackNum;
        public int effectIndex;
        public int soundIndex;
    }




}
