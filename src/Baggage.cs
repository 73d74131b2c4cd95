/*
 * Wraps one on-screen item, either a monster or a treasure, that keeps an id and a colour. Set
 * picks the matching sprite from ResourceSprite and pushes it into both the SpriteRenderer and the
 * UI Image. The item also carries a distance value and an optional special entry, which SetSpecial
 * looks up by id in SettingData.collectionGoodsList. The static helpers map chapters 0–4 to the
 * boss ids 17–21 and tell whether an id is a boss.
 */
using UnityEngine;
using System.Collections;
using System.Xml.Serialization;

public class Baggage : MonoBehaviour
{
	/// <summary>
	/// Ids 0–16 are regular monsters drawn in a red or blue variant, and ids 17–21 are bosses; Set
	/// uses the id directly as an index into the ResourceSprite lists.
	/// </summary>
	public const int ID_MONSTER_0 = 0;
	public const int ID_MONSTER_1 = 1;
	public const int ID_MONSTER_2 = 2;
	public const int ID_MONSTER_3 = 3;
	public const int ID_MONSTER_4 = 4;
	public const int ID_MONSTER_5 = 5;
	public const int ID_MONSTER_6 = 6;
	public const int ID_MONSTER_7 = 7;
	public const int ID_MONSTER_8 = 8;
	public const int ID_MONSTER_9 = 9;
	public const int ID_MONSTER_10 = 10;
	public const int ID_MONSTER_11 = 11;
	public const int ID_MONSTER_12 = 12;
	public const int ID_MONSTER_13 = 13;
	public const int ID_MONSTER_14 = 14;
	public const int ID_MONSTER_15 = 15;
	public const int ID_MONSTER_16 = 16;
	public const int ID_MONSTER_17 = 17;
	public const int ID_MONSTER_18 = 18;
	public const int ID_MONSTER_19 = 19;
	public const int ID_MONSTER_20 = 20;
	public const int ID_MONSTER_21 = 21;

	public const int ID_TREASURE = 30;

	/// <summary>
	/// Set has no case for ids 50–52, so they get a null sprite here; Car.Set is where they map to
	/// sign sprites.
	/// </summary>
	public const int ID_MONSTER_FIRE = 50;
	public const int ID_MONSTER_WATER = 51;
	public const int ID_OTHER = 52;

	public const int COLOR_RED = 1;
	public const int COLOR_BLUE = 2;
	public const int COLOR_BLACK = 0;

	public const int STATE_NONE = 0;
	public const int STATE_MOVE = 1;
	public const int STATE_DROP = 2;
	public const int STATE_TO_DROP_1 = 3;
	public const int STATE_TO_DROP_2 = 4;
	public const int STATE_TO_LEAVE_FROM_MOVE = 5;
	public const int STATE_TO_LEAVE_FROM_DROP = 6;
	public const int STATE_TO_LEAVE_FROM_FEVER = 7;

	private int id;
	private int color;
	private float distance;
	/// <summary>
	/// Stays null until SetSpecial finds a matching entry, and ResetSpecial sets it back to null.
	/// </summary>
	private Hashtable special;
	[HideInInspector]
	public int toDropAnim;
	[HideInInspector]
	public bool fever;

	public int GetId()
	{
		return id;
	}

	public int GetColor()
	{
		return color;
	}

	public void Set(int id, int color)
	{
		this.id = id;
		this.color = color;

		// The sprite stays null for ids outside the switch and for regular monsters whose colour
		// is neither red nor blue (for example COLOR_BLACK), so both renderers are cleared.
		Sprite sprite = null;
		switch (id){
		case ID_MONSTER_0:
		case ID_MONSTER_1:
		case ID_MONSTER_2:
		case ID_MONSTER_3:
		case ID_MONSTER_4:
		case ID_MONSTER_5:
		case ID_MONSTER_6:
		case ID_MONSTER_7:
		case ID_MONSTER_8:
		case ID_MONSTER_9:
		case ID_MONSTER_10:
		case ID_MONSTER_11:
		case ID_MONSTER_12:
		case ID_MONSTER_13:
		case ID_MONSTER_14:
		case ID_MONSTER_15:
		case ID_MONSTER_16:
			if (color == COLOR_RED){
				// Indexing by id means the fire and water lists need at least 17 entries, and the
				// boss list below needs at least 22 because it is indexed at 17–21.
				sprite = ResourceSprite.Instance.monsterFireList[id];
			}else if (color == COLOR_BLUE){
				sprite = ResourceSprite.Instance.monsterWaterList[id];
			}
			break;
		case ID_MONSTER_17:
		case ID_MONSTER_18:
		case ID_MONSTER_19:
		case ID_MONSTER_20:
		case ID_MONSTER_21:
			sprite = ResourceSprite.Instance.monsterBossList[id];
			break;

		case ID_TREASURE:
			sprite = ResourceSprite.Instance.treasure;
			break;
		}

		// Both a SpriteRenderer and a UI Image must be on this object, because GetComponent
		// returns null when a component is absent.
		GetComponent<SpriteRenderer>().sprite = sprite;
		GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		GetComponent<UnityEngine.UI.Image>().SetNativeSize();
	}

	public float GetDistance()
	{
		return distance;
	}

	public void SetDistance(float distance)
	{
		this.distance = distance;
	}

	public Hashtable GetSpecial()
	{
		return special;
	}

	public void SetSpecial(int sId)
	{
		// A linear scan where the first entry whose boxed "id" equals sId wins; if nothing
		// matches, special keeps whatever value it already had.
		for (int i=0; i<SettingData.collectionGoodsList.Length; i++){
			int id = (int)SettingData.collectionGoodsList[i]["id"];
			if (id == sId){
				special = SettingData.collectionGoodsList[i];
				return;
			}
		}
	}

	public void ResetSpecial()
	{
		special = null;
	}

	public static int GetBossId(int chapter)
	{
		switch (chapter){
		case 0: return ID_MONSTER_17;
		case 1: return ID_MONSTER_18;
		case 2: return ID_MONSTER_19;
		case 3: return ID_MONSTER_20;
		case 4: return ID_MONSTER_21;
		}
		// A chapter outside 0–4 falls back to the first boss, so chapter 5 returns 17.
		return ID_MONSTER_17; // error
	}

	public static bool IsBoss(int id)
	{
		switch (id){
		case ID_MONSTER_17: return true;
		case ID_MONSTER_18: return true;
		case ID_MONSTER_19: return true;
		case ID_MONSTER_20: return true;
		case ID_MONSTER_21: return true;
		default: return false;
		}
	}
}
