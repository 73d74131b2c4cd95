/*
 * Launches the game screen and calls its parts directly, one at a time, the way play would call
 * them. Sprites are read through Name, which strips the Texture/ prefix and turns a missing sprite
 * into "none". Timed behaviour is checked by counting frames. Positions, scales and shown states
 * are read as each part leaves them after the frames run.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>The game screen's parts, called as the sorting play calls them.</summary>
public class PartsTest : GameTest
{
	[Fact]
	public void BaggageShowsARedMonsterOnBothRenderersAndTakesItsSpecial()
	{
		// proStory0=1 and one frame bring up the game screen with its parts in place; the other
		// tests here start the same way.
		Launch("proStory0=1");
		Frames(1);
		Baggage baggage = Get<Baggage>("Game/Baggage");
		// Set takes an id and colour and picks the sprite; SetSpecial attaches a special that
		// GetSpecial returns readable by key.
		baggage.Set(3, Baggage.COLOR_RED);
		baggage.SetSpecial(5);

		Assert.Equal("monsterFire3", Name(Get<Image>("Game/Baggage").sprite));
		// The same sprite goes to both the Image and the SpriteRenderer.
		Assert.Equal("monsterFire3", Name(Get<SpriteRenderer>("Game/Baggage").sprite));
		Assert.Equal("かわのよろい", baggage.GetSpecial()["name"]);
	}

	[Theory]
	[InlineData(3, Baggage.COLOR_BLUE, "monsterWater3")]
	[InlineData(3, Baggage.COLOR_BLACK, "none")]
	[InlineData(Baggage.ID_TREASURE, Baggage.COLOR_BLACK, "treasure")]
	public void BaggageSpriteFollowsIdAndColour(int id, int color, string sprite)
	{
		Launch("proStory0=1");
		Frames(1);
		Baggage baggage = Get<Baggage>("Game/Baggage");
		// A red sprite is set first, so a colour that shows no sprite must clear it rather than
		// leave the old one.
		baggage.Set(0, Baggage.COLOR_RED);
		baggage.Set(id, color);

		// Blue gives the water sprite, black on a monster gives none, and the treasure id shows
		// its own sprite even in black.
		Assert.Equal(sprite, Name(Get<Image>("Game/Baggage").sprite));
		Assert.Equal(sprite, Name(Get<SpriteRenderer>("Game/Baggage").sprite));
	}

	[Fact]
	public void EachChaptersBossIsABossWithItsBossSprite()
	{
		Launch("proStory0=1");
		Frames(1);
		Baggage baggage = Get<Baggage>("Game/Baggage");
		for (int chapter = 0; chapter < 5; chapter++)
		{
			// Chapters 0 to 4 map to ids 17 to 21, each shown as monsterBoss plus the id.
			int id = Baggage.GetBossId(chapter);
			baggage.Set(id, Baggage.COLOR_RED);
			Assert.Equal(17 + chapter, id);
			Assert.True(Baggage.IsBoss(id));
			Assert.Equal("monsterBoss" + id, Name(Get<Image>("Game/Baggage").sprite));
		}
		// 16, the id just below chapter 0's boss, and the treasure are not bosses.
		Assert.False(Baggage.IsBoss(16));
		Assert.False(Baggage.IsBoss(Baggage.ID_TREASURE));
	}

	[Fact]
	public void CarShowsARedMonsterOnItsSign()
	{
		Launch("proStory0=1");
		Frames(1);
		Get<Car>("Game/Car").Set(3, Baggage.COLOR_RED);

		Assert.Equal("monsterFire3", Name(Get<Image>("Game/Car/Sign(Image)").sprite));
		// A red monster keeps the full scale of 1.
		Assert.Equal(1f, Find("Game/Car/Sign(Image)").transform.localScale.x);
	}

	[Theory]
	[InlineData(5, Baggage.COLOR_BLACK, "monsterSilhouette5", 1f)]
	[InlineData(14, Baggage.COLOR_RED, "monsterFire14", 0.9f)]
	[InlineData(15, Baggage.COLOR_BLUE, "monsterWater15", 0.8f)]
	[InlineData(16, Baggage.COLOR_BLACK, "monsterSilhouette16", 0.9f)]
	[InlineData(Baggage.ID_MONSTER_FIRE, Baggage.COLOR_BLACK, "sign_fire", 1f)]
	[InlineData(Baggage.ID_MONSTER_WATER, Baggage.COLOR_BLACK, "sign_water", 1f)]
	[InlineData(Baggage.ID_OTHER, Baggage.COLOR_BLACK, "sign_other", 1f)]
	public void CarSignAndScaleFollowIdAndColour(int id, int color, string sprite, float scale)
	{
		Launch("proStory0=1");
		Frames(1);
		// Ids 14 and 16 shrink to 0.9 and 15 to 0.8; black shows a silhouette, and the three sign
		// ids show their sign sprites at scale 1.
		Get<Car>("Game/Car").Set(id, color);

		Assert.Equal(sprite, Name(Get<Image>("Game/Car/Sign(Image)").sprite));
		Assert.Equal(scale, Find("Game/Car/Sign(Image)").transform.localScale.x);
	}

	[Fact]
	public void ComboShowsItsDigitsInRedThenRisesAndHides()
	{
		Launch("proStory0=1");
		Frames(1);
		Combo combo = Get<Combo>("Game/Combo");
		combo.Init();
		// 42 needs two digits: the first cell hides, Cnum1 shows 4 and Cnum2 shows the 2 at 40 +
		// 50 = 90, in red.
		combo.SetStart(42);

		Assert.False(Find("Game/Combo/Cnum0").activeSelf);
		Assert.Equal("numA4", Name(Get<Image>("Game/Combo/Cnum1").sprite));
		Assert.Equal(new Vector3(90, 0), Find("Game/Combo/Cnum2").transform.localPosition);
		Assert.Equal(Color.red, Get<Image>("Game/Combo/Cnum2").color);
		// After 59 frames it is still shown and has risen to about y 118; three frames later it is
		// hidden.
		Frames(59);
		Assert.True(combo.gameObject.activeSelf);
		Assert.InRange(combo.transform.localPosition.y, 117f, 119f);
		Frames(3);
		Assert.False(combo.gameObject.activeSelf);
	}

	[Fact]
	public void ComboHidesLeadingZerosAndAOneAndPlacesDigitsByCount()
	{
		Launch("proStory0=1");
		Frames(1);
		Combo combo = Get<Combo>("Game/Combo");
		combo.Init();
		// each digit cell shown, or '-' for hidden; shown digits start at x 40, 50 apart
		foreach ((int value, string digits) in new[] { (105, "105"), (7, "--7"), (10, "-10"), (1, "---") })
		{
			// Each value pairs with its expected cells; 1 shows no digits at all.
			combo.SetStart(value);
			// first is the first shown cell: for "-10" it is 1, so cell 1 sits at x 40 and cell 2
			// at 90.
			int first = digits.LastIndexOf('-') + 1;
			for (int i = 0; i < 3; i++)
			{
				GameObject cell = Find("Game/Combo/Cnum" + i);
				Assert.Equal(i >= first, cell.activeSelf);
				if (i >= first)
				{
					Assert.Equal("numA" + digits[i], Name(cell.GetComponent<Image>().sprite));
					Assert.Equal(40 + 50 * (i - first), cell.transform.localPosition.x);
				}
			}
		}
	}

	[Theory]
	[InlineData(Eff.Mode.ok, "effOK")]
	[InlineData(Eff.Mode.ng, "effNG")]
	public void EffShowsFourFramesAFifthOfASecondApartThenHides(Eff.Mode mode, string sprite)
	{
		Launch("proStory0=1");
		Frames(1);
		Image image = Get<Image>("Game/Eff");
		Get<Eff>("Game/Eff").SetMode(mode);
		// what shows, and the frame it began on
		List<string> seen = new List<string>();
		List<int> began = new List<int>();
		// Only changes are recorded, so seen ends as the order of sprites and began as the frame
		// each first appeared.
		for (int frame = 1; frame <= 60; frame++)
		{
			Frames(1);
			// A zero alpha counts as hidden whatever the sprite.
			string now = image.color.a > 0 ? Name(image.sprite) : "hidden";
			if (seen.Count == 0 || seen[seen.Count - 1] != now)
			{
				seen.Add(now);
				began.Add(frame);
			}
		}

		Assert.Equal(new[] { sprite + "1", sprite + "2", sprite + "3", sprite + "4", "hidden" }, seen);
		for (int i = 0; i < 5; i++)
		{
			// Each step begins 12 frames after the last, with one frame of slack: the third sprite
			// at frame 25 or 26, hidden at 49 or 50.
			Assert.InRange(began[i], 12 * i + 1, 12 * i + 2);
		}
	}

	[Fact]
	public void BannerSlidesInBobsAndSlidesOutOutOfSight()
	{
		Banner banner = StartBanner();
		banner.SetId(2);
		// Fadein puts the banner at x 700 on the first frame, showing the first sprite of id 2's
		// pair.
		banner.Fadein();
		Frames(1);
		Assert.True(banner.gameObject.activeSelf);
		Assert.Equal(new Vector3(700, 500), banner.transform.localPosition);
		Assert.Equal("banner_b01", Name(Get<Image>("Game/Banner").sprite));
		// It slides left 1 per frame: 150 frames later x is about 550, and after 310 frames it
		// rests at 400.
		Frames(150);
		Assert.InRange(banner.transform.localPosition.x, 549f, 551f);
		Frames(160);
		// Over the next 240 frames it bobs about y 500, reaching about 470 and 530.
		float low = 500, high = 500;
		for (int i = 0; i < 240; i++)
		{
			Frames(1);
			Assert.Equal(400f, banner.transform.localPosition.x);
			low = System.Math.Min(low, banner.transform.localPosition.y);
			high = System.Math.Max(high, banner.transform.localPosition.y);
		}
		Assert.InRange(low, 469f, 470.5f);
		Assert.InRange(high, 529.5f, 531f);

		// Fadeout slides it back right at the same pace; 305 frames later it is hidden and parked
		// at (1000, 0).
		banner.Fadeout();
		Frames(150);
		Assert.InRange(banner.transform.localPosition.x, 549f, 551f);
		Frames(155);
		Assert.False(banner.gameObject.activeSelf);
		Assert.Equal(new Vector3(1000, 0), banner.transform.localPosition);
	}

	[Theory]
	[InlineData(1, "a", 60)]
	[InlineData(2, "b", 60)]
	[InlineData(3, "c", 60)]
	[InlineData(4, "d", 150)]
	[InlineData(5, "e", 150)]
	public void BannerFlipsItsOwnPairAtItsPace(int id, string pair, int frames)
	{
		Banner banner = StartBanner();
		banner.SetId(id);
		banner.Fadein();
		Image image = Get<Image>("Game/Banner");
		// Ids 1 to 3 flip every 60 frames, 4 and 5 every 150; the checks straddle the flip by 2
		// frames each side, then wait one more period for the flip back.
		Frames(frames - 2);
		Assert.Equal("banner_" + pair + "01", Name(image.sprite));
		Frames(4);
		Assert.Equal("banner_" + pair + "02", Name(image.sprite));
		Frames(frames);
		Assert.Equal("banner_" + pair + "01", Name(image.sprite));
	}

	[Fact]
	public void BannerStandsStillWhileTheAreaIsNotInPlay()
	{
		Banner banner = StartBanner();
		banner.SetId(1);
		banner.Fadein();
		Frames(30);
		Vector3 at = banner.transform.localPosition;
		// Mode none freezes the slide and the flip for 120 frames, past the 60 frames at which id
		// 1 would flip.
		Get<Area>("Game/Area").SetMode(Area.Mode.none);
		Frames(120);
		Assert.Equal(at, banner.transform.localPosition);
		Assert.Equal("banner_a01", Name(Get<Image>("Game/Banner").sprite));
		Get<Area>("Game/Area").SetMode(Area.Mode.play);
		Frames(10);
		// Back in play it moves 10 left in 10 frames, 1 per frame.
		Assert.InRange(banner.transform.localPosition.x, at.x - 10.5f, at.x - 9.5f);
	}

	[Theory]
	[InlineData(0)]
	[InlineData(6)]
	public void BannerWithAnIdOutsideOneToFiveNeverShows(int id)
	{
		Banner banner = StartBanner();
		banner.SetId(id);
		// Ids 0 and 6 leave it hidden at its parked position even after Fadein.
		banner.Fadein();
		Frames(2);

		Assert.False(banner.gameObject.activeSelf);
		Assert.Equal(new Vector3(1000, 0), banner.transform.localPosition);
	}

	[Fact]
	public void BravesTakeAPoseFlipItEachSecondAndSwingTheirPosesSword()
	{
		Launch("proStory0=1");
		Frames(2);
		// In chapter 0 each brave takes one of two poses.
		string pose = Pose("Hero");
		Assert.Contains(pose, new[] { "hero1", "hero2" });
		Assert.Equal(pose + "_0", Name(Get<Image>("Game/UI/Hero/Brave(Image)").sprite));
		// 63 frames later the pose's second frame, _1, shows.
		Frames(63);
		Assert.Equal(pose + "_1", Name(Get<Image>("Game/UI/Hero/Brave(Image)").sprite));

		// Each brave swings its own sword set: the hero heroSword0, the heroine heroineSword1.
		Get<Brave>("Game/UI/Hero").SetSword();
		Get<Brave>("Game/UI/Heroine").SetSword();
		Frames(10);
		Assert.Equal("heroSword0_0", Name(Get<Image>("Game/UI/Hero/Sword(Image)").sprite));
		Assert.Equal("heroineSword1_0", Name(Get<Image>("Game/UI/Heroine/Sword(Image)").sprite));
		Assert.False(Find("Game/UI/Hero/SwordF(Image)").activeSelf);
		// On the 11th frame the sword's second frame shows along with the hero's SwordF image; by
		// frame 21 the swords and SwordF images are hidden.
		Frames(1);
		Assert.Equal("heroSword0_1", Name(Get<Image>("Game/UI/Hero/Sword(Image)").sprite));
		Assert.Equal("heroineSword1_1", Name(Get<Image>("Game/UI/Heroine/Sword(Image)").sprite));
		Assert.True(Find("Game/UI/Hero/SwordF(Image)").activeSelf);
		Frames(10);
		Assert.False(Find("Game/UI/Hero/Sword(Image)").activeSelf);
		Assert.False(Find("Game/UI/Heroine/SwordF(Image)").activeSelf);
	}

	[Fact]
	public void BravePoseChangesEveryTenToFourteenSecondsNeverToTheSame()
	{
		Launch("proStory0=1");
		Frames(2);
		// chapter 0 has two poses each, so a pose repeated would show as a gap past 14 s
		string[] braves = { "Hero", "Heroine" };
		string[] pose = { Pose("Hero"), Pose("Heroine") };
		int[] since = new int[2];
		// 6000 frames, 100 s at 60 frames a second, so each brave changes pose several times.
		for (int frame = 0; frame < 6000; frame++)
		{
			Frames(1);
			for (int i = 0; i < 2; i++)
			{
				since[i]++;
				string now = Pose(braves[i]);
				if (now != pose[i])
				{
					// 600 to 842 frames: 10 to 14 s at 60 frames a second, plus 2 frames of slack.
					Assert.InRange(since[i], 600, 842);
					Assert.Contains(now, new[] { braves[i].ToLower() + "1", braves[i].ToLower() + "2" });
					pose[i] = now;
					since[i] = 0;
				}
				// Checked every frame, so a pose held too long fails even if it never changes
				// again.
				Assert.True(since[i] <= 842, braves[i] + " kept " + now + " past 14 s");
			}
		}
	}

	[Fact]
	public void ButtonScaleShrinksAPressedButtonAndRestoresItOnRelease()
	{
		MainManager mm = Launch("proStory0=1");
		Frames(1);
		mm.SetMode(MainManager.Mode.setting);
		Frames(2);
		Transform help = Find("Setting/UI/Help").transform;
		// Pressing the help button at (100, 100) starts it shrinking.
		EventSystem.Press(help.gameObject, new Vector2(100, 100));
		Frames(6);
		// Partway after 6 frames, fully at 0.95 by 15, and back to 1 within 15 frames of the
		// release.
		Assert.InRange(help.localScale.x, 0.951f, 0.999f);
		Frames(9);
		Assert.Equal(0.95f, help.localScale.x, 3);
		EventSystem.Release(new Vector2(100, 100));
		Frames(15);
		Assert.Equal(1f, help.localScale.x, 3);
	}

	/// <summary>The game screen in play with its banner started, as MainManager sets it up.</summary>
	private Banner StartBanner()
	{
		Launch("proStory0=1");
		// Two frames let the setup finish before the banner is fetched.
		Frames(2);
		return Get<Banner>("Game/Banner");
	}

	private static string Pose(string brave)
	{
		string name = Name(Get<Image>("Game/UI/" + brave + "/Brave(Image)").sprite);
		// Drops the frame suffix after the last underscore: hero1_0 gives hero1.
		return name.Substring(0, name.LastIndexOf('_'));
	}

	private static string Name(Sprite sprite)
	{
		// Strips the Texture/ prefix; a null sprite reads as none.
		return sprite == null ? "none" : sprite.name.Substring("Texture/".Length);
	}
}
