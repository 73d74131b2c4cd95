/*
 * Loads every shared sprite once, in Awake, from Resources under Texture/ and keeps them in public
 * fields read through Instance. A single sprite uses its name as the asset name. LoadList appends
 * the index, and LoadTable appends the row, an underscore and the index, so heroList[3][1] is
 * Texture/hero3_1. A name with no asset leaves that entry null rather than failing.
 */
using UnityEngine;

/// <summary>
/// Every sprite the scripts share, loaded by name from Resources/Texture when the game wakes. Lists
/// indexed by an id hold one entry per id, in id order.
/// </summary>
public class ResourceSprite : MonoBehaviour
{
	public static ResourceSprite Instance;

	// モンスター (id 0-16)
	public Sprite[] monsterFireList;
	public Sprite[] monsterWaterList;
	public Sprite[] monsterSilhouetteList;
	// ボス (indexed by boss id 17-21; 0-16 stay empty)
	public Sprite[] monsterBossList;

	// 数字
	public Sprite[] numAList;
	// 宝 (goods id 0-25)
	public Sprite[] itemList;
	// 檻 (cage level 0-9)
	public Sprite[] vesselList;
	public Sprite[] vesselFrontList;

	// 王様
	public Sprite[] kingAnimList;
	public Sprite[] kingHardAnimList;
	public Sprite[] kingFeverList;

	// 勇者 [id][frame]
	public Sprite[][] heroList;
	public Sprite[][] heroineList;
	// 剣 [set][frame]
	public Sprite[][] heroSwordList;
	public Sprite[][] heroineSwordList;

	// バトル
	public Sprite[] battleAttackList;
	public Sprite[] battleKingList;
	public Sprite[] battleOkanList;
	public Sprite[] battlePunchList;
	// [player][image]
	public Sprite[][] battleCharaAllList;

	public Sprite treasure;
	public Sprite sign_fire;
	public Sprite sign_water;
	public Sprite sign_other;
	public Sprite effOK1;
	public Sprite effOK2;
	public Sprite effOK3;
	public Sprite effOK4;
	public Sprite effNG1;
	public Sprite effNG2;
	public Sprite effNG3;
	public Sprite effNG4;
	public Sprite collection_fire;
	public Sprite collection_water;
	public Sprite monster_17;
	public Sprite monster_18;
	public Sprite monster_19;
	public Sprite monster_20;
	public Sprite monster_21;
	public Sprite battleTrap0;
	public Sprite battleTrap1;
	public Sprite battleDokkiri;
	public Sprite battleCore;
	public Sprite battleBlow;
	public Sprite battleExplosion;
	public Sprite battleBarrier;
	public Sprite battleMeteo;
	public Sprite battleZan;
	public Sprite battleKingAttack0;
	public Sprite battleKingAttack1;
	public Sprite battleKingAttack2;

	void Awake ()
	{
		Instance = this;

		monsterFireList = LoadList ("monsterFire", 17);
		monsterWaterList = LoadList ("monsterWater", 17);
		monsterSilhouetteList = LoadList ("monsterSilhouette", 17);
		// Twenty-two entries, so a boss id indexes the array directly. Only the ids from
		// Baggage.ID_MONSTER_17 to ID_MONSTER_21 are loaded, each named monsterBoss plus the id,
		// and every other index stays null. Those ids must be below 22.
		monsterBossList = new Sprite[22];
		for (int id = Baggage.ID_MONSTER_17; id <= Baggage.ID_MONSTER_21; id++) {
			monsterBossList [id] = Load ("monsterBoss" + id);
		}

		numAList = LoadList ("numA", 10);
		// One sprite per goods entry in SettingData, the same length as Area's itemStageInList, so
		// one goods id indexes both.
		itemList = LoadList ("item", SettingData.collectionGoodsList.Length);
		// One cage sprite per entry of SettingData.dropCountMaxList; the front list has the same
		// length, so one level indexes both.
		vesselList = LoadList ("vessel", SettingData.dropCountMaxList.Length);
		vesselFrontList = LoadList ("vesselFront", SettingData.dropCountMaxList.Length);

		kingAnimList = LoadList ("kingAnim", 4);
		// Sized from kingAnimList, so it has to load after it; both hold four frames.
		kingHardAnimList = LoadList ("kingHardAnim", kingAnimList.Length);
		kingFeverList = LoadList ("kingFever", 3);

		// Eight rows of two frames each, hero0_0 to hero7_1.
		heroList = LoadTable ("hero", 8, 2);
		heroineList = LoadTable ("heroine", 8, 2);
		heroSwordList = LoadTable ("heroSword", 2, 2);
		heroineSwordList = LoadTable ("heroineSword", 2, 2);

		battleAttackList = LoadList ("battleAttack", 3);
		battleKingList = LoadList ("battleKing", 8);
		battleOkanList = LoadList ("battleOkan", 2);
		battlePunchList = LoadList ("battlePunch", 2);
		// Two rows of six, from battleChara0_0 to battleChara1_5.
		battleCharaAllList = LoadTable ("battleChara", 2, 6);

		treasure = Load ("treasure");
		sign_fire = Load ("sign_fire");
		sign_water = Load ("sign_water");
		sign_other = Load ("sign_other");
		effOK1 = Load ("effOK1");
		effOK2 = Load ("effOK2");
		effOK3 = Load ("effOK3");
		effOK4 = Load ("effOK4");
		effNG1 = Load ("effNG1");
		effNG2 = Load ("effNG2");
		effNG3 = Load ("effNG3");
		effNG4 = Load ("effNG4");
		collection_fire = Load ("collection_fire");
		collection_water = Load ("collection_water");
		monster_17 = Load ("monster_17");
		monster_18 = Load ("monster_18");
		monster_19 = Load ("monster_19");
		monster_20 = Load ("monster_20");
		monster_21 = Load ("monster_21");
		battleTrap0 = Load ("battleTrap0");
		battleTrap1 = Load ("battleTrap1");
		battleDokkiri = Load ("battleDokkiri");
		battleCore = Load ("battleCore");
		battleBlow = Load ("battleBlow");
		battleExplosion = Load ("battleExplosion");
		battleBarrier = Load ("battleBarrier");
		battleMeteo = Load ("battleMeteo");
		battleZan = Load ("battleZan");
		battleKingAttack0 = Load ("battleKingAttack0");
		battleKingAttack1 = Load ("battleKingAttack1");
		battleKingAttack2 = Load ("battleKingAttack2");
	}

	private Sprite Load (string name)
	{
		return Resources.Load<Sprite> ("Texture/" + name);
	}

	/// <summary>
	/// The count sets the array length whether or not the assets exist; LoadList("numA", 10) asks
	/// for numA0 through numA9.
	/// </summary>
	private Sprite[] LoadList (string name, int count)
	{
		Sprite[] list = new Sprite[count];
		for (int i = 0; i < count; i++) {
			list [i] = Load (name + i);
		}
		return list;
	}

	/// <summary>
	/// Each row is a LoadList under the name plus the row and an underscore, so every row has the
	/// same count.
	/// </summary>
	private Sprite[][] LoadTable (string name, int rows, int count)
	{
		Sprite[][] table = new Sprite[rows][];
		for (int i = 0; i < rows; i++) {
			table [i] = LoadList (name + i + "_", count);
		}
		return table;
	}
}
