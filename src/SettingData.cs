/*
 * Keeps the game's tuning values and display text in static tables that other code reads by index
 * or by key; the class has no methods of its own. The per-level arrays for speed, hold time and
 * cage size share one level index with their description strings, and with a cost list that stops
 * one level short. Every chapter table is keyed by the int value of Chapter, so one chapter number
 * selects its settings, fever weights, amount table and id lists together. Collection entries are
 * string-keyed Hashtables, so readers must spell each key exactly and unbox each value as the type
 * it was stored with. All tables are built during static initialization, before the class is first
 * used.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Every member is static or const, so the class acts as one global lookup holder. The fields are
/// not readonly, and the arrays and collections are mutable, so a write through any of them changes
/// the value every later reader sees.
/// </summary>
public class SettingData
{
    /// <summary>
    /// Cage limit per level, for indexes 0 to 9. Each step adds 5, so level 0 holds 5 and level 9
    /// holds 50. These are the before and after counts quoted in cageLevelDescriptionList at the
    /// same index.
    /// </summary>
    public static int[] dropCountMaxList = { 5, 10, 15, 20, 25, 30, 35, 40, 45, 50 };
    /// <summary>
    /// Top speed per motor level. The motor descriptions show these values multiplied by 100 as
    /// km/h, so 0.5 at index 0 reads as 50 and 3.0 at index 9 reads as 300. Each entry stays above
    /// speedMinLevelList at the same index.
    /// </summary>
    public static float[] speedMaxLevelList = { 0.5f, 0.65f, 0.8f, 0.95f, 1.1f, 1.25f, 1.5f, 2.0f, 2.5f, 3.0f };
    /// <summary>
    /// Bottom speed per motor level, read with the same index as speedMaxLevelList. The description
    /// text shows it multiplied by 100, so 0.05 appears as 5 km/h and 1.0 as 100 km/h.
    /// </summary>
    public static float[] speedMinLevelList = { 0.05f, 0.1f, 0.15f, 0.2f, 0.25f, 0.3f, 0.4f, 0.6f, 0.8f, 1.0f };
    /// <summary>
    /// Ten negative values whose size shrinks by 0.0005 per level, from -0.008 at index 0 to
    /// -0.0035 at index 9. No description string quotes these numbers.
    /// </summary>
    public static float[] accelBrakeLevelList = { -0.008f, -0.0075f, -0.007f, -0.0065f, -0.006f, -0.0055f, -0.005f, -0.0045f, -0.004f, -0.0035f };
    /// <summary>
    /// Hold time per oil level, in the seconds the oil descriptions display. The description at
    /// index i quotes the values at i and i+1, so index 1 reads +1 → +2 seconds. The 0.5 at index 0
    /// appears in no text, because index 0's description names only the next value, +1.
    /// </summary>
    public static float[] continuationMaxTimeLevelList = { 0.5f, 1.0f, 2.0f, 4.0f, 6.0f, 8.0f, 10.0f, 15.0f, 20.0f, 30.0f };
    /// <summary>
    /// Price to raise the motor from level i to level i+1, so leaving level 2 costs the entry at
    /// index 2, 100000. There are nine entries for ten levels, so index 9 does not exist and
    /// reading it throws IndexOutOfRangeException. At that level the matching description list
    /// holds its max-level message instead.
    /// </summary>
    public static int[] motorLevelNeedMoneyList = { 5000, 50000, 100000, 250000, 600000, 1500000, 3500000, 8500000, 18800000 };
    /// <summary>
    /// Holds the same nine prices as the motor list, but in a separate array, so changing one does
    /// not change the other. The same rule holds: index i is the cost of leaving level i, and there
    /// is no index 9.
    /// </summary>
    public static int[] oilLevelNeedMoneyList = { 5000, 50000, 100000, 250000, 600000, 1500000, 3500000, 8500000, 18800000 };
    /// <summary>
    /// Nine cage prices, equal to the other two lists. The full list sums to 33305000 and all three
    /// together to 99915000, both well within int range.
    /// </summary>
    public static int[] cageLevelNeedMoneyList = { 5000, 50000, 100000, 250000, 600000, 1500000, 3500000, 8500000, 18800000 };
    /// <summary>
    /// One text per motor level, with the same index as speedMaxLevelList and speedMinLevelList.
    /// The text at index i shows the change from value i to value i+1, multiplied by 100. Index 9
    /// has no next level, so it states the final maximum and minimum.
    /// </summary>
    public static string[] motorLevelDescriptionList = 
    {
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：50 → 65km/h\n　最低速度：5 → 10km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：65 → 80km/h\n　最低速度：10 → 15km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：80 → 95km/h\n　最低速度：15 → 20km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：95 → 110km/h\n　最低速度：20 → 25km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：110 → 125km/h\n　最低速度：25 → 30km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：125 → 150km/h\n　最低速度：30 → 40km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：150 → 200km/h\n　最低速度：40 → 60km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：200 → 250km/h\n　最低速度：60 → 80km/h",
        "マジカルロードの\n最低速度と最高速度がアップ\n　最高速度：250 → 300km/h\n　最低速度：80 → 100km/h",
        "ステータスレベルは最大です。\n　最高速度：300km/h\n　最低速度：100km/h"
    };
    /// <summary>
    /// Oil texts follow the same index rule against continuationMaxTimeLevelList. Each one puts a
    /// blank line (\n\n) before the value line, and index 9 states the final +30 seconds.
    /// </summary>
    public static string[] oilLevelDescriptionList = 
    { 
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+1秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+1 → +2秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+2 → +4秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+4 → +6秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+6 → +8秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+8 → +10秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+10 → +15秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+15 → +20秒" ,
        "マジカルロードの\n最高速度の継続時間がアップ\n\n　継続時間：+20 → +30秒" ,
        "ステータスレベルは最大です。\n\n　継続時間： +30秒"
    };
    /// <summary>
    /// Cage texts checked against dropCountMaxList: index 0 reads 5 → 10, which are entries 0 and
    /// 1, and index 9 states the cap of 50. These texts put three line breaks before the value
    /// line, where the oil texts use two.
    /// </summary>
    public static string[] cageLevelDescriptionList = 
    { 
        "檻のモンスター収容数がアップ\n\n\n　収容数：5 → 10個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：10 → 15個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：15 → 20個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：20 → 25個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：25 → 30個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：30 → 35個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：35 → 40個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：40 → 45個" ,
        "檻のモンスター収容数がアップ\n\n\n　収容数：45 → 50個" ,
        "ステータスレベルは最大です。\n\n　収容数：50個"
    };
    /// <summary>
    /// One of the three speeds used as keys in chapterFeverSpeedList. Those float keys are compared
    /// exactly, so a lookup hits with these constants, while a value reached by arithmetic can
    /// differ in its last bit and miss.
    /// </summary>
    public const float FEVER_SPEED_HIGH = 0.9f;
    /// <summary>
    /// This speed is keyed only from CHAPTER_2 onward.
    /// </summary>
    public const float FEVER_SPEED_MIDDLE = 0.75f;
    /// <summary>
    /// This speed is the only key for CHAPTER_1 and appears in every chapter.
    /// </summary>
    public const float FEVER_SPEED_LOW = 0.5f;

    /// <summary>
    /// Per-chapter settings stored as string-keyed Hashtables. From CHAPTER_1 to CHAPTER_5,
    /// goalMeter rises from 5 to 4500, interval from 0.1 to 0.75, and flicker falls from 0.5 to
    /// 0.02. The boxed types differ: goalMeter is always int, but specialPer is int in chapters 1,
    /// 4 and 5 and float in 2 and 3. Unboxing with (float)table["specialPer"] therefore throws
    /// InvalidCastException for the int entries, while Convert.ToSingle reads both. A missing key
    /// returns null.
    /// </summary>
    public static Dictionary<int, Hashtable> chapterDataList = new Dictionary<int, Hashtable>() {
        {
            (int)Chapter.CHAPTER_1, new Hashtable(){
                {"goalMeter", 5},
                {"interval", 0.1f},
                {"flicker", 0.5f},
                {"specialPer", 2},
            }
        },
        {
            (int)Chapter.CHAPTER_2, new Hashtable(){
                {"goalMeter", 150},
                {"interval", 0.25f},
                {"flicker", 0.25f},
                {"specialPer", 1.5f},
            }
        },
        {
            (int)Chapter.CHAPTER_3, new Hashtable(){
                {"goalMeter", 600},
                {"interval", 0.4f},
                {"flicker", 0.143f},
                {"specialPer", 1.2f},
            }
        },
        {
            (int)Chapter.CHAPTER_4, new Hashtable(){
                {"goalMeter", 1500},
                {"interval", 0.55f},
                {"flicker", 0.075f},
                {"specialPer", 1},
            }
        },
        {
            (int)Chapter.CHAPTER_5, new Hashtable(){
                {"goalMeter", 4500},
                {"interval", 0.75f},
                {"flicker", 0.02f},
                {"specialPer", 1},
            }
        },
    };

    /// <summary>
    /// Fever speed weights per chapter: the inner keys are speeds and the values are weights. In
    /// every chapter the weights sum to 100, so each one reads directly as a percent. For
    /// CHAPTER_4, a roll of 0 to 99 walked cumulatively in the listed order gives 0.5 for 0–39,
    /// 0.75 for 40–89 and 0.9 for 90–99. CHAPTER_1 has a single key, so it always yields 0.5.
    /// </summary>
    public static Dictionary<int, Dictionary<float, int>> chapterFeverSpeedList = new Dictionary<int, Dictionary<float, int>>() {
        {
            (int)Chapter.CHAPTER_1, new Dictionary<float, int>(){
                {FEVER_SPEED_LOW, 100},
            }
        },
        {
            (int)Chapter.CHAPTER_2, new Dictionary<float, int>(){
                {FEVER_SPEED_LOW, 80},
                {FEVER_SPEED_MIDDLE, 20},
            }
        },
        {
            (int)Chapter.CHAPTER_3, new Dictionary<float, int>(){
                {FEVER_SPEED_LOW, 60},
                {FEVER_SPEED_MIDDLE, 40},
            }
        },
        {
            (int)Chapter.CHAPTER_4, new Dictionary<float, int>(){
                {FEVER_SPEED_LOW, 40},
                {FEVER_SPEED_MIDDLE, 50},
                {FEVER_SPEED_HIGH, 10},
            }
        },
        {
            (int)Chapter.CHAPTER_5, new Dictionary<float, int>(){
                {FEVER_SPEED_LOW, 10},
                {FEVER_SPEED_MIDDLE, 60},
                {FEVER_SPEED_HIGH, 30},
            }
        },
    };


    /// <summary>
    /// Per chapter, maps an id to an amount. Ids 0–16 match the keys of collectionMonsterList and
    /// 17–21 match collectionMonsterBossList. Each chapter holds exactly one of 17–21, in chapter
    /// order, the same order as storyTitle. Id 30 appears in every chapter but in neither list, and
    /// its amount is always half of id 8's: 1000 against 2000 in chapter 1, 5000 against 10000 in
    /// chapter 5. The boss id always carries the largest amount, from 10000 up to 50000.
    /// </summary>
    public static Dictionary<int, Dictionary<int, int>> chapterBaggageIdList = new Dictionary<int, Dictionary<int, int>>() {
        {
            (int)Chapter.CHAPTER_1, new Dictionary<int, int>(){
                {0, 200},
                {1, 250},
                {2, 300},
                {3, 350},
                {8, 2000},
                {17, 10000},
                {30, 1000},
            }
        },
        {
            (int)Chapter.CHAPTER_2, new Dictionary<int, int>(){
                {0, 300},
                {1, 350},
                {2, 400},
                {4, 500},

                {5, 600},
                {6, 700},

                {8, 4000},
                {14, 1400},
                {18, 20000},
                {30, 2000},
            }
        },
        {
            (int)Chapter.CHAPTER_3, new Dictionary<int, int>(){
                {1, 450},
                {3, 550},
                {4, 600},
                {5, 700},
                {7, 900},
                {8, 6000},
                {9, 1000},
                {15, 1600},
                {19, 30000},
                {30, 3000},
            }
        },
        {
            (int)Chapter.CHAPTER_4, new Dictionary<int, int>(){
                {0, 500},
                {2, 600},
                {4, 700},
                {5, 800},
                {6, 900},
                {8, 8000},
                {10, 1100},
                {12, 1400},
                {16, 1800},
                {20, 40000},
                {30, 4000},
            }
        },
        {
            (int)Chapter.CHAPTER_5, new Dictionary<int, int>(){
                {0, 600},
                {1, 650},
                {2, 700},
                {3, 750},
                {4, 800},
                {5, 900},
                {6, 1000},
                {7, 1100},
                {8, 10000},
                {9, 1200},
                {10, 1300},
                {11, 1400},
                {12, 1500},
                {13, 1600},
                {14, 1700},
                {15, 1800},
                {16, 1900},
                {21, 50000},
                {30, 5000},
            }
        }
    };



    /// <summary>
    /// Ids available per chapter. Each list is the previous one with ids appended, so a later
    /// chapter always includes every earlier id. The order is the order of addition, not sorted:
    /// chapter 2 adds 0, chapter 3 adds 4 and 6, chapter 4 adds 3 and 5, and chapter 5 adds 7,
    /// which covers 0–7.
    /// </summary>
    public static Dictionary<int, List<int>> heroIdList = new Dictionary<int, List<int>>() {
        {
            (int)Chapter.CHAPTER_1, new List<int>(){1,2}
        },
        {
            (int)Chapter.CHAPTER_2, new List<int>(){1,2,0}
        },
        {
            (int)Chapter.CHAPTER_3, new List<int>(){1,2,0,4,6}
        },
        {
            (int)Chapter.CHAPTER_4, new List<int>(){1,2,0,4,6,3,5}
        },
        {
            (int)Chapter.CHAPTER_5, new List<int>(){1,2,0,4,6,3,5,7}
        },
    };

    /// <summary>
    /// Built the same way as heroIdList and equal to it through position 3 (1, 2, 0, 4). From
    /// position 4 the two differ: chapter 3 adds 5, chapter 4 adds 6 and 7, and chapter 5 adds 3.
    /// Both reach 0–7 in chapter 5 but in different orders, so a position in one list does not name
    /// the same id in the other.
    /// </summary>
    public static Dictionary<int, List<int>> heroineIdList = new Dictionary<int, List<int>>() {
        {
            (int)Chapter.CHAPTER_1, new List<int>(){1,2}
        },
        {
            (int)Chapter.CHAPTER_2, new List<int>(){1,2,0}
        },
        {
            (int)Chapter.CHAPTER_3, new List<int>(){1,2,0,4,5}
        },
        {
            (int)Chapter.CHAPTER_4, new List<int>(){1,2,0,4,5,6,7}
        },
        {
            (int)Chapter.CHAPTER_5, new List<int>(){1,2,0,4,5,6,7,3}
        },
    };

    /// <summary>
    /// Threshold for each level from 1 to 99, strictly increasing. Level 1 needs 0, so any
    /// non-negative amount reaches at least level 1. The gaps widen from 2 up to 248 at the top,
    /// where level 99 needs 11291. For example, an amount of 50 meets level 8's threshold of 49 but
    /// not level 9's 63, so the highest level it reaches is 8. There is no key 0 or 100, and
    /// looking those up throws KeyNotFoundException.
    /// </summary>
    public static Dictionary<int, int> braveLevelList = new Dictionary<int, int>() {
        {1,0},
        {2,2},
        {3,6},
        {4,11},
        {5,18},
        {6,27},
        {7,37},
        {8,49},
        {9,63},
        {10,79},
        {11,97},
        {12,117},
        {13,138},
        {14,162},
        {15,188},
        {16,216},
        {17,246},
        {18,278},
        {19,312},
        {20,348},
        {21,387},
        {22,428},
        {23,471},
        {24,516},
        {25,564},
        {26,614},
        {27,666},
        {28,720},
        {29,777},
        {30,836},
        {31,898},
        {32,962},
        {33,1028},
        {34,1097},
        {35,1169},
        {36,1242},
        {37,1318},
        {38,1397},
        {39,1478},
        {40,1562},
        {41,1648},
        {42,1737},
        {43,1828},
        {44,1922},
        {45,2018},
        {46,2117},
        {47,2219},
        {48,2323},
        {49,2429},
        {50,2539},
        {51,2651},
        {52,2765},
        {53,2883},
        {54,3002},
        {55,3125},
        {56,3250},
        {57,3378},
        {58,3509},
        {59,3642},
        {60,3778},
        {61,3917},
        {62,4059},
        {63,4203},
        {64,4350},
        {65,4500},
        {66,4652},
        {67,4808},
        {68,4966},
        {69,5127},
        {70,5291},
        {71,5457},
        {72,5626},
        {73,5799},
        {74,5974},
        {75,6151},
        {76,6332},
        {77,6516},
        {78,6702},
        {79,6891},
        {80,7084},
        {81,7279},
        {82,7477},
        {83,7678},
        {84,7881},
        {85,8088},
        {86,8298},
        {87,8510},
        {88,8726},
        {89,8944},
        {90,9165},
        {91,9390},
        {92,9617},
        {93,9847},
        {94,10080},
        {95,10317},
        {96,10556},
        {97,10798},
        {98,11043},
        {99,11291}
    };

    /// <summary>
    /// Token written literally into the item share texts below. Each of those texts holds it once,
    /// so one string replace swaps it for the item's name.
    /// </summary>
    public const string socialItemName = "ITEM_NAME";
    /// <summary>
    /// Same token role for the two monster share texts.
    /// </summary>
    public const string socialMonsterName = "MONSTER_NAME";
    /// <summary>
    /// Token for the two story share texts, where it sits between the 『 and 』 brackets.
    /// </summary>
    public const string socialStoryTitle = "TITLE_NAME";
    /// <summary>
    /// Title shared by every local notification; only the message body varies.
    /// </summary>
    public static string localNotificationTitle = "魔王倒しに行くのダルい";
    /// <summary>
    /// Four bodies with no key, addressed by position 0 to 3, so reordering them changes which
    /// message each index shows.
    /// </summary>
    public static string[] localNotificationMessageList = {
		"ダルいけどザコモンスターを倒しに行くとしますか？",
		"ザコモンスターが溜まったので仕分けて倒そう！",
		"マジカルロードが非常停止中！急いで戻らないとっ！",
		"ザコモンスターが溜まったけど、宝箱があるといいな♪"
    };

    /// <summary>
    /// Share texts come in pairs per event, one named Twitter and one named Line. The Twitter texts
    /// end with a hashtag line and a trailing \n\n, while the Line texts carry a longer tagline and
    /// no hashtag. The token constants are const, so every text is built once at class
    /// initialization and holds the literal token.
    /// </summary>
    public static string socialItemTwitterText =  "【"+ socialItemName + "】をゲット！\nhttp://goo.gl/J6i94F\n #魔王ダルい " +"\n\n";
    /// <summary>
    /// Line version of the item text: the same first line as the Twitter version, followed by the
    /// tagline.
    /// </summary>
    public static string socialItemLineText = "【"+ socialItemName + "】をゲット！\n魔王倒しに行くのダルいから連れてきてよ王様。ついでにザコモンスターも。\nhttp://goo.gl/J6i94F\n";
    /// <summary>
    /// Monster pair, with the same layout as the item pair but different first-line wording around
    /// the token.
    /// </summary>
    public static string socialMonsterTwitterText = "【"+ socialMonsterName + "】を図鑑に登録\nhttp://goo.gl/J6i94F\n #魔王ダルい " +"\n\n";
    public static string socialMonsterLineText = "【"+ socialMonsterName + "】を図鑑に登録\n魔王倒しに行くのダルいから連れてきてよ王様。ついでにザコモンスターも。\nhttp://goo.gl/J6i94F\n";
    /// <summary>
    /// Story pair: the Twitter version adds a second quoted line and ends with the hashtag and no
    /// line break. The Line version ends directly after the link with no trailing newline.
    /// </summary>
    public static string socialStoryTwitterText = "王様が連れてきたボスを倒して『"+ socialStoryTitle + "』をクリア！\n「世界の危機なのに勇者（兄と妹）がゆとりでした」（王様談）\nhttp://goo.gl/J6i94F\n #魔王ダルい ";
    public static string socialStoryLineText = "ボスを倒して『"+ socialStoryTitle + "』をクリア！\n魔王倒しに行くのダルいから連れてきてよ王様。ついでにザコモンスターも。\nhttp://goo.gl/J6i94F";
    /// <summary>
    /// Five chapter titles, index 0 for chapter 1. Each equals storyTitle at the same index with a
    /// chapter prefix and a full-width space in front, so the two arrays must keep the same length
    /// and order.
    /// </summary>
    public static string[] socialStoryTitleList = {
		"第１章　四天王ブリフォーン",
		"第２章　四天王イモタルデーモン",
		"第３章　四天王ウォルドラゴン",
		"第４章　四天王ニャルベロス",
		"第５章　魔王ルシフェル"
    };

    /// <summary>
    /// Titles without the chapter prefix. Index i names the boss stored under key 17 + i in
    /// collectionMonsterBossList; index 4 matches key 21's name exactly, and the others add a rank
    /// prefix to the boss name.
    /// </summary>
    public static string[] storyTitle = {
		"四天王ブリフォーン",
		"四天王イモタルデーモン",
		"四天王ウォルドラゴン",
		"四天王ニャルベロス",
		"魔王ルシフェル"
    };
    /// <summary>
    /// Item entries whose "id" equals their array index, so they must stay in id order. The
    /// declared size 26 must match the initializer count or compilation fails. "price" is a string
    /// that must be parsed before arithmetic, while "score" and "probability" are ints. Only ids
    /// 0–15 have "probability", and higher scores pair with lower values: score 1 with 100, 2 with
    /// 90, 3 with 70, 4 with 40, and 5 with 15, 10 or 5. Ids 16–25 have no "probability", so an
    /// (int) cast of that key throws NullReferenceException; their "hint" states a condition
    /// instead.
    /// </summary>
    public static Hashtable[] collectionGoodsList = new Hashtable[26]
    {
        new Hashtable(){
            {"id", 0},
            {"name", "やくそう"},
            {"description", "すりつぶして傷口に塗るとケガを治すことができる。\n東の大国の商人が大量に買い占めて売り切れることが続発したせいなのか、１パーティー99個までしか売ってくれないので注意。\nまた、天ぷらにして食べても大人の味で実に美味しい。"},
            {"hint", "確率で出現"},
            {"price" , "10"},
            {"score", 1},
            {"limit", "none"},
            {"probability", 100},
        },
        new Hashtable(){
            {"id", 1},
            {"name", "どくけしそう"},
            {"description", "市場に流通しているのは全てドラグ産で、ドラグ国の産業は毒消し草だけに依存している。そういえば、数年前の学会で解毒作用のある成分は含まれていないことを暴露した学者が行方不明になったはずだが、あれはどうなったのだろうか？\nおや、誰か来たようだ。"},
            {"hint", "確率で出現"},
            {"price" , "50"},
            {"score", 1},
            {"limit", "none"},
            {"probability", 100},
        },
        new Hashtable(){
            {"id", 2},
            {"name", "ひのきのぼう"},
            {"description", "お風呂を沸かす際にいれると、ヒノキ風呂と同じいい香りがすると評判になり、販売数では売上ナンバーワンの隠れたヒット商品。\nちなみに、武器屋で買うよりも郊外にあるホームセンターで木材を買ってＤＩＹすれば半分の値段なので節約上手になれるぞ。"},
            {"hint", "確率で出現"},
            {"price" , "100"},
            {"score", 1},
            {"limit", "none"},
            {"probability", 100},
        },
        new Hashtable(){
            {"id", 3},
            {"name", "こんぼう"},
            {"description", "こんぼうあるある。\n・原始人ファッションで「ウホウホッ」と叫んで戦闘すると超楽しい。\n・「でかいフライドチキンうめー」というボケをするが、ほぼスベる。\n・ゴムボールで遊んでいるヤンキーに見つかると、バット代わりに貸せと言われて奪われる。"},
            {"hint", "確率で出現"},
            {"price" , "250"},
            {"score", 2},
            {"limit", "none"},
            {"probability", 90},
        },
        new Hashtable(){
            {"id", 4},
            {"name", "きのたて"},
            {"description", "依頼人が両親の住む実家をリフォームした際に、匠が廃材（お父さんお気に入りのトイレの床材）を利用して作って一家を感激させた木製の盾。しかし、完成した家はリビングの中央にトイレがある斬新すぎるデザインだったので話題になったが、今はもう誰も住んでいない・・・。"},
            {"hint", "確率で出現"},
            {"price" , "300"},
            {"score", 2},
            {"limit", "none"},
            {"probability", 90},
        },
        new Hashtable(){
            {"id", 5},
            {"name", "かわのよろい"},
            {"description", "革職人によるレザーアイテムとして、都会に住むオシャレリーダーに大人気で、現在はプレミア価格がついている。そのため、ひっかきキズや雨の日はシミにならないように、鎧を脱いで戦う戦士が多い。保管時は直射日光を避けたり、クリームを塗るなど、手入れも結構大変。"},
            {"hint", "確率で出現"},
            {"price" , "30000"},
            {"score", 4},
            {"limit", "none"},
            {"probability", 40},
        },
        new Hashtable(){
            {"id", 6},
            {"name", "おおかなづち"},
            {"description", "破壊力は大きいが重いので持ち歩くだけで体力を消耗する。そのため、冒険の帰りにポイ捨てする人が多く、環境破壊として社会問題になっている。…と「噂のアンダルブルクマガジン」で放送していた。ちなみに『やってＴＲＹ』はおっさんと呼ばれる年になると面白さがわかるぞ。"},
            {"hint", "確率で出現"},
            {"price" , "650"},
            {"score", 2},
            {"limit", "none"},
            {"probability", 90},
        },
        new Hashtable(){
            {"id", 7},
            {"name", "てつのオノ"},
            {"description", "両刃の片手斧で、投げて攻撃することができる。巷では目隠しで斧を投げて、助手に持たせた風船を割るパフォーマンスが人気だったので、ワシも嫌がる世話係を無理やり助手にしてマネしたら頭をかち割って大惨事だった。どうやら仕掛けがあるようなのでマネしない方がいいぞ。"},
            {"hint", "確率で出現"},
            {"price" , "800"},
            {"score", 3},
            {"limit", "none"},
            {"probability", 70},
        },
        new Hashtable(){
            {"id", 8},
            {"name", "てつのたて"},
            {"description", "盾としてだけでなく、焼き肉の鉄板にもなり、「油が下に流れ落ちてヘルシーだよね♪」とか言う肉食女子に特に人気なんだとか。\n焼き肉をする際には、半生派とよく焼く派で「俺の育てた肉を食うな」と争いが絶えず、これをきっかけに解散するパーティーが多いので注意。"},
            {"hint", "確率で出現"},
            {"price" , "1000"},
            {"score", 3},
            {"limit", "none"},
            {"probability", 70},
        },
        new Hashtable(){
            {"id", 9},
            {"name", "かりうどのナイフ"},
            {"description", "切れ味が鋭く、扱いやすいので、ひのきのぼうからオリジナル木刀を作るのがブームになっている。人気観光地の村では、内職して作った木刀を修学旅行の男子学生に売って大儲けしているが、変なハイテンションになる魔法をかけているというウワサがある。おや、誰か来たようだ。"},
            {"hint", "確率で出現"},
            {"price" , "1200"},
            {"score", 4},
            {"limit", "none"},
            {"probability", 40},
        },
        new Hashtable(){
            {"id", 10},
            {"name", "あまさんのつるぎ"},
            {"description", "ポムポムスタジオ第１弾として配信中のゆるい絵とギャグが特長の「あまさん(Amasan)」とコラボした剣で、キャラの口元のデザインをイメージしている。…という設定だが、ぶっちゃけステマの宣伝だ。\nボリュームたっぷりなので、暇なときに遊んでやってほしい。"},
            {"hint", "確率で出現"},
            {"price" , "29900"},
            {"score", 3},
            {"limit", "none"},
            {"probability", 70},
        },
        new Hashtable(){
            {"id", 11},
            {"name", "くさりかたびら"},
            {"description", "東の島国のペンと紙で死神を召喚できる黒眼鏡絵師が地肌に直接装備するという着こなしで世間に衝撃を与えたスケスケ防具である。…と書いた後にググってみたら、あの写真は先生本人ではなく、別人の悪質なコラだと判明。ウソはウソであると見抜ける人でないと難しいようだ。"},
            {"hint", "確率で出現"},
            {"price" , "2500"},
            {"score", 3},
            {"limit", "none"},
            {"probability", 70},
        },
        new Hashtable(){
            {"id", 12},
            {"name", "はがねのよろい"},
            {"description", "シンプルでフラットな形状の鎧のため、萌絵の美少女キャラをペイントした「痛鎧」にするのが兵士の間で流行っている。中には、子供に見せられないエッチな絵をペイントした不届き者がいて、全身黒色に塗りつぶさせたが、「黒騎士って感じでかっこいい！」と逆に喜ばれている。"},
            {"hint", "確率で出現"},
            {"price" , "10000"},
            {"score", 4},
            {"limit", "none"},
            {"probability", 40},
        },
        new Hashtable(){
            {"id", 13},
            {"name", "けんじゃのつえ"},
            {"description", "「この杖を持つだけで頭の良さと威厳が200%アップ！」と通販で言ってたので早速注文。ある日、ふと鏡を見ると杖を持った賢く威厳のある王様が立っていて「えっ、うそ？これがワシ？」とビックリしました。※個人の感想であり効果・効能を示すものではありません。"},
            {"hint", "確率で出現"},
            {"price" , "298000"},
            {"score", 5},
            {"limit", "none"},
            {"probability", 15},
        },
        new Hashtable(){
            {"id", 14},
            {"name", "ほのおのつるぎ"},
            {"description", "世界武器屋協会主催の「ぼくの考えた最強武器コンテスト」で銀賞に選ばれて製品化された剣。\n５分以上燃やすと持ち手が熱くなるので、小手の装備は「ミトンの鍋つかみ」が推奨されている。\nこの武器専用の必殺技名は『邪王炎殺黒龍バーストストーム！』"},
            {"hint", "確率で出現"},
            {"price" , "400000"},
            {"score", 5},
            {"limit", "none"},
            {"probability", 10},
        },
        new Hashtable(){
            {"id", 15},
            {"name", "いかづちのつるぎ"},
            {"description", "世界武器屋協会主催の「ぼくの考えた最強武器コンテスト」で金賞に選ばれて製品化された剣。バッテリー内蔵で、斬るのではなく、相手に押し当て電撃で気絶させる。この武器専用の必殺技名は『雷・斬（読み：サンダースラッシュ）』だが、製品版は斬ると割れて壊れるので注意。"},
            {"hint", "確率で出現"},
            {"price" , "450000"},
            {"score", 5},
            {"limit", "none"},
            {"probability", 5},
        },
        new Hashtable(){
            {"id", 16},
            {"name", "まどうしのつえ"},
            {"description", "物理攻撃には不向きだが、東の島国には多数の剣士相手に無傷で勝利する「コーモン・ミト」という屈強な杖使いがいるらしい。\nその男、敵を行動不能にする魔法「コノモンドコロ」を使えると聞くが、その魔法で魔王を倒してくれんものか・・・。"},
            {"hint", "パワーのレベルを6にする"},
            {"price" , "200"},
            {"score", 3},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 17},
            {"name", "まほうのせいすい"},
            {"description", "今日、看板娘のいる道具屋で買い物していると、「聖水だっていうから買ったのに普通の水じゃないか！」「お前の聖水じゃないのか！」「なんなら、今ここで瓶詰めしろ！」とすごい剣幕で怒鳴っている男がいました。世の中には変な人がいるんだなーって思いました。"},
            {"hint", "スタミナのレベルを6にする"},
            {"price" , "150"},
            {"score", 3},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 18},
            {"name", "まほうつかいのぼうし"},
            {"description", "かぶると「大女優」か「ホテルの女社長」というあだ名になる不思議な帽子。個性的な顔というか、美人じゃない顔というか、ぶっちゃけおブスさんがかぶると必ず「ホテルの女社長」と呼ばれるのは気のせいでしょうか？\nおや、誰か来たようだ。"},
            {"hint", "檻のレベルを6にする"},
            {"price" , "900"},
            {"score", 3},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 19},
            {"name", "はやぶさのけん"},
            {"description", "ＢＢＱのときに大きい肉をたくさん刺せて、熱伝導率の高い素材のおかげで火が通るのも早く、ワイルド系リヤ充男子の定番アイテムになっている。「うぇーい、さすが『はやぶさのけんー』ｗｗｗ」って言ってるドヤ顔を見たときは、殴りに行きたかったがなんとか我慢した。"},
            {"hint", "200コンボを達成する"},
            {"price" , "350000"},
            {"score", 5},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 20},
            {"name", "はがねのかぶと"},
            {"description", "マスクをすると美人に見える理論と同じで、甲冑を着て目だけ見せているときはどんな戦士も女性にモテるので、キモオタの戦士はチャンスとばかりに勢いで結婚するものの、お風呂や寝るときも兜を脱げずに生活をしているという。"},
            {"hint", "twitter、facebook、LINEに\n5回シェアする"},
            {"price" , "8000"},
            {"score", 4},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 21},
            {"name", "どうのつるぎ"},
            {"description", "鋳造で量産された切れ味が鈍い剣なので、打撃系武器のようにぶっ叩いて攻撃する。\n東の島国の頬に十字傷のある「サカバトウ」で戦う剣士は『不殺でござる』と言っているらしいが、頭を思いっきりぶっ叩けば常識的に考えて普通に死ぬので武器としてはちゃんと使える。"},
            {"hint", "アプリのレビュー評価をする\n（設定画面の「アプリを評価」から遷移）"},
            {"price" , "400"},
            {"score", 2},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 22},
            {"name", "せかいじゅのは"},
            {"description", "すりつぶした葉を死んだ人間に食べさせると生き返らせることができる。すりつぶす道具がない場合、口で噛み潰して口移しすることになるのでジャンケンで負けた人が行うのだが、死んだのが美女だとジャンケンで勝った人が行うしきたりになっている。"},
            {"hint", "[12:00-13:00]の時間帯に\nプレイする"},
            {"price" , "1500"},
            {"score", 4},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 23},
            {"name", "じょおうのつえ"},
            {"description", "別名「貧乏神の杖」と呼ばれている。名前の由来は、売ると大金を手にできるが、所持していると強盗に襲われる危険性が高くなるため、盗難保険に加入したり、警備員を雇ったり、手錠付きのカバンを購入したりと出費がかさみ、売る前に破産する人が続出したことによる。"},
            {"hint", "勇者(兄)と勇者(妹)のLvを\n40以上にする"},
            {"price" , "1000000"},
            {"score", 5},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 24},
            {"name", "ビキニのみずぎ"},
            {"description", "別名「呪われた水着」と呼ばれている。女１人男多数のパーティーが入手すると、強引に装備させるセクハラで裁判沙汰になったり、男だらけのパーティーでも、男子校の文化祭の女装のように盛り上がるが、周囲のあわれみる視線に耐えられずに自ら命を絶つ者が多いようだ。"},
            {"hint", "マジカルロードの速度を\n200km/h以上で200秒間継続する"},
            {"price" , "300000"},
            {"score", 5},
            {"limit", "none"},
        },
        new Hashtable(){
            {"id", 25},
            {"name", "ゆうしゃのつるぎ"},
            {"description", "勇者が魔王と戦ったときに使ったとされる伝説の剣。岩に突き刺さったまま、誰一人抜くことができずに数百年経過していたが、ジャージを着た男女が「岩を削っていけば剣を取り出せるんじゃね？」と話していたので、試しにやってみたらあっけなく取り出せたらしい。"},
            {"hint", "？？？"},
            {"price" , "2990000"},
            {"score", 5},
            {"limit", "none"},
        },
    };
    /// <summary>
    /// Regular monsters keyed 0–16, each a Hashtable holding name, description, hint and six int
    /// stats. Hashtable's default comparer is case-sensitive, so "HP" and "MP" must be requested in
    /// upper case and the other stats in lower case; asking for "hp" returns null. Every hint is
    /// the same ??? text. Key 8 stands out with speed 750, against 300 for every other regular
    /// monster at most.
    /// </summary>
    public static Dictionary<int, Hashtable> collectionMonsterList = new Dictionary<int, Hashtable>()
    {
        {
            0,
            new Hashtable(){
                {"name", "スライム"},
                {"description", "全身がぷるぷるで、ベッドの下にしきつめると、体がほどよく沈み込んでぐっすり眠れると評判。鍋具材としても、コラーゲン好きの女子に人気。\n\n【王様メモ】日記帳を忘れたので、図鑑の余白にメモすることにしよう。"},
                {"hint", "？？？"},
                {"HP", 80},
                {"MP", 0},
                {"clever", 20},
                {"attack", 25},
                {"defense", 25},
                {"speed", 30}
            }
        },
        {
            1,
            new Hashtable(){
                {"name", "ゴブリン"},
                {"description", "森に住むイタズラ好きな妖精。\n動物の骨から削りだしたナイフでおどされて身ぐるみはがされたのは、今ではいい思い出。\n【王様メモ】勇者兄妹が着ていた装備は、自分の好みや意思に関係なく運命に色を決められてしまうという「ガッコウジャージ」！？"},
                {"hint", "？？？"},
                {"HP", 100},
                {"MP", 0},
                {"clever", 50},
                {"attack", 35},
                {"defense", 20},
                {"speed", 35}
            }
        },
        {
            2,
            new Hashtable(){
                {"name", "ドクトカゲ"},
                {"description", "「見た目地味だから、逆に毒を持ってるんじゃね？」という理由で命名されたが、見た目通りに毒は持っていないトカゲ。\n\n【王様メモ】久しぶりに運動したから、これは筋肉痛になるなー。しかも翌々日にくるやつ。"},
                {"hint", "？？？"},
                {"HP", 120},
                {"MP", 50},
                {"clever", 30},
                {"attack", 50},
                {"defense", 30},
                {"speed", 40}
            }
        },
        {
            3,
            new Hashtable(){
                {"name", "オオワラジムシ"},
                {"description", "カサカサと動く多足が気持ち悪いので苦手な女子が多いモンスター。ワシはすごく苦手。\n\n【王様メモ】「マジカルロードを休憩なしで動かすと疲れるなー」と聞こえるように独り言を言ったら、勇者たちが何かしてくれそうなので楽しみ♪（ダルそうだったけど…）"},
                {"hint", "？？？"},
                {"HP", 150},
                {"MP", 50},
                {"clever", 15},
                {"attack", 45},
                {"defense", 50},
                {"speed", 30}
            }
        },
        {
            4,
            new Hashtable(){
                {"name", "オンナザサソリ"},
                {"description", "尻尾の毒針に刺されると冬場の静電気と同程度の衝撃があり、地味に痛い。\n\n【王様メモ】疲れているワシを見て、勇者(兄)がエネルギー補給にと差し入れをくれた。しかし、よりによってなぜ「きな粉」オンリーなのか？喉が渇いて地獄を味わった。"},
                {"hint", "？？？"},
                {"HP", 250},
                {"MP", 80},
                {"clever", 20},
                {"attack", 80},
                {"defense", 75},
                {"speed", 60}
            }
        },
        {
            5,
            new Hashtable(){
                {"name", "チョイワライダケ"},
                {"description", "毒胞子が体内に入り込むと、初対面の人の笑い話に愛想笑いしたときのような笑い声が止まらなくなる。症状が悪化すると、さらに手を大きく叩いて「私のリアクションいいでしょ？」アピールをしてしまう。\n【王様メモ】ワシがすべらない話をしたときの大臣の反応とそっくり…"},
                {"hint", "？？？"},
                {"HP", 150},
                {"MP", 150},
                {"clever", 60},
                {"attack", 70},
                {"defense", 45},
                {"speed", 35}
            }
        },
        {
            6,
            new Hashtable(){
                {"name", "ゾンビ"},
                {"description", "魔王に殺された兵士が魔力によって生きる死体として操られ、まれに「コ・ロ・シ・テ・ク・レ」とつぶやきながらおそってくる。\n\n【王様メモ】と、いうウソ設定を作ってみたんだが、みんなにウケるだろうか？"},
                {"hint", "？？？"},
                {"HP", 300},
                {"MP", 50},
                {"clever", 30},
                {"attack", 80},
                {"defense", 90},
                {"speed", 20}
            }
        },
        {
            7,
            new Hashtable(){
                {"name", "プレートアーマー"},
                {"description", "中身が空っぽの鎧と斧だが、魔王の魔力によって操られているため、人間が近づくと攻撃してくる。\n【王様メモ】鎧を再利用して兵士に支給したいから、「たおすときに鎧を破壊すると呪われて死ぬらしいよ。」とウソを言って、勇者たちには傷をつけずにたおさせることにしよう。"},
                {"hint", "？？？"},
                {"HP", 250},
                {"MP", 100},
                {"clever", 50},
                {"attack", 100},
                {"defense", 150},
                {"speed", 40}
            }
        },
        {
            8,
            new Hashtable(){
                {"name", "ジュエルスライム"},
                {"description", "普通のスライムと同じだが、鉱石のかけらが体内に偶然入り込むと宝石を生成する。希少なため、金持ちのマットレスとして闇マーケットで高値で取引されている。\n\n【王様メモ】シーツを敷くと宝石が隠れてしまうので、そのまま直に寝ると女子ウケがいいらしいぞ。"},
                {"hint", "？？？"},
                {"HP", 80},
                {"MP", 200},
                {"clever", 30},
                {"attack", 100},
                {"defense", 50},
                {"speed", 750}
            }
        },
        {
            9,
            new Hashtable(){
                {"name", "デッドベア"},
                {"description", "魔王の魔力によってモンスターになったが、もともとは工場で廃棄処分されたクマのぬいぐるみ。\n\n【王様メモ】疲れているワシを見て、勇者(妹)がエネルギー補給にと差し入れをくれた。しかし、なぜ「黒蜜」なのか？もしかして「きな粉」と合わせて食べると美味しいから？"},
                {"hint", "？？？"},
                {"HP", 350},
                {"MP", 250},
                {"clever", 90},
                {"attack", 120},
                {"defense", 150},
                {"speed", 150}
            }
        },
        {
            10,
            new Hashtable(){
                {"name", "ゴースト"},
                {"description", "シーツをまとった幽霊。実体がないので素顔は不明だが、1000年に1人の美少女だというウワサがあり、世界中の学者が素顔を見るための研究に没頭している。\n【王様メモ】勇者(兄)のやる気を出させるためにワシが考えたデマなんだけど、今さら本当のことは言えない…"},
                {"hint", "？？？"},
                {"HP", 400},
                {"MP", 300},
                {"clever", 110},
                {"attack", 150},
                {"defense", 100},
                {"speed", 150}
            }
        },
        {
            11,
            new Hashtable(){
                {"name", "ドクロナイト"},
                {"description", "魔王に殺された戦士が魔力によって生きる死体として操られ、まれに「コ・ロ・シ・テ・ク・レ」とつぶやきながらおそってくる。\n\n【王様メモ】この展開ちょっと飽きた？それより、勇者たちは合コンに行くと言ってたけど、会費を倍払うからワシも誘ってくれないかなー"},
                {"hint", "？？？"},
                {"HP", 600},
                {"MP", 150},
                {"clever", 100},
                {"attack", 300},
                {"defense", 250},
                {"speed", 200}
            }
        },
        {
            12,
            new Hashtable(){
                {"name", "マッドメイジ"},
                {"description", "かつては人間と共存していた亜人族の魔道士だったが、カジノで魔法を使ったイカサマをしたため追放された。\n\n【王様メモ】ワシも若い頃は魔法使いに教わった「ホレさせる魔法」でイカサマしてたのはナイショ♪"},
                {"hint", "？？？"},
                {"HP", 300},
                {"MP", 550},
                {"clever", 200},
                {"attack", 350},
                {"defense", 100},
                {"speed", 200}
            }
        },
        {
            13,
            new Hashtable(){
                {"name", "キュービフォックス"},
                {"description", "９本の尻尾を持つキツネで絶滅危惧種に指定されている。\n\n【王様メモ】勇者のお母さんにしぼり立てリンゴジュースを差し入れてもらったが、まさかリンゴを素手で握りつぶしてダイレクトでのまされるとは！"},
                {"hint", "？？？"},
                {"HP", 800},
                {"MP", 450},
                {"clever", 350},
                {"attack", 200},
                {"defense", 200},
                {"speed", 300}
            }
        },
        {
            14,
            new Hashtable(){
                {"name", "ゴッドイーグル"},
                {"description", "標高の高い地域に生息する大型の鳥で、大人の男を爪でつかんで飛び去ることができる。\n\n【王様メモ】ドッキリで殺されかけたけど、勇者たちなりにワシとの距離をちぢめたいのかもしれないな。"},
                {"hint", "？？？"},
                {"HP", 1300},
                {"MP", 200},
                {"clever", 150},
                {"attack", 250},
                {"defense", 150},
                {"speed", 300}
            }
        },
        {
            15,
            new Hashtable(){
                {"name", "ウィッチウッド"},
                {"description", "森に棲む木の精霊で冷酷さと苛烈さの二面性がある。\n\n【王様メモ】ワシの血液型予想だとたぶんＡＢ型。勇者(兄)は絶対Ｂ型。勇者(妹)はＢ型っぽいけど、少し０型が入ってそう。"},
                {"hint", "？？？"},
                {"HP", 1800},
                {"MP", 250},
                {"clever", 250},
                {"attack", 250},
                {"defense", 300},
                {"speed", 100}
            }
        },
        {
            16,
            new Hashtable(){
                {"name", "ロックゴーレム"},
                {"description", "魔王の禁呪法によって、氷河と溶岩の岩から生み出されたモンスター。\n\n【王様メモ】勇者たちはただのゆとりだとうたがっていたが、魔王をたおした伝説の魔法「メテオのようなもの」があるし、世界はもう大丈夫そう。よかった、よかった♪"},
                {"hint", "？？？"},
                {"HP", 2500},
                {"MP", 100},
                {"clever", 100},
                {"attack", 200},
                {"defense", 450},
                {"speed", 200}
            }
        }
    };
    /// <summary>
    /// Boss entries keyed 17–21, continuing after the last regular key 16. One id therefore never
    /// collides between this dictionary and collectionMonsterList. The constructor's 5 is only an
    /// initial capacity, equal to the five entries, and adding more still works. Stats use the same
    /// keys and int types as the regular list, with HP from 15000 to 80000 following the chapter
    /// order of storyTitle.
    /// </summary>
    public static Dictionary<int, Hashtable> collectionMonsterBossList = new Dictionary<int, Hashtable>(5)
    {
        {
            17,
            new Hashtable(){
                {"name", "ブリフォーン"},
                {"description", "四天王の一人で、アンダルブルク城の侵攻軍の司令官。上半身がイーグル、下半身がライオンのモンスターで、本来は飛ぶことはできるが、落とし穴が不意打ちだったため串刺しで死亡。ワシの命の恩人。\n\n【王様メモ】あれ以来、落とし穴ドッキリを見ても笑えなくなった。"},
                {"hint", "？？？"},
                {"HP", 15000},
                {"MP", 350},
                {"clever", 250},
                {"attack", 400},
                {"defense", 300},
                {"speed", 500}
            }
        },
        {
            18,
            new Hashtable(){
                {"name", "イモタルデーモン"},
                {"description", "四天王の一人で、ガイエリッシュ要塞司令。核を破壊されない限り、何度でも再生できる不死身能力を持つデーモン。最期は核を自分で踏んづけて爆死した。\n\n【王様メモ】マヌケで助かった。"},
                {"hint", "？？？"},
                {"HP", 18000},
                {"MP", 400},
                {"clever", 110},
                {"attack", 350},
                {"defense", 400},
                {"speed", 450}
            }
        },
        {
            19,
            new Hashtable(){
                {"name", "ウォルドラゴン"},
                {"description", "四天王の一人で、魔王城の防衛司令。魔王の攻撃をも防ぐことのできる「ウォルバリア」で鉄壁の防御を誇る。伝説の魔法「メテオのようなもの」に直撃されて消滅した。\n\n【王様メモ】勇者(兄)は隕石の落下後に『メテオのようなもの』の魔法を唱えていたのは気のせいか？"},
                {"hint", "？？？"},
                {"HP", 35000},
                {"MP", 700},
                {"clever", 400},
                {"attack", 600},
                {"defense", 850},
                {"speed", 150}
            }
        },
        {
            20,
            new Hashtable(){
                {"name", "ニャルベロス"},
                {"description", "四天王の一人で、魔王の親衛隊。\n３つの頭を持つ猫で、模様はハチワレ、ミケ、茶トラ。他の四天王を圧倒する戦闘力を持ちながらも、勇者の母にワンパンで撃破された。\n\n【王様メモ】１匹分の食費で３匹飼える家計にやさしいニャンコだったから、城で飼いたかったニャー"},
                {"hint", "？？？"},
                {"HP", 50000},
                {"MP", 650},
                {"clever", 650},
                {"attack", 900},
                {"defense", 500},
                {"speed", 350}
            }
        },
        {
            21,
            new Hashtable(){
                {"name", "魔王ルシフェル"},
                {"description", "10万25歳。伝説の勇者に倒されたが復活した。人間の腐女子がファンクラブを作るほどのイケメンで、討伐軍を派遣する際に反対デモが起きた国があったとか。ワシと勇者兄妹が協力してなんとかたおした。\n【王様メモ】魔王に美人の姉か妹がいたらワシなら下僕になったのに…"},
                {"hint", "？？？"},
                {"HP", 80000},
                {"MP", 950},
                {"clever", 600},
                {"attack", 850},
                {"defense", 650},
                {"speed", 400}
            }
        }
    };
}
