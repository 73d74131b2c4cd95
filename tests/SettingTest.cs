/*
 * Opens the setting screen through MainManager and drives Setting's switches, help pages, manual
 * and links. Each test checks the black marks, the values saved in the prefs file and the lines
 * the game printed. Open runs one frame before switching mode and two after. It keeps the
 * MainManager so tests can read its flags.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SettingTest : GameTest
{
	private MainManager mm;

	/// <summary>Launches with these prefs and picks the setting screen from the menu.</summary>
	private Setting Open(params string[] prefs)
	{
		mm = Launch(prefs);
		Frames(1);
		mm.SetMode(MainManager.Mode.setting);
		Frames(2);
		return Get<Setting>("Setting");
	}

	private static bool Shown(string mark)
	{
		// A shown black image marks the choice not made.
		return Find("Setting/UI/" + mark + "Black(Image)").activeSelf;
	}

	private static float X(int page)
	{
		return Find("Setting/UI/HelpDetail/Page" + page).transform.localPosition.x;
	}

	[Theory]
	[InlineData("1", "0")]
	[InlineData("0", "1")]
	public void OpeningShowsTheSavedChoicesAndPlaysTheMenuMusic(string sound, string notification)
	{
		mm = Launch("proStory0=1", "sound=" + sound, "notification=" + notification);
		Frames(1);
		// Menu music is started and the output emptied before opening, so a bgm2 line can only
		// come from the opening itself.
		SoundManager.Instance.PlayBGM(SoundManager.bgm.BGM_MENU);
		output.GetStringBuilder().Clear();
		mm.SetMode(MainManager.Mode.setting);
		Frames(2);

		// A black mark covers the choice that is not made.
		Assert.Equal(sound == "0", Shown("Sound/SoundOn/SoundOn"));
		Assert.Equal(sound == "1", Shown("Sound/SoundOff/SoundOff"));
		Assert.Equal(notification == "0", Shown("Notification/NotificationOn/NotificationOn"));
		Assert.Equal(notification == "1", Shown("Notification/NotificationOff/NotificationOff"));
		// The music playing before is stopped, so the menu music starts again.
		Assert.Equal(sound == "1", output.ToString().Contains("play Sound/bgm2 (loop)"));
	}

	[Fact]
	public void TheSoundSwitchMutesSavesAndIsReadBackOnTheNextLaunch()
	{
		Setting setting = Open("proStory0=1");

		setting.SetSound(false);
		Assert.Equal("0", Saved("sound"));
		Assert.True(Shown("Sound/SoundOn/SoundOn"));
		output.GetStringBuilder().Clear();
		// Muted, PlaySE prints nothing.
		SoundManager.Instance.PlaySE(1);
		Assert.DoesNotContain("play", output.ToString());

		setting.SetSound(true);
		Assert.Equal("1", Saved("sound"));
		SoundManager.Instance.PlaySE(1);
		Assert.Contains("play Sound/se1", output.ToString());

		setting.SetSound(false);
		// The saved 0, read back by a fresh launch, leaves its sound flag false.
		Assert.False(Launch("proStory0=1", "sound=" + Saved("sound")).sound);
	}

	[Fact]
	public void SwitchingNotificationsOnCancelsThePendingOnesAndOffOnlySaves()
	{
		Setting setting = Open("proStory0=1", "notification=0");
		string cancelled = "notifications: all pending cancelled";
		Assert.DoesNotContain(cancelled, output.ToString());

		setting.SetNotification(true);
		Assert.Equal("1", Saved("notification"));
		Assert.Contains(cancelled, output.ToString());

		output.GetStringBuilder().Clear();
		// Switching off saves 0 and clears the flag without cancelling anything.
		setting.SetNotification(false);
		Assert.Equal("0", Saved("notification"));
		Assert.False(mm.notification);
		Assert.DoesNotContain(cancelled, output.ToString());
	}

	[Fact]
	public void HelpPagesSlideBothWaysAndIgnoreTapsWhileSliding()
	{
		Setting setting = Open("proStory0=1");

		// The second tap comes 15 frames into the first slide and is ignored: after 35 frames in
		// all, page 0 is at -1080 and page 1 at 0, the first slide's result alone.
		setting.MoveHelpDetail(true);
		Frames(15);
		setting.MoveHelpDetail(false);
		Frames(20);
		Assert.Equal(new Vector3(-1080, 0), Find("Setting/UI/HelpDetail/Page0").transform.localPosition);
		Assert.Equal(0f, X(1));
		Assert.False(setting.move);

		// Sliding back takes 35 frames, with move set until it ends.
		setting.MoveHelpDetail(false);
		Assert.True(setting.move);
		Frames(35);
		Assert.Equal(0f, X(0));
		Assert.Equal(1080f, X(1));
		Assert.False(setting.move);
	}

	[Fact]
	public void TheManualPlaysOverTheHiddenScreenAndItsEndBringsTheScreenBack()
	{
		Setting setting = Open("proStory0=1");

		setting.OpenHelpDetail();
		Frames(1);
		Assert.False(Find("Setting").activeSelf);
		Story manual = Get<Story>("Story");
		// The first page and 40 frames bring up the manual's opening text and its Skip button.
		manual.NextPage();
		Frames(40);
		Assert.Contains("はじめてのマジカルロード", Get<Text>("Story/UI/Scenario(Text)").text);
		Assert.True(Find("Story/UI/Skip").activeSelf);

		// Pages on, at most 50 times, until the setting screen returns; an ad banner line has been
		// printed by then.
		for (int page = 0; page < 50 && !Find("Setting").activeSelf; page++)
		{
			manual.NextPage();
			Frames(1);
		}
		Assert.True(Find("Setting").activeSelf);
		Assert.Contains("ad: banner shown", output.ToString());
	}

	[Fact]
	public void LinksOpenTheirPagesAndTheReviewIsSaved()
	{
		Setting setting = Open("proStory0=1");

		// Each call prints an open line for its page; the review link also saves isReview as 1 and
		// sets it on Area.
		setting.OpenEvaluation();
		setting.OpenTwitter();
		setting.OpenObtenix();
		Assert.Equal("1", Saved("isReview"));
		Assert.True(Area.Instance.isReview);
		Assert.Contains("open https://play.google.com/store/apps/details?id=com.example.game", output.ToString());
		Assert.Contains("open https://twitter.com/example_game", output.ToString());
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
	}
}
