/*
 * Shows a sign on the "Sign(Image)" child. Ids 0–16 show a monster as a silhouette, in red or in
 * blue; ids 50–52 show the fire, water or other sign. The sprite is sized to its native size and
 * then scaled per monster.
 */
using UnityEngine;

public class Car : MonoBehaviour
{
	private int id;
	private int color;

	public int GetId()
	{
		return id;
	}

	public int GetColor()
	{
		return color;
	}

	/// <summary>
	/// color defaults to 0, which is COLOR_BLACK, so monsters show as silhouettes unless a colour
	/// is given; ids not in the switch, such as bosses or treasure, leave the sprite null.
	/// </summary>
	public void Set(int id, int color = 0)
	{
		this.id = id;
		this.color = color;

		Sprite sprite = null;
		switch (id){
		case Baggage.ID_MONSTER_0:
		case Baggage.ID_MONSTER_1:
		case Baggage.ID_MONSTER_2:
		case Baggage.ID_MONSTER_3:
		case Baggage.ID_MONSTER_4:
		case Baggage.ID_MONSTER_5:
		case Baggage.ID_MONSTER_6:
		case Baggage.ID_MONSTER_7:
		case Baggage.ID_MONSTER_8:
		case Baggage.ID_MONSTER_9:
		case Baggage.ID_MONSTER_10:
		case Baggage.ID_MONSTER_11:
		case Baggage.ID_MONSTER_12:
		case Baggage.ID_MONSTER_13:
		case Baggage.ID_MONSTER_14:
		case Baggage.ID_MONSTER_15:
		case Baggage.ID_MONSTER_16:
			if (color == Baggage.COLOR_BLACK){
				sprite = ResourceSprite.Instance.monsterSilhouetteList[id];
			}else if (color == Baggage.COLOR_RED){
				sprite = ResourceSprite.Instance.monsterFireList[id];
			}else if (color == Baggage.COLOR_BLUE){
				sprite = ResourceSprite.Instance.monsterWaterList[id];
			}
			break;
		case Baggage.ID_MONSTER_FIRE:
			sprite = ResourceSprite.Instance.sign_fire;
			break;
		case Baggage.ID_MONSTER_WATER:
			sprite = ResourceSprite.Instance.sign_water;
			break;
		case Baggage.ID_OTHER:
			sprite = ResourceSprite.Instance.sign_other;
			break;
		}

		transform.FindChild("Sign(Image)").GetComponent<UnityEngine.UI.Image>().sprite = sprite;
		transform.FindChild("Sign(Image)").GetComponent<UnityEngine.UI.Image>().SetNativeSize();
		transform.FindChild("Sign(Image)").transform.localScale = Vector2.one * GetMonsterScale(id);
	}

	/// <summary>
	/// Only ids 14–16 are shrunk, so id 15 gets a scale of 0.8 on x and y, and every other id stays
	/// at 1.
	/// </summary>
	private float GetMonsterScale(int id)
	{
		switch (id){
		case Baggage.ID_MONSTER_14: return 0.9f;
		case Baggage.ID_MONSTER_15: return 0.8f;
		case Baggage.ID_MONSTER_16: return 0.9f;
		}
		return 1f;
	}
}
