/*
 * Drives the game screen the way play does: each test writes prefs, launches through Play, flicks
 * Game/Area with drags, runs frames, then reads several things. It reads the Conveyor's speed,
 * meter, mode and slot lists, the printed sound lines, and the sprites and child counts in the
 * scene. Play keeps the Conveyor it finds in a field for the test's later calls and empties the
 * captured output, so a test sees only the sounds that follow its own flicks. Levels, slots and
 * the meter come in as prefs at launch, or are set on the Conveyor afterwards.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// The game screen: the belt driven by flicks on Game/Area, the cage and the upgrade levels, as the
/// start shows them when the chapter's prologue has been read.
/// </summary>
public class ConveyorTest : GameTest
{
	/// <summary>
	/// Written for every cage slot a test leaves empty; every slot string in these tests is five
	/// characters long.
	/// </summary>
	private const string EMPTY = "ee000";

	private Conveyor conveyor;

	/// <summary>The game screen from these prefs, with its first frames run.</summary>
	private void Play(params string[] prefs)
	{
		// Prepended to every launch, so no test has to pass it itself; the test's own prefs follow
		// it in the file.
		Launch(new[] { "proStory0=1" }.Concat(prefs).ToArray());
		// The start's first frames run before the Conveyor is fetched and before any assertion.
		Frames(3);
		conveyor = Get<Conveyor>("Game/Conveyor");
		// Emptied so sounds printed during the start don't count toward the se4, se5 and se6
		// checks.
		output.GetStringBuilder().Clear();
	}

	/// <summary>A dropList value: these slots, then empty ones up to the 50 slots.</summary>
	private static string DropList(params string[] slots)
	{
		// Pads to 50 slots: with two slots given, 48 copies of EMPTY follow. More than 50 slots
		// makes the repeat count negative, which Enumerable.Repeat rejects with an exception.
		return "dropList=" + string.Concat(slots) + string.Concat(Enumerable.Repeat(EMPTY, 50 - slots.Length));
	}

	private static void Flick(float dx, float dy)
	{
		// A drag on Game/Area with this delta; a dy below zero drags down, the only direction the
		// theory below shows flicking.
		EventSystem.Drag(Find("Game/Area"), new Vector2(dx, dy));
	}

	private static string Sprite(string path)
	{
		// The name carries the Texture/ prefix, as in Texture/numA3.
		return Get<Image>(path).sprite.name;
	}

	private static int Count(string path, string name)
	{
		Transform parent = Find(path).transform;
		// Counts only direct children with exactly this name, so anything nested deeper is left
		// out.
		return Enumerable.Range(0, parent.childCount).Count(i => parent.GetChild(i).name == name);
	}

	[Fact]
	public void StartRestoresMeterCageAndLevelsFromThePrefs()
	{
		// Slots 0 and 3 are filled, the two between them empty and the other 46 padded.
		Play("meter=0.017", "motorLevel=2", "oilLevel=1", "cageLevel=0", DropList("30101", EMPTY, EMPTY, "02072"));

		Assert.InRange(conveyor.GetMeter(), 0.017f, 0.018f);
		// Twenty belt pieces are cloned under Game/Conveyor.
		Assert.Equal(20, Count("Game/Conveyor", "Belt(Clone)"));
		// Baggage is counted in both places it can be: riding under Game/Conveyor or already
		// dropped under Game/UI_Move/Drop; together they make 80.
		Assert.Equal(80, Count("Game/Conveyor", "Baggage(Clone)") + Count("Game/UI_Move/Drop", "Baggage(Clone)"));
		// belt pieces 3 apart, meter / 0.0017 back along 60
		Transform belt = Find("Game/Conveyor").transform;
		// 0.017 / 0.0017 = 10, so the first piece sits near 60 - 10 = 50.
		Assert.InRange(belt.GetChild(0).localPosition.z, 49f, 50.01f);
		Assert.InRange(belt.GetChild(19).localPosition.z, 46f, 47.01f);

		List<Baggage> drop = conveyor.GetDropList();
		// Only filled slots count: two here, though the list also holds the empty ones.
		Assert.Equal(2, conveyor.GetDropCount());
		Assert.Equal(new Vector3(-104, -610), drop[0].transform.localPosition);
		Assert.Equal("Texture/treasure", drop[0].GetComponent<Image>().sprite.name);
		Assert.Equal(new Vector3(52, -610), drop[3].transform.localPosition);
		Assert.Equal("Texture/monsterWater2", drop[3].GetComponent<Image>().sprite.name);
		// An empty slot stays null in the list rather than being removed, so indexes keep matching
		// slot positions.
		Assert.Null(drop[1]);
		Assert.True(Area.Instance.itemStageInList[10]);
		Assert.False(Area.Instance.itemStageInList[7]);

		// Each level shows as its value plus one: motor 2 as 3, oil 1 as 2, cage 0 as 1.
		Assert.Equal("Texture/numA3", Sprite("Game/UI/Powerup/Motor/Level0"));
		Assert.Equal("Texture/numA2", Sprite("Game/UI/Powerup/Oil/Level0"));
		Assert.Equal("Texture/numA1", Sprite("Game/UI/Powerup/Cage/Level0"));
		// Motor level 2 gives a top speed of 0.8 and cage level 0 gives 5 slots; the level 9 ends
		// of the same tables are checked further down.
		Assert.Equal(0.8f, conveyor.GetSpeedMax());
		Assert.Equal(5, conveyor.GetDropCountMax());
	}

	[Fact]
	public void FlicksSpeedTheBeltUpItHoldsTopSpeedForTheOilTimeThenBrakes()
	{
		// Motor 2 for a 0.8 top speed and oil 4 for the long hold checked below.
		Play("motorLevel=2", "oilLevel=4");
		// Before any flick the belt runs at its resting speed of 0.15.
		Assert.Equal(0.15f, conveyor.GetSpeed());
		for (int i = 0; i < 3; i++)
		{
			// Three flicks 15 frames apart take the belt from 0.15 to the top; each plays se4.
			Flick(0, -50);
			Frames(15);
		}
		Assert.Equal(0.8f, conveyor.GetSpeed());
		Assert.Equal(3, output.ToString().Split("play Sound/se4").Length - 1);
		// A flick at top speed plays se5 instead.
		Flick(0, -50);
		Frames(1);
		Assert.Contains("play Sound/se5", output.ToString());

		// oil level 4 holds top speed 6 s, past the 3 s without brake
		float meter = conveyor.GetMeter();
		Frames(300);
		Assert.Equal(0.8f, conveyor.GetSpeed());
		// At 0.8 for 300 frames the meter gains 0.8 × 300 × 0.0017 = 0.408, checked to within
		// 0.001.
		Assert.InRange(conveyor.GetMeter() - meter, 0.8f * 300 * 0.0017f - 0.001f, 0.8f * 300 * 0.0017f + 0.001f);
		Frames(60);
		// Sixty frames later it is braking: between the rest and top speeds, at neither.
		Assert.InRange(conveyor.GetSpeed(), 0.16f, 0.79f);
		Frames(120);
		// By 180 frames after the hold ended it is back at rest.
		Assert.Equal(0.15f, conveyor.GetSpeed());
	}

	[Fact]
	public void BaggageRidesTheBeltThenDropsIntoTheFreeCageSlot()
	{
		// Slots 0, 1, 2 and 4 are full, leaving slot 3 the only free one of the five that cage
		// level 0 allows.
		Play("motorLevel=2", DropList("01001", "01001", "01001", EMPTY, "01001"));
		// A combo above zero, so the landing can be seen resetting it.
		Area.Instance.combo = 4;
		Baggage baggage = conveyor.MoveBaggage(5, 1);
		Frames(1);
		float z = baggage.transform.localPosition.z;
		// One frame after it is placed the baggage is at the belt's far end, z 50 to 53.
		Assert.InRange(z, 50f, 53f);
		Frames(100);
		// At the resting 0.15 per frame, 100 frames carry it 15 toward the cage, within 0.1.
		Assert.InRange(baggage.transform.localPosition.z, z - 100 * 0.15f - 0.1f, z - 100 * 0.15f + 0.1f);

		// 260 more frames bring it off the belt: it leaves the move list and is reparented under
		// the drop container into slot 3.
		Frames(260);
		Assert.Same(baggage, conveyor.GetDropList()[3]);
		Assert.DoesNotContain(baggage, conveyor.GetBaggageMoveList());
		Assert.Equal(Find("Game/UI_Move/Drop").transform, baggage.transform.parent);
		// Four full slots plus the new one make 5.
		Assert.Equal(5, conveyor.GetDropCount());
		Assert.Equal(0, Area.Instance.combo);
		Frames(30);
		// After 30 frames it has settled at slot 3's position, the same one the start used.
		Assert.Equal(new Vector3(52, -610), baggage.transform.localPosition);

		// Destroying frees its slot back to null, lowers the count and deactivates the object.
		conveyor.DestroyBaggage(baggage);
		Assert.Null(conveyor.GetDropList()[3]);
		Assert.Equal(4, conveyor.GetDropCount());
		Assert.False(baggage.gameObject.activeSelf);
	}

	[Fact]
	public void KingWalksWithTheDistanceShowsHisHardFaceSweatsAndHasFeverFrames()
	{
		Play("motorLevel=2", "oilLevel=1");
		// The sprite at the start, compared after 70 frames to show the walk animates.
		string walk = Sprite("Game/UI/King(Image)");
		Frames(70);
		Assert.NotEqual(walk, Sprite("Game/UI/King(Image)"));
		Assert.StartsWith("Texture/kingAnim", Sprite("Game/UI/King(Image)"));

		GameObject sweat = Find("Game/UI/King(Image)/Sweat(Image)");
		for (int i = 0; i < 3; i++)
		{
			// The same three flicks that reach top speed switch the king to his hard face.
			Flick(0, -50);
			Frames(15);
		}
		Assert.StartsWith("Texture/kingHardAnim", Sprite("Game/UI/King(Image)"));
		// the sweat blinks in the last 2 s before the brake, 3 s after the flick
		List<bool> shown = new List<bool>();
		// Samples the sweat each frame for 240 frames: hidden for the first 40, then blinking so
		// it is shown for 40 to 80 of them, and gone at the end.
		for (int i = 0; i < 240; i++)
		{
			shown.Add(sweat.activeSelf);
			Frames(1);
		}
		Assert.DoesNotContain(true, shown.GetRange(0, 40));
		Assert.InRange(shown.Count(s => s), 40, 80);
		Assert.False(sweat.activeSelf);

		// With feverTime at 1, SetKingFeverInit shows the first fever frame at once and
		// SetKingFever advances it on the next frame; feverTime 0 returns a non-fever sprite a
		// frame later.
		Area.Instance.feverTime = 1;
		conveyor.SetKingFeverInit();
		Assert.Equal("Texture/kingFever0", Sprite("Game/UI/King(Image)"));
		conveyor.SetKingFever();
		Frames(1);
		Assert.Equal("Texture/kingFever1", Sprite("Game/UI/King(Image)"));
		Area.Instance.feverTime = 0;
		Frames(1);
		Assert.StartsWith("Texture/king", Sprite("Game/UI/King(Image)"));
		Assert.DoesNotContain("Fever", Sprite("Game/UI/King(Image)"));
	}

	[Fact]
	public void UpgradeLevelsApplyTheirTablesDigitsAndCage()
	{
		Play(DropList("01001"));
		// Levels set directly on the Conveyor after the start take effect with no frames run.
		conveyor.motorLevel = 9;
		conveyor.oilLevel = 3;
		conveyor.cageLevel = 9;

		// Motor level 9 gives 3.0 and cage level 9 gives 50 slots, the whole dropList.
		Assert.Equal(3.0f, conveyor.GetSpeedMax());
		Assert.Equal(50, conveyor.GetDropCountMax());
		// Level 9 shows as 10: Level1 holds the 1 and Level0 the 0.
		foreach (string part in new[] { "Motor", "Cage" })
		{
			Assert.True(Find("Game/UI/Powerup/" + part + "/Level1").activeSelf);
			Assert.Equal("Texture/numA1", Sprite("Game/UI/Powerup/" + part + "/Level1"));
			Assert.Equal("Texture/numA0", Sprite("Game/UI/Powerup/" + part + "/Level0"));
		}
		// Oil level 3 shows the single digit 4, so its Level1 digit is hidden.
		Assert.False(Find("Game/UI/Powerup/Oil/Level1").activeSelf);
		Assert.Equal("Texture/numA4", Sprite("Game/UI/Powerup/Oil/Level0"));
		Assert.Equal("Texture/vessel9", Sprite("Game/UI_Move/Vessel(Image)"));
		Assert.Equal("Texture/vesselFront9", Sprite("Game/UI_Move/VesselFront(Image)"));
		// At cage level 9 slot 0 moves to (-147, -510), against (-104, -610) at level 0.
		Assert.Equal(new Vector3(-147, -510), conveyor.GetDropList()[0].transform.localPosition);
	}

	[Theory]
	[InlineData(0, -1, true)]
	[InlineData(-20, -20, true)]
	[InlineData(30, -10, false)]
	[InlineData(0, 40, false)]
	public void OnlyAMostlyVerticalDownwardDragFlicks(float dx, float dy, bool flicks)
	{
		// With no level prefs the belt's speed stays at or under 0.05 unless a flick takes.
		Play();
		Flick(dx, dy);
		Frames(15);
		// Any se line counts: a flick plays one, a sideways or upward drag none.
		Assert.Equal(flicks, output.ToString().Contains("play Sound/se"));
		Assert.Equal(flicks, conveyor.GetSpeed() > 0.05f);
	}

	[Fact]
	public void SpeedStaysBetweenTheLevelsMinimumAndMaximumAndTheBeltStopsAtTheGoal()
	{
		// Starting at 4.9 with motor 2, the goal at 5 is reached inside the 300-frame cap.
		Play("meter=4.9", "motorLevel=2");
		List<float> speeds = new List<float>();
		// Flicks every 10 frames to keep pushing for top speed until the mode leaves move.
		for (int i = 0; conveyor.GetMode() == Conveyor.Mode.move && i < 300; i++)
		{
			if (i % 10 == 0)
			{
				Flick(0, -50);
			}
			speeds.Add(conveyor.GetSpeed());
			Frames(1);
		}
		// Repeated flicks never push past 0.8 nor let it sink below 0.15.
		Assert.Equal(0.15f, speeds.Min());
		Assert.Equal(0.8f, speeds.Max());

		Assert.Equal(Conveyor.Mode.stop, conveyor.GetMode());
		// The meter stops at exactly 5 and the speed drops to 0.
		Assert.Equal(5f, conveyor.GetMeter());
		Assert.Equal(0f, conveyor.GetSpeed());
		// Once stopped, a flick and 60 frames leave the meter where it is.
		Flick(0, -50);
		Frames(60);
		Assert.Equal(5f, conveyor.GetMeter());
	}

	[Fact]
	public void AFullCageSoundsTheFailureAndGivesDroppingBaggageNoSlot()
	{
		// Five full slots fill the five that cage level 0 allows.
		Play(DropList("01001", "01001", "01001", "01001", "01001"));
		Flick(0, -50);
		Frames(1);
		// A flick with the cage full plays se6 on its first frame.
		Assert.Contains("play Sound/se6", output.ToString());

		Baggage baggage = conveyor.MoveBaggage(5, 1);
		// 360 frames, about as long as the dropping test's ride, let it reach the cage and find no
		// free slot.
		Frames(360);
		Assert.DoesNotContain(baggage, conveyor.GetBaggageMoveList());
		Assert.DoesNotContain(baggage, conveyor.GetDropList());
		// The count stays 5.
		Assert.Equal(5, conveyor.GetDropCount());
	}

	[Fact]
	public void LevelsOutsideZeroToNineAreIgnored()
	{
		// Known levels to compare against after the out-of-range writes.
		Play("motorLevel=2", "oilLevel=1", "cageLevel=3");
		foreach (int level in new[] { -1, 10 })
		{
			// Both -1 and 10 are written to each level in turn.
			conveyor.motorLevel = level;
			conveyor.oilLevel = level;
			conveyor.cageLevel = level;
		}
		// All three keep their launch values, and the speed, slot count, cage digit and vessel
		// sprite still follow them.
		Assert.Equal(new[] { 2, 1, 3 }, new[] { conveyor.motorLevel, conveyor.oilLevel, conveyor.cageLevel });
		Assert.Equal(0.8f, conveyor.GetSpeedMax());
		Assert.Equal(20, conveyor.GetDropCountMax());
		Assert.Equal("Texture/numA4", Sprite("Game/UI/Powerup/Cage/Level0"));
		Assert.Equal("Texture/vessel3", Sprite("Game/UI_Move/Vessel(Image)"));
	}
}
