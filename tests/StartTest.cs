/*
 * Checks that a launch with no saved progress starts chapter 1's prologue with its title, that the
 * collection recounts saved items each time it is entered, and that the console `show` command
 * leaves nothing behind for a path that is not there yet.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class StartTest : GameTest
{
	[Fact]
	public void FirstLaunchPlaysTheFirstChaptersPrologueWithItsTitle()
	{
		MainManager mm = Launch();
		Frames(40);

		Assert.Equal(MainManager.Mode.proStory, mm.GetMode());
		Assert.True(Find("Story/UI/Title").activeSelf);
		Assert.Equal("1", Get<Text>("Story/UI/Title/Num(Text)").text);
		Assert.Equal("四天王ブリフォーン", Get<Text>("Story/UI/Title/Title(Text)").text);
	}

	[Fact]
	public void TheCollectionIsMadeAnewEachTimeItsModeIsEntered()
	{
		MainManager mm = Launch("proStory0=1", "item0=1");
		Frames(2);
		mm.SetMode(MainManager.Mode.collection);
		Frames(3);
		Assert.Equal("3", Get<Text>("Collection/UI/GoodsComplete/Num(Text)").text);

		mm.SetMode(MainManager.Mode.game);
		Frames(2);
		// item1 is saved while the game is in game mode, so the count only changes from 3 to 7 if
		// entering the collection rebuilds it.
		PlayerPrefs.SetInt("item1", 1);
		mm.SetMode(MainManager.Mode.collection);
		Frames(3);
		Assert.Equal("7", Get<Text>("Collection/UI/GoodsComplete/Num(Text)").text);
	}

	[Fact]
	public void TheStartsShowOfAMissingPathMakesNothingThatALaterCommandSees()
	{
		// The first `show` runs before the story exists; the later lookup still finds the real
		// title text.
		Console.SetIn(new StringReader("show Container/Story\nframes 40\nshow Container/Story/UI/Title\n"));
		Program.Main();

		Assert.Contains("Container/Story is not there", output.ToString());
		Assert.Contains("text=\"四天王ブリフォーン\"", output.ToString());
	}
}
