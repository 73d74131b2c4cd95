/*
 * Shows a hero or heroine image that idles by toggling between two frames every second. Every
 * 10–14 seconds it switches to a different pose id, picked at random from the current chapter's
 * list in SettingData. SetSword starts a sword swing made of two 10-frame phases, and pose
 * switching is held off until the swing ends. Sprites come from ResourceSprite lists indexed as
 * [id][frame].
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

public class Brave : MonoBehaviour
{
	public enum Type
	{
		hero,
		heroine,
	}

	/// <summary>
	/// Hero and heroine pose ids are numbered separately, and each set indexes its own sprite list.
	/// </summary>
	public const int HERO_SMAPHO = 0;
	public const int HERO_MEAL = 1;
	public const int HERO_SIESTA = 2;
	public const int HERO_DATE = 3;
	public const int HERO_DOGWALK = 4;
	public const int HERO_READ = 5;
	public const int HERO_TV = 6;
	public const int HERO_GAME = 7;

	public const int HEROINE_SMAPHO = 0;
	public const int HEROINE_MEAL = 1;
	public const int HEROINE_SIESTA = 2;
	public const int HEROINE_DATE = 3;
	public const int HEROINE_BATHTIME = 4;
	public const int HEROINE_PACK = 5;
	public const int HEROINE_KARAOKE = 6;
	public const int HEROINE_ESTHETIC = 7;

	public Type type;

	private MainManager mm;
	private ResourceSprite rs;

	private int id;
	public int level;
	private float time;
	private float nextTime;
	private float moveTime;
	private int spriteNum;
	private Sprite[] spriteList;

	private UnityEngine.UI.Image braveImage;
	private UnityEngine.UI.Image swordImage;
	private UnityEngine.UI.Image swordFImage;
	private int shakeCount;
	/// <summary>
	/// -1 means no swing is running; 0 and 1 are the two swing phases.
	/// </summary>
	private int shakeNum = -1;

	void Start()
	{
		mm = MainManager.Instance;
		rs = ResourceSprite.Instance;
		braveImage = transform.FindChild("Brave(Image)").GetComponent<UnityEngine.UI.Image>();
		swordImage = transform.FindChild("Sword(Image)").GetComponent<UnityEngine.UI.Image>();
		swordFImage = transform.FindChild("SwordF(Image)").GetComponent<UnityEngine.UI.Image>();

		/* 表示 */
		if (type == Type.hero){
			List<int> idList = SettingData.heroIdList[mm.chapter];
			// Random.Range with int bounds excludes the maximum, so any entry in the list can be
			// chosen.
			id = idList[UnityEngine.Random.Range(0, idList.Count)];
			braveImage.sprite = rs.heroList[id][spriteNum];
			braveImage.SetNativeSize();
		}else if (type == Type.heroine){
			List<int> idList = SettingData.heroineIdList[mm.chapter];
			id = idList[UnityEngine.Random.Range(0, idList.Count)];
			braveImage.sprite = rs.heroineList[id][spriteNum];
			braveImage.SetNativeSize();
		}

		swordImage.gameObject.SetActive(false);
		swordFImage.gameObject.SetActive(false);
	}

	void Update()
	{
		moveTime += Time.deltaTime;
		time += Time.deltaTime;

		/* 切り替え */
		if (time >= nextTime && shakeNum == -1){
			time = 0;
			nextTime = 10 + UnityEngine.Random.Range(0, 5);

			moveTime = 0f;
			spriteNum = 0;

			if (type == Type.hero){
				List<int> idList = new List<int>(SettingData.heroIdList[mm.chapter]);
				// The current id is removed so the new pick is always different, which means the
				// chapter list needs at least two ids.
				idList.Remove(id);
				id = idList[UnityEngine.Random.Range(0, idList.Count)];
				braveImage.sprite = rs.heroList[id][spriteNum];
				braveImage.SetNativeSize();
			}else if (type == Type.heroine){
				List<int> idList = new List<int>(SettingData.heroineIdList[mm.chapter]);
				idList.Remove(id);
				id = idList[UnityEngine.Random.Range(0, idList.Count)];
				braveImage.sprite = rs.heroineList[id][spriteNum];
				braveImage.SetNativeSize();
			}
		}else if (moveTime >= 1f){
			moveTime = 0f;
			spriteNum = (spriteNum + 1) % 2;

			if (type == Type.hero){
				braveImage.sprite = rs.heroList[id][spriteNum];
				braveImage.SetNativeSize();
			}else if (type == Type.heroine){
				braveImage.sprite = rs.heroineList[id][spriteNum];
				braveImage.SetNativeSize();
			}
		}

		/* 剣振る */
		if (shakeNum >= 0){
			bool ok = false;
			if (shakeNum == 0){
				if (shakeCount == 0){
					ok = true;
					swordImage.gameObject.SetActive(true);
					swordFImage.gameObject.SetActive(false);
				}else if (shakeCount == 10){
					shakeNum = 1;
					shakeCount = 0;
				}
			}
			if (shakeNum == 1){
				if (shakeCount == 0){
					ok = true;
					swordFImage.gameObject.SetActive(true);
				}else if (shakeCount == 10){
					shakeNum = -1;
					swordImage.gameObject.SetActive(false);
					swordFImage.gameObject.SetActive(false);
				}
			}

			// ok is set only on the first frame of a phase, and shakeNum doubles as the frame
			// index within the chosen sword sprite set.
			if (ok){	
				if (type == Type.hero){
					if (id == HERO_DATE){
						swordImage.sprite = rs.heroSwordList[1][shakeNum];
					}else{
						swordImage.sprite = rs.heroSwordList[0][shakeNum];
					}
				}else if (type == Type.heroine){
					if (id == HEROINE_BATHTIME || id == HEROINE_ESTHETIC || id == HEROINE_DATE){
						swordImage.sprite = rs.heroineSwordList[0][shakeNum];
					}else{
						swordImage.sprite = rs.heroineSwordList[1][shakeNum];
					}
				}
			}
			shakeCount++;
		}
	}

	/// <summary>
	/// Calling this again in the middle of a swing restarts it from phase 0.
	/// </summary>
	public void SetSword()
	{
		shakeNum = 0;
		shakeCount = 0;
	}
}
