using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

public class CollectionTest : GameTest
{
	/// <summary>
	/// Set by Open; null until then.
	/// </summary>
	private MainManager mm;

	/// <summary>Launches with these prefs, picks the collection from the menu and lets the grids build.</summary>
	private Collection Open(params string[] prefs)
	{
		// Launch resets the scene and rewrites the prefs file, so the frames below start from
		// these prefs alone.
		mm = Launch(prefs);
		Frames(1);
		mm.SetMode(MainManager.Mode.collection);
		Frames(15);
		// Get adds a Collection component where the object has none, so this never returns null.
		return Get<Collection>("Collection");
	}

	/// <summary>A finger down on the object at path and up again dy px lower or higher, then a frame.</summary>
	private static void Tap(string path, float dy)
	{
		// Press and release are separate calls at points dy apart; a dy of 0 is a plain tap.
		EventSystem.Press(Find(path), new Vector2(300, 500));
		EventSystem.Release(new Vector2(300, 500 + dy));
		Frames(1);
	}

	private static string Text(string path)
	{
		// The path is relative to Collection/UI; like every Find here, a missing path is made
		// blank rather than failing.
		return Get<Text>("Collection/UI/" + path).text;
	}

	private bool StoryPlays()
	{
		// Only Container's direct children are scanned, and GetComponents adds nothing, so a Story
		// deeper down or none at all gives false.
		for (int i = 0; i < mm.transform.childCount; i++)
		{
			if (mm.transform.GetChild(i).gameObject.GetComponents<Story>().Length > 0)
			{
				return true;
			}
		}
		return false;
	}

	[Fact]
	public void GoodsTabShowsRateAndGridAndATapOpensTheOwnedItem()
	{
		Open("proStory0=1", "item0=2", "item3=1", "item25=5");

		Assert.Equal("11", Text("GoodsComplete/Num(Text)"));
		Assert.Equal(26, Find("Collection/UI/Goods/Content").transform.childCount);
		Assert.Equal("2", Text("Goods/Content/No25/Num0(Text)"));
		Assert.Equal("6", Text("Goods/Content/No25/Num1(Text)"));
		// No3 is owned (item3=1), so its picture shows; No4 has no prefs key and stays hidden.
		Assert.True(Find("Collection/UI/Goods/Content/No3/Item(Image)").activeSelf);
		Assert.False(Find("Collection/UI/Goods/Content/No4/Item(Image)").activeSelf);

		Tap("Collection/UI/Goods/Content/No3/Item(Image)", 0);
		Assert.Equal("こんぼう", Text("DetailGoods/Page0/Name(Text)"));
		Assert.Equal("250", Text("DetailGoods/Page0/Price/Price(Text)"));
		Assert.True(Find("Collection/UI/DetailGoods/Page0/Rare/Score/Score1(Text)").activeSelf);
		Assert.False(Find("Collection/UI/DetailGoods/Page0/Rare/Score/Score2(Text)").activeSelf);
		// The count comes from item3=1 in the prefs.
		Assert.Equal("所持数 : 1", Text("DetailGoods/Page0/Possession(Text)"));

		Get<Collection>("Collection").CloseDetailGoods();
		Frames(1);
		Assert.False(Find("Collection/UI/DetailGoods").activeSelf);
		Assert.True(Find("Collection/UI/Goods").activeSelf);
	}

	[Fact]
	public void MonsterTabOpensADetailWhoseCountFollowsTheAttribute()
	{
		Collection collection = Open("proStory0=1", "monsterFireSubjugation0=4", "monsterWaterSubjugation0=7");
		collection.SetMode(Collection.Mode.monster);
		Frames(1);

		Assert.Equal(22, Find("Collection/UI/Monster/Content").transform.childCount);
		Tap("Collection/UI/Monster/Content/No0", 0);
		Assert.Equal("スライム", Text("DetailMonster/Page0/Name(Text)"));
		Assert.Equal("80", Text("DetailMonster/Page0/Status/HP(Text)"));
		Assert.Equal("討伐数 : 4", Text("DetailMonster/Page0/Possession(Text)"));

		// Switches from the fire count (4) to the water count (7) and swaps the cell's sprite to
		// the water texture.
		collection.ChangeAttribute();
		Assert.Equal("討伐数 : 7", Text("DetailMonster/Page0/Possession(Text)"));
		Assert.Equal("Texture/monsterWater0", Get<Image>("Collection/UI/Monster/Content/No0/Item(Image)").sprite.name);
	}

	[Fact]
	public void StoryTabShowsSavedChaptersAndATapReplaysOneUntilTheMenuReturns()
	{
		Collection collection = Open("chapter=1", "proStory0=1", "epiStory0=1", "proStory1=1");
		collection.SetMode(Collection.Mode.story);
		Frames(1);

		// With chapter=1 and these stories saved, Chapter_0 shows its epilogue, Chapter_1 only its
		// prologue, and Chapter_2 its locked prologue back.
		Assert.True(Find("Collection/UI/Story/Content/Chapter_0/Chapter_epi_story").activeSelf);
		Assert.False(Find("Collection/UI/Story/Content/Chapter_1/Chapter_epi_story").activeSelf);
		Assert.True(Find("Collection/UI/Story/Content/Chapter_1/Chapter_epi_back").activeSelf);
		Assert.True(Find("Collection/UI/Story/Content/Chapter_2/Chapter_pro_back").activeSelf);

		// After 40 frames the replay has hidden the collection and the banner ad and shows chapter
		// 2 in the story title.
		Tap("Collection/UI/Story/Content/Chapter_1/Chapter_pro_story", 0);
		Frames(40);
		Assert.False(Find("Collection").activeSelf);
		Assert.Contains("ad: banner hidden", output.ToString());
		Assert.Equal("2", Get<Text>("Story/UI/Title/Num(Text)").text);

		// Coming back must leave no Story under Container and show the story tab again.
		mm.SetMode(MainManager.Mode.collection);
		Frames(1);
		Assert.False(StoryPlays());
		Assert.True(Find("Collection/UI/Story").activeInHierarchy);
	}

	[Theory]
	[InlineData(Collection.Mode.goods, "Goods/Content/No3")]
	[InlineData(Collection.Mode.monster, "Monster/Content/No3")]
	[InlineData(Collection.Mode.story, "Story/Content/Chapter_0/Chapter_pro_story")]
	public void OnlyAReleaseWithin30PxOfThePressIsATap(Collection.Mode tab, string cell)
	{
		Collection collection = Open("proStory0=1");
		collection.SetMode(tab);
		Frames(1);

		// Both 30 px releases must leave the tab and the screen as they were.
		Tap("Collection/UI/" + cell, 30);
		Tap("Collection/UI/" + cell, -30);
		Assert.Equal(tab, collection.GetMode());
		Assert.True(Find("Collection").activeSelf);

		Tap("Collection/UI/" + cell, -29);
		// A 29 px release is a tap: on the story tab it starts the replay and hides the
		// collection; on the others it opens a detail, so the mode changes.
		Assert.True(tab == Collection.Mode.story ? !Find("Collection").activeSelf : collection.GetMode() != tab);
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void PagesWrapAroundBothWaysAndTheFourthTurnAsksForAnAd(bool monster)
	{
		Collection collection = Open("round=1", "proStory0=1", "item0=1", "item1=1", "item25=1");
		string page = monster ? "DetailMonster" : "DetailGoods";
		string last = monster ? "" + SettingData.collectionMonsterBossList[21]["name"] : "ゆうしゃのつるぎ";
		string first = monster ? "スライム" : "やくそう";
		if (monster)
		{
			collection.SetMode(Collection.Mode.monster);
			Frames(1);
		}
		Tap("Collection/UI/" + (monster ? "Monster" : "Goods") + "/Content/No0", 0);

		// Turn 0 goes back from the first page and wraps to the last; turns 1 and 2 go forward,
		// wrapping to the first and then the second.
		string[] expected = { last, first, monster ? "ゴブリン" : "どくけしそう" };
		for (int turn = 0; turn < 4; turn++)
		{
			if (monster)
			{
				collection.MoveDetailMonster(turn > 0);
			}
			else
			{
				collection.MoveDetailGoods(turn > 0);
			}
			Frames(35);
			// output keeps growing, so the ad line must be missing after turns 0 to 2 and present
			// after turn 3.
			Assert.Equal(turn == 3, output.ToString().Contains("ad: interstitial 9"));
			if (turn < 3)
			{
				// The two pages swap: the new entry is on Page1 after even turns and on Page0
				// after odd ones, slid to x 0.
				int shown = turn % 2 == 0 ? 1 : 0;
				Assert.Equal(0f, Find("Collection/UI/" + page + "/Page" + shown).transform.localPosition.x);
				Assert.Equal(expected[turn], Text(page + "/Page" + shown + "/Name(Text)"));
			}
		}
	}

	[Theory]
	[InlineData(0, 1, 4, true, "討伐数 : 0")]
	[InlineData(0, 1, 7, false, "討伐数 : 0")]
	[InlineData(0, 1, 17, true, "討伐数 : 1")]
	[InlineData(0, 1, 18, false, "討伐数 : 0")]
	[InlineData(2, 0, 7, true, "討伐数 : 0")]
	[InlineData(2, 1, 17, true, "討伐数 : 3")]
	[InlineData(2, 1, 18, true, "討伐数 : 2")]
	public void MonstersShowByChapterInRoundZeroAndBossesCountRounds(int round, int chapter, int id, bool shown, string count)
	{
		// Saves one round, one chapter and that chapter's prologue; a hidden monster's detail
		// shows ？？？ as its name.
		Collection collection = Open("round=" + round, "chapter=" + chapter, "proStory" + chapter + "=1");
		collection.SetMode(Collection.Mode.monster);
		Frames(1);

		Assert.Equal(shown, Find("Collection/UI/Monster/Content/No" + id + "/Item(Image)").activeSelf);
		Tap("Collection/UI/Monster/Content/No" + id, 0);
		Assert.Equal(shown, Text("DetailMonster/Page0/Name(Text)") != "？？？");
		Assert.Equal(count, Text("DetailMonster/Page0/Possession(Text)"));
	}
}
