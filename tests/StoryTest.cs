/*
 * Plays stories through MainManager's modes and checks the UI objects, saved prefs and logged
 * sound and ad lines that result. PlayingStory locates the active Story under Container. ReadUntil
 * advances frames and taps through waiting pages the way a reader would. Showing checks visibility
 * by walking existing children, and Shown reads a text under Story/UI.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StoryTest : GameTest
{
	/// <summary>The story MainManager plays now, or null.</summary>
	private static Story PlayingStory()
	{
		// Only direct children of Container are searched, and the first one with a Story wins.
		Transform container = GameObject.Find("Container").transform;
		for (int i = 0; i < container.childCount; i++)
		{
			Story[] found = container.GetChild(i).gameObject.GetComponents<Story>();
			if (found.Length > 0)
			{
				return found[0];
			}
		}
		return null;
	}

	/// <summary>Runs frames, tapping on as a reader does whenever a page waits, until done holds.</summary>
	private static void ReadUntil(Func<bool> done, Action eachFrame = null)
	{
		// The 20000-frame cap turns a story that never finishes into a failed assert instead of a
		// hang. done is checked before every frame.
		for (int i = 0; i < 20000 && !done(); i++)
		{
			Story story = PlayingStory();
			// NextPage is called before Engine.Frame. eachFrame runs after it, so it sees that
			// frame's result.
			if (story != null && story.GetMode() == Story.Mode.wait)
			{
				story.NextPage();
			}
			Engine.Frame();
			if (eachFrame != null)
			{
				eachFrame();
			}
		}
		Assert.True(done());
	}

	/// <summary>Whether the playing story shows the object at this path under its UI; creates nothing.</summary>
	private static bool Showing(string path)
	{
		Story story = PlayingStory();
		Transform transform = story == null ? null : story.transform;
		// "UI/" scopes the path to the story's UI. If several children share a name, the last one
		// wins because next is overwritten. Once a step finds nothing, transform stays null and
		// every later step also yields null.
		foreach (string part in ("UI/" + path).Split('/'))
		{
			Transform next = null;
			for (int i = 0; transform != null && i < transform.childCount; i++)
			{
				next = transform.GetChild(i).name == part ? transform.GetChild(i) : next;
			}
			transform = next;
		}
		// activeInHierarchy treats an object under a hidden parent as not showing.
		return transform != null && transform.gameObject.activeInHierarchy;
	}

	private static string Shown(string path)
	{
		return Get<Text>("Story/UI/" + path).text;
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void FirstLaunchPrologueEndsOnTheGameScreen(bool skip)
	{
		MainManager mm = Launch();
		Frames(2);
		Story story = PlayingStory();
		bool tutorialShown = false;
		// The skip run calls ProStoryTutorialSkip as soon as Skip appears. The assert below then
		// requires that the tutorial never showed when skipping and did show otherwise.
		ReadUntil(() => mm.GetMode() != MainManager.Mode.proStory, () =>
		{
			tutorialShown |= Showing("Tutorial");
			if (skip && Showing("Skip"))
			{
				story.ProStoryTutorialSkip();
			}
		});

		Assert.Equal(MainManager.Mode.game, mm.GetMode());
		Assert.Equal("1", Saved("proStory0"));
		Assert.NotEqual(skip, tutorialShown);
		Frames(1);
		Assert.True(Find("Game").activeSelf);
		Assert.Null(PlayingStory());

		// Relaunching with the saved proStory0 goes straight to the game, without a story.
		mm = Launch("proStory0=" + Saved("proStory0"));
		Frames(2);
		Assert.Equal(MainManager.Mode.game, mm.GetMode());
		Assert.Null(PlayingStory());
	}

	[Theory]
	[InlineData(0, "つづく", true, 1, 0)]
	[InlineData(2, "つづく", false, 3, 0)]
	[InlineData(4, "完", true, 0, 1)]
	public void EpilogueEndsOnItsShareScreenThenTheNextPrologue(int chapter, string shareText, bool review, int nextChapter, int nextRound)
	{
		// For row 4, the last chapter wraps: chapter becomes 0 and round becomes 1. The next title
		// therefore shows nextChapter + 1, here "1".
		MainManager mm = Launch("chapter=" + chapter, "proStory" + chapter + "=1");
		Frames(2);
		mm.SetMode(MainManager.Mode.epiStory);
		ReadUntil(() => Showing("ShareBack"));
		Assert.Equal(shareText, Shown("ShareBack/Continue(Text)"));
		Assert.True(Find("Story/UI/ShareBack/Share(Image)").activeSelf);

		// The first EpiLastNext leaves the share screen. When the review request shows, the mode
		// is still epiStory, and a second call is needed.
		PlayingStory().EpiLastNext();
		Assert.Equal(review, Find("Story/UI/RequestReview").activeSelf);
		if (review)
		{
			Assert.Equal(MainManager.Mode.epiStory, mm.GetMode());
			PlayingStory().EpiLastNext();
		}

		Assert.Equal("1", Saved("epiStory" + chapter));
		Assert.Equal(nextChapter.ToString(), Saved("chapter"));
		Assert.Equal(nextRound.ToString(), Saved("round"));
		Assert.Equal(MainManager.Mode.proStory, mm.GetMode());
		Frames(40);
		Assert.Equal((nextChapter + 1).ToString(), Shown("Title/Num(Text)"));
	}

	[Theory]
	[InlineData(false)]
	[InlineData(true)]
	public void ReplayFromTheCollectionShowsSkipAndLeavesByTheMenu(bool epi)
	{
		MainManager mm = Launch("proStory0=1", "epiStory0=1");
		Frames(2);
		mm.SetMode(MainManager.Mode.collection);
		Frames(2);
		Get<Collection>("Collection").OpenStory(0, epi);
		Frames(1);
		Assert.True(Find("Story/UI/Skip").activeSelf);

		if (epi)
		{
			// The share screen of a replay has no share button, and the story waits there.
			ReadUntil(() => Showing("ShareBack"));
			Assert.False(Find("Story/UI/ShareBack/Share(Image)").activeSelf);
			PlayingStory().EpiLastNext();
			PlayingStory().EpiLastNext();
		}
		else
		{
			// A prologue replay is read until the interstitial ad line is logged.
			ReadUntil(() => output.ToString().Contains("ad: interstitial 4"));
		}
		// The mode is back to collection, but the story object stays until collection mode is
		// entered again.
		Assert.NotNull(PlayingStory());
		Assert.Equal(MainManager.Mode.collection, mm.GetMode());

		mm.SetMode(MainManager.Mode.collection);
		Frames(1);
		Assert.Null(PlayingStory());
		Assert.True(Find("Collection").activeSelf);
	}

	[Fact]
	public void PageCommandsWaitTitleFadeSoundPlateAndCentredText()
	{
		// Chapter 2's prologue: "{t05}{q02}{f2}{u2}", "{t05}{f1}{q00}{n}{f2}{r3}{v}",
		// "{n}{c}\n四天王ブリフォーンをたおした翌日", "{n}{c}\n[勇者の家の裏庭]", "{n王様}侵攻軍を…"
		Launch("chapter=1");
		Frames(2);
		Story story = PlayingStory();
		// The title is still hidden after 25 frames and shown by frame 35. The fade image stays up
		// until the page waits.
		Frames(25);
		Assert.False(Find("Story/UI/Title").activeSelf);
		Frames(10);
		Assert.True(Find("Story/UI/Title").activeSelf);
		Assert.Equal("2", Shown("Title/Num(Text)"));
		Assert.Equal("四天王イモタルデーモン", Shown("Title/Title(Text)"));
		Assert.True(Find("Story/UI/Fade(Image)").activeSelf);
		ReadUntil(() => story.GetMode() == Story.Mode.wait);
		Assert.False(Find("Story/UI/Fade(Image)").activeSelf);
		Assert.Contains("play Sound/se2", output.ToString());

		story.NextPage();
		ReadUntil(() => story.GetMode() == Story.Mode.wait);
		Assert.False(Find("Story/UI/Title").activeSelf);
		Assert.Contains("play Sound/bgm3 (loop)", output.ToString());
		Assert.False(Find("Story/UI/PlateBack(Image)").activeSelf);
		Assert.Equal("\n四天王ブリフォーンをたおした翌日", Shown("Scenario(Text)"));
		// A centred page is aligned UpperCenter. The page with a speaker plate below switches to
		// UpperLeft.
		Assert.Equal(TextAnchor.UpperCenter, Get<Text>("Story/UI/Scenario(Text)").alignment);

		story.NextPage();
		Frames(1);
		// Two taps, one frame apart, pass the place page. Seven frames later only part of the line
		// has appeared, and PlayAll completes it at once.
		story.NextPage();
		Frames(7);
		Assert.True(Find("Story/UI/PlateBack(Image)").activeSelf);
		Assert.Equal("王様", Shown("Plate(Text)"));
		Assert.Equal(TextAnchor.UpperLeft, Get<Text>("Story/UI/Scenario(Text)").alignment);
		Assert.Equal("侵攻軍を指揮", Shown("Scenario(Text)"));
		story.PlayAll();
		Frames(1);
		Assert.Equal("侵攻軍を指揮していた\n四天王ブリフォーンをたおすことはできた。", Shown("Scenario(Text)"));
		Assert.Equal(Story.Mode.wait, story.GetMode());
	}

	[Fact]
	public void BattlePageShowsBarsAndAppliesDamageClampedAtZeroWithDigitsBouncingInTurn()
	{
		// Chapter 2's boss takes 510 + 508 + 521 + 519 from its 2000; the hero and heroine take 218 and 206 of 1000.
		MainManager mm = Launch("chapter=1", "proStory1=1");
		Frames(2);
		mm.SetMode(MainManager.Mode.epiStory);
		Image enemyBar = null;
		bool inTurn = false;
		// enemyBar is captured once its Bar shows, and the read ends when its fill reaches 0. 510
		// + 508 + 521 + 519 = 2058 exceeds 2000, so this needs the clamp at zero.
		ReadUntil(() => enemyBar != null && enemyBar.fillAmount == 0, () =>
		{
			if (Find("Story/UI/Character/Enemy/Bar").activeSelf)
			{
				enemyBar = Get<Image>("Story/UI/Character/Enemy/Bar/On");
			}
			// 218 shows its digits 2, 1, 8 in Num2..Num4; each starts five frames after the one before.
			Transform digits = Find("Story/UI/Character/Hero/Num").transform;
			// Num2 sitting above Num4 on some frame means the digits bounce at different times.
			inTurn |= digits.gameObject.activeSelf && digits.FindChild("Num2(Image)").localPosition.y > digits.FindChild("Num4(Image)").localPosition.y;
		});

		Assert.True(inTurn);
		Assert.True(Find("Story/UI/Character/Hero/Bar").activeSelf);
		Assert.True(Find("Story/UI/Character/Heroine/Bar").activeSelf);
		// 218 damage of 1000 leaves (1000 − 218) / 1000 = 0.782. 206 damage of 1000 leaves 0.794.
		Assert.Equal(0.782f, Get<Image>("Story/UI/Character/Hero/Bar/On").fillAmount, 3);
		Assert.Equal(0.794f, Get<Image>("Story/UI/Character/Heroine/Bar/On").fillAmount, 3);
		Assert.Contains("play Sound/bgm5 (loop)", output.ToString());
		Assert.Contains("play Sound/se16", output.ToString());
	}
}
