/*
 * Drives a conveyor whose state follows from one travelled distance, dMeter. Update turns flick
 * acceleration, braking and the motor and oil level limits into a speed, advances dMeter, and from
 * it repositions the belt segments, the moving baggage and the king sprite. Baggage comes from a
 * fixed pool and is tracked by toDropAnim: 0 free, 1 on the belt, 2 resting in the cage, 3 waiting
 * for a tween, 4 tweening. A piece that passes behind the belt start drops into a random free cage
 * slot. Start must run before the level setters, because they use area and rs.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Conveyor : MonoBehaviour
{
	// モーター、オイルの明滅時間
	const float MOTOR_TEXT_MAX_TIME = 5;
	/// <summary>
	/// Also a threshold in Update: the sweat blink starts once the remaining no-brake time and
	/// max-speed hold time are both at most this many seconds.
	/// </summary>
	const float OIL_TEXT_MAX_TIME = 2;
	// 他クラス参照用変数
	private MainManager mm;
	private ResourceSprite rs;
	private Area area;

	[HideInInspector]
	public
	enum Mode
	{
		/// <summary>
		/// stop refreshes positions without moving; move integrates speed and distance; none makes
		/// Update return at once.
		/// </summary>
		stop,
		move,
		none,
	}

	Mode mode;

	/// <summary>
	/// Frames since the last SetMode call.
	/// </summary>
	int count;
	/// <summary>
	/// Distance travelled, kept as a double. Positions are derived from it in local z units by
	/// dividing by 0.0017.
	/// </summary>
	double dMeter;
	// 速度
	float speed;
	// 加速度
	float accel;
	/// <summary>
	/// speed_min and speed_max come from the motor level. accel_brake comes from the oil level and
	/// is added to speed each frame once the no-brake window has run out.
	/// </summary>
	float speed_min;
	float speed_max;
	float accel_brake;
	// 限界点に達する時間
	float continuation_max_time;
	/// <summary>
	/// Number of occupied cage slots; the cage is full when it equals dropCount_max, which comes
	/// from the cage level.
	/// </summary>
	int dropCount;
	int dropCount_max;
	// ベルト
	List<GameObject> beltList;
	// 手荷物
	List<Baggage> baggageList;
	/// <summary>
	/// Pieces currently on the belt, in the order they were placed.
	/// </summary>
	List<Baggage> baggageMoveList;
	/// <summary>
	/// Fixed-length slot array in which null marks an empty slot; the index decides where a piece
	/// sits in the cage layout.
	/// </summary>
	List<Baggage> dropBaggageList;

	// オイルレベル用
	float max_time;
	/// <summary>
	/// max_time counts down a hold at speed_max that starts when speed reaches the cap.
	/// noBrake_time is set to 3 by AddAccel, and while it is positive accel_brake is not applied.
	/// </summary>
	float noBrake_time;
	// 明滅タイマー
	float motor_text_time;
	/// <summary>
	/// Each blink runs for its text time; when it ends, the matching non_time sets a 3-second pause
	/// before that blink can start again.
	/// </summary>
	float oil_text_time;
	float motor_text_non_time;
	float oil_text_non_time;

	// 加速を行った
	bool flick_flag;
	// 加速を行ったがまだモーターレベルの効果は得られていない
	bool motor_flick_flag;

	int _motorLevel;

	/// <summary>
	/// Values outside the SettingData table are ignored, so the previous level and limits remain.
	/// The HUD shows the level one-based: level 3 shows "4", and level 9 uses the second digit
	/// object to show "10".
	/// </summary>
	public int motorLevel {
		get { return _motorLevel; }
		set { 
			if (value < 0) {
				return;
			}
			if (value >= SettingData.speedMaxLevelList.Length) {
				return;
			}
			_motorLevel = value;

			speed_max = SettingData.speedMaxLevelList [value];
			speed_min = SettingData.speedMinLevelList [value];
			if (_motorLevel == 9) {
				area.transform.parent.FindChild ("UI/Powerup/Motor/Level1").gameObject.SetActive (true);
				area.transform.parent.FindChild ("UI/Powerup/Motor/Level1").GetComponent<Image> ().sprite = rs.numAList [1];
				area.transform.parent.FindChild ("UI/Powerup/Motor/Level0").GetComponent<Image> ().sprite = rs.numAList [0];
			} else {
				area.transform.parent.FindChild ("UI/Powerup/Motor/Level1").gameObject.SetActive (false);
				area.transform.parent.FindChild ("UI/Powerup/Motor/Level0").GetComponent<Image> ().sprite = rs.numAList [_motorLevel + 1];
			}
		} 
	}

	int _oilLevel;

	/// <summary>
	/// Same range check and one-based display as motorLevel; it also sets the braking term and the
	/// length of the max-speed hold.
	/// </summary>
	public int oilLevel {
		get { return _oilLevel; }
		set { 
			if (value < 0) {
				return;
			}
			if (value >= SettingData.accelBrakeLevelList.Length) {
				return;
			}
			_oilLevel = value;
			accel_brake = SettingData.accelBrakeLevelList [_oilLevel];
			continuation_max_time = SettingData.continuationMaxTimeLevelList [_oilLevel];

			if (_oilLevel == 9) {
				area.transform.parent.FindChild ("UI/Powerup/Oil/Level1").gameObject.SetActive (true);
				area.transform.parent.FindChild ("UI/Powerup/Oil/Level1").GetComponent<Image> ().sprite = rs.numAList [1];
				area.transform.parent.FindChild ("UI/Powerup/Oil/Level0").GetComponent<Image> ().sprite = rs.numAList [0];
			} else {
				area.transform.parent.FindChild ("UI/Powerup/Oil/Level1").gameObject.SetActive (false);
				area.transform.parent.FindChild ("UI/Powerup/Oil/Level0").GetComponent<Image> ().sprite = rs.numAList [_oilLevel + 1];
			}
		} 
	}

	int _cageLevel;

	/// <summary>
	/// Besides the drop limit, it swaps the vessel sprites to match the level and re-lays out the
	/// cage contents, because slot coordinates depend on cageLevel.
	/// </summary>
	public int cageLevel {
		get { return _cageLevel; }
		set { 
			if (value < 0) {
				return;
			}
			if (value >= SettingData.dropCountMaxList.Length) {
				return;
			}
			_cageLevel = value;
			dropCount_max = SettingData.dropCountMaxList [value];

			if (_cageLevel == 9) {
				area.transform.parent.FindChild ("UI/Powerup/Cage/Level1").gameObject.SetActive (true);
				area.transform.parent.FindChild ("UI/Powerup/Cage/Level1").GetComponent<Image> ().sprite = rs.numAList [1];
				area.transform.parent.FindChild ("UI/Powerup/Cage/Level0").GetComponent<Image> ().sprite = rs.numAList [0];
			} else {
				area.transform.parent.FindChild ("UI/Powerup/Cage/Level1").gameObject.SetActive (false);
				area.transform.parent.FindChild ("UI/Powerup/Cage/Level0").GetComponent<Image> ().sprite = rs.numAList [_cageLevel + 1];
			}

			area.transform.parent.FindChild ("UI_Move/Vessel(Image)").GetComponent<Image> ().sprite = rs.vesselList [_cageLevel];
			area.transform.parent.FindChild ("UI_Move/Vessel(Image)").GetComponent<Image> ().SetNativeSize ();
			area.transform.parent.FindChild ("UI_Move/VesselFront(Image)").GetComponent<Image> ().sprite = rs.vesselFrontList [_cageLevel];
			area.transform.parent.FindChild ("UI_Move/VesselFront(Image)").GetComponent<Image> ().SetNativeSize ();
			SetDropBaggagePosition ();
		}
	}
		
	void Start ()
	{
		mm = MainManager.Instance;
		rs = ResourceSprite.Instance;
		area = Area.Instance;
		dMeter = PlayerPrefs.GetFloat ("meter");
		kingTurnMeter = (float)dMeter;

		beltList = new List<GameObject> ();
		baggageMoveList = new List<Baggage> ();
		baggageList = new List<Baggage> ();
		// Sized for the largest cage level (index 9) and filled with nulls so slots can be
		// assigned by index. Smaller cages use only the first dropCountMaxList[cageLevel] slots.
		dropBaggageList = new List<Baggage> (SettingData.dropCountMaxList [9]);
		for (int i = 0; i < dropBaggageList.Capacity; i++) {
			dropBaggageList.Add (null);
		}

		MakeBelt ();
		SetBeltPosition ();

		MakeBaggage ();

		// Saved as 5 chars per slot: 2-digit id, 2-digit special id, 1-digit color. "ee000" marks an
		// empty slot. The string must hold Capacity*5 chars or Substring throws.
		string dropListString = PlayerPrefs.GetString ("dropList");
		if (!string.IsNullOrEmpty (dropListString)) {
			for (int i = 0; i < dropBaggageList.Capacity; i++) {
				string data = dropListString.Substring (i * 5, 5);
				if (data != "ee000") {
					int id = int.Parse (data.Substring (0, 2));
					int specialId = int.Parse (data.Substring (2, 2));
					int color = int.Parse (data.Substring (4, 1));
					// Flags the treasure's specialId in area.itemStageInList.
					if (id == Baggage.ID_TREASURE) {
						area.itemStageInList [specialId] = true;
					}
					// A pool piece is put on the belt and then moved straight into slot i with
					// state 2, so it is placed without a tween.
					Baggage baggage = MoveBaggage (id, color, specialId);
					RemoveBaggageAddDropBaggageInit (baggage, i);
				}
			}
		} 
	
		// Applied after the cage is restored, so the cageLevel setter lays out the restored
		// pieces. GetInt returns 0 for a missing key.
		motorLevel = PlayerPrefs.GetInt ("motorLevel");
		oilLevel = PlayerPrefs.GetInt ("oilLevel");
		cageLevel = PlayerPrefs.GetInt ("cageLevel");

		SetMode (Mode.stop);
	}
	
	void Update ()
	{
		if (mode == Mode.none) {
			return;
		}
		bool rep;
		// When the goal is reached, mode changes to stop and rep reruns the switch, so the stop
		// branch also runs in the same frame.
		do {
			rep = false;
			switch (mode) {
			case Mode.stop:
				SetBeltPosition ();
				SetBaggagePosition ();
				SetKing ();
				break;
			case Mode.move:
				// Decay is per frame and not scaled by deltaTime, so a flick's 0.04 falls to 0
				// after about 14 frames.
				accel += -0.003f;
				if (accel < 0) {
					accel = 0;
				}
				speed += accel * (Time.deltaTime * 60);

				if (noBrake_time > 0) {
					noBrake_time -= Time.deltaTime;
					if (noBrake_time < 0) {
						noBrake_time = 0;
					}
				} else {
					speed += accel_brake * (Time.deltaTime * 60);
				}

				// Reaching the cap starts a hold of continuation_max_time seconds, unless a hold
				// is already counting down.
				if (speed < speed_min) {
					speed = speed_min;
				} else if (speed >= speed_max) {
					speed = speed_max;
					if (max_time == 0) {
						max_time = continuation_max_time;
					}
				}
			
				// While the hold lasts, speed stays pinned at speed_max whatever the brake did
				// this frame.
				if (max_time > 0) {
					max_time -= Time.deltaTime;
					if (max_time < 0) {
						max_time = 0;
					}
					speed = speed_max;
				}
				
				if (area.feverCarFlag) {
					speed = area.feverSpeed;
				}

				// 進むスピードをあげる場合は下の式の2つ目の値（0.0017）を大きくする
				dMeter += speed * (Time.deltaTime * 60) * 0.0017f;
				if (dMeter >= area.GetGoalMeter ()) {
					dMeter = area.GetGoalMeter ();
					speed = 0;
					SetMode (Mode.stop);
					rep = true;
				}
				SetBeltPosition ();
				SetBaggagePosition ();
				SetKing ();

				// A piece with negative z has passed behind the belt start. It drops into the
				// cage, resets the combo and, if it carried fever, lowers the fever count. i-- is
				// needed because removing it from baggageMoveList shifts the next piece into index
				// i.
				for (int i = 0; i < baggageMoveList.Count; i++) {
					Baggage baggage = baggageMoveList [i];
					if (baggage.transform.localPosition.z < 0) {
						RemoveBaggageAddDropBaggage (baggage, -400, 0);
						area.combo = 0;
						if (baggage.fever) {
							baggage.fever = false;
							// フィーバー回数の管理
							area.feverBaggageCount--;
						}
						i--;
					}
				}

				// Fires on the first frame that speed equals speed_max after a flick, and only
				// starts the motor blink if none is running.
				if (speed == speed_max && motor_flick_flag) {
					motor_flick_flag = false;
					if (motor_text_time == 0) {
						motor_text_time = MOTOR_TEXT_MAX_TIME;
					}
				}

				if (noBrake_time > 0 || max_time > 0) {
					if (noBrake_time <= OIL_TEXT_MAX_TIME && max_time <= OIL_TEXT_MAX_TIME && oil_text_non_time == 0 && oil_text_time == 0) {
						oil_text_time = OIL_TEXT_MAX_TIME;
					}
				}
				break;
			}
		} while (rep);

		// 加速した瞬間一度だけ実行される処理
		if (flick_flag) {
			flick_flag = false;
			// Sound choice: a full cage gives the failure sound, otherwise top speed and below top
			// speed get different conveyor sounds.
			if (dropCount == dropCount_max) {
				SoundManager.Instance.PlaySE (SoundManager.se.SE_SORTING_FAILURE);
			} else if (speed == speed_max) {
				SoundManager.Instance.PlaySE (SoundManager.se.SE_CONVEYOR_ACCESS);
			} else {
				SoundManager.Instance.PlaySE (SoundManager.se.SE_CONVEYOR_INERTIA);
			}
		}

		count++;
	}

	public Mode GetMode ()
	{
		return mode;
	}

	public void SetMode (Mode mode)
	{
		this.mode = mode;
		this.count = 0;
	}

	public float GetMeter ()
	{
		return (float)dMeter;
	}

	public float GetSpeed ()
	{
		return speed;
	}

	public float GetSpeedMax ()
	{
		return speed_max;
	}

	public void SetSpeedZero ()
	{
		speed = 0;
	}

	/// <summary>
	/// Also cancels any max-speed hold, which would otherwise pin speed back to speed_max next
	/// frame.
	/// </summary>
	public void SetSpeedToMinSpeed ()
	{
		speed = speed_min;
		max_time = 0;
	}

	public void AddAccel (Vector2 delta)
	{
		// Counts only a drag that is at least as vertical as horizontal and has negative y. It
		// sets accel rather than adding to it, opens a 3-second no-brake window, and raises the
		// flags that Update reads.
		if (Mathf.Abs (delta.y) >= Mathf.Abs (delta.x) && delta.y < 0) {
			accel = 0.04f;
			noBrake_time = 3f;
			flick_flag = true;
			motor_flick_flag = true;

		}
	}

	public void SetAccelZero ()
	{
		accel = 0;
	}


	public int GetDropCount ()
	{
		return dropCount;
	}

	public int GetDropCountMax ()
	{
		return dropCount_max;
	}

	// かご内の手荷物を取得
	public List<Baggage> GetDropList ()
	{
		// Returns the live slot list, nulls included, so changes made by a caller change the cage.
		return dropBaggageList;
	}

	// ベルト移動中の手荷物を取得
	public List<Baggage> GetBaggageMoveList ()
	{
		return baggageMoveList;
	}

	public void SetBeltPosition ()
	{
		// The 20 segments are spaced 3 units apart and wrap within max*3 = 60 units as dMeter
		// grows.
		int max = beltList.Count;
		for (int i = 0; i < max; i++) {
			GameObject belt = beltList [i];
			double setDMeter = (i * 3 - (dMeter / 0.0017f)) % (max * 3);
			// C# % keeps the dividend's sign, so the result is shifted into 0..60. For i=0 and
			// dMeter/0.0017 = 5, -5 becomes 55.
			setDMeter = ((setDMeter % (max * 3)) + (max * 3)) % (max * 3);
			belt.transform.localPosition = new Vector3 (299.8f, 0, (float)setDMeter);
		}
	}

	public void SetBaggagePosition ()
	{
		for (int i = 0; i < baggageMoveList.Count; i++) {
			Baggage baggage = baggageMoveList [i];
			// MoveBaggage sets distance to dMeter+0.09, so a new piece starts at z ≈ 0.09/0.0017 ≈
			// 52.9 and reaches z < 0 after the belt moves 0.09.
			double setDMeter = (baggage.GetDistance () - dMeter) / 0.0017f;
			baggage.transform.localPosition = new Vector3 (99.8f, 0, (float)setDMeter);
			baggage.transform.localScale = Vector3.one * 2.5f;
			// Turns each piece to face the same way as the sub camera.
			baggage.transform.forward = mm.subPersCamera.transform.forward;
		}
	}

	/// <summary>
	/// Lays out occupied slots in a grid whose row width, spacing, origin and scale depend on
	/// cageLevel. Lower rows get wider spacing and larger scale. At cage level 0, slot 7 gives x=2,
	/// y=1, position (0, -640) and scale 0.31*1.5 = 0.465.
	/// </summary>
	public void SetDropBaggagePosition ()
	{
		List<Baggage> animList = new List<Baggage> ();
		for (int i = 0; i < dropBaggageList.Count; i++) {
			Baggage baggage = dropBaggageList [i];
			if (baggage != null) {
				int width = 0;
				int x = 0;
				int y = 0;
				Vector3 pos = Vector3.zero;
				Vector3 scale = Vector3.one;
				if (cageLevel == 0) {
					width = 5;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					pos = new Vector3 ((x - 2) * 52 * (1 + 0.012f * y), -610 + (-30 * y));

					scale = Vector3.one * (0.29f + 0.02f * y) * 1.5f;
				} else if (cageLevel == 1) {
					width = 5;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					pos = new Vector3 ((x - 2) * 52 * (1 + 0.05f * y), -580 + (-52 * y));

					scale = Vector3.one * (0.29f + 0.018f * y) * 1.5f;
				} else if (cageLevel == 2) {
					width = 5;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					pos = new Vector3 ((x - 2) * 51 * (1 + 0.05f * y), -560 + (-42 * y));

					scale = Vector3.one * (0.28f + 0.018f * y) * 1.5f;
				} else if (cageLevel == 3) {
					width = 5;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					pos = new Vector3 ((x - 2) * 51 * (1 + 0.04f * y), -545 + (-40 * y));

					scale = Vector3.one * (0.27f + 0.012f * y) * 1.5f;
				} else if (cageLevel == 4) {
					width = 7;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					// Shifts this row sideways by one or more columns.
					if (y == 3) {
						x++;
					}
					pos = new Vector3 ((x - 3) * 40 * (1 + 0.03f * y), -550 + (-38 * y));

					scale = Vector3.one * (0.22f + 0.01f * y) * 1.5f;
				} else if (cageLevel == 5) {
					width = 7;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					if (y == 4) {
						x += 2;
					}
					pos = new Vector3 ((x - 3) * 40 * (1 + 0.02f * y), -535 + (-36 * y));

					scale = Vector3.one * (0.22f + 0.006f * y) * 1.5f;
				} else if (cageLevel == 6) {
					width = 7;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					pos = new Vector3 ((x - 3) * 42 * (1 + 0.02f * y), -530 + (-36 * y));

					scale = Vector3.one * (0.23f + 0.006f * y) * 1.5f;
				} else if (cageLevel == 7) {
					width = 7;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					if (y == 5) {
						x++;
					}
					pos = new Vector3 ((x - 3) * 42 * (1 + 0.02f * y), -510 + (-35 * y));

					scale = Vector3.one * (0.23f + 0.006f * y) * 1.5f;
				} else if (cageLevel == 8) {
					width = 8;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					if (y == 5) {
						x++;
					}
					pos = new Vector3 (((x - 3) * 40 - 20) * (1 + 0.02f * y), -518 + (-34 * y));

					scale = Vector3.one * (0.22f + 0.005f * y) * 1.5f;
				} else if (cageLevel == 9) {
					width = 8;
					x = i % width;
					y = Mathf.FloorToInt (i / width);
					if (y == 6) {
						x += 3;
					}
					pos = new Vector3 (((x - 3) * 42 - 21) * (1 + 0.018f * y), -510 + (-34 * y));

					scale = Vector3.one * (0.22f + 0.005f * y) * 1.5f;
				}

				// State 2 is placed at once, with its sibling index set to its grid order so draw
				// order follows the layout. State 3 gets a 0.2 s move and scale, then a squash to
				// 0.8 and back that ends in OnCompleteAnim, and becomes state 4 so the tween is
				// not restarted.
				if (baggage.toDropAnim == 2) {
					baggage.transform.localPosition = pos;
					baggage.transform.localScale = scale;
					baggage.transform.SetSiblingIndex (x + width * y);
				} else if (baggage.toDropAnim == 3) {
					baggage.toDropAnim = 4;
					iTween.MoveTo (baggage.gameObject, iTween.Hash ("position", pos, "time", 0.2f, "easetype", iTween.EaseType.linear));
					iTween.ScaleTo (baggage.gameObject, iTween.Hash ("scale", scale, "time", 0.2f, "easetype", iTween.EaseType.linear));
					iTween.ScaleTo (baggage.gameObject, iTween.Hash ("scale", scale * 0.8f, "time", 0.1f, "delay", 0.2f));
					iTween.ScaleTo (baggage.gameObject, iTween.Hash ("scale", scale, "time", 0.1f, "delay", 0.3f, "oncomplete", "OnCompleteAnim", "oncompletetarget", this.gameObject, "oncompleteparams", baggage.gameObject));
					animList.Add (baggage);
				} else if (baggage.toDropAnim == 4) {
					animList.Add (baggage);
				}
			}
		}
		// Pieces still animating are moved to the end of the siblings so they draw above settled
		// ones.
		for (int i = 0; i < animList.Count; i++) {
			animList [i].transform.SetAsLastSibling ();
		}
	}

	/// <summary>
	/// Marks the piece as settled and redoes the whole layout so sibling order is recomputed.
	/// </summary>
	void OnCompleteAnim (GameObject obj)
	{
		Baggage baggage = obj.GetComponent<Baggage> ();
		baggage.toDropAnim = 2;

		SetDropBaggagePosition ();
	}

	/// <summary>
	/// The segment count sets the wrap length used by SetBeltPosition.
	/// </summary>
	public void MakeBelt ()
	{
		GameObject beltObj = (GameObject)Resources.Load ("Prefab/Game/Belt");
		for (int i = 0; i < 20; i++) {
			GameObject belt = Instantiate (beltObj);
			belt.transform.SetParent (this.transform);
			beltList.Add (belt);
		}
	}

	/// <summary>
	/// Fixed pool of 80 inactive pieces; state 0 marks a piece as free to reuse.
	/// </summary>
	public void MakeBaggage ()
	{
		GameObject baggageObj = (GameObject)Resources.Load ("Prefab/Game/Baggage");
		for (int i = 0; i < 80; i++) {
			Baggage baggage = Instantiate (baggageObj).GetComponent<Baggage> ();
			baggage.transform.SetParent (this.transform);
			baggage.gameObject.SetActive (false);
			baggage.toDropAnim = 0;
			baggageList.Add (baggage);
		}
	}

	/// <summary>
	/// Takes the first free pool piece, or returns null when all 80 are in use. specialId is used
	/// only for treasure; other pieces have their special reset.
	/// </summary>
	public Baggage MoveBaggage (int id, int color, int specialId = -1)
	{
		Baggage baggage = null;
		for (int i = 0; i < baggageList.Count; i++) {
			if (baggageList [i].toDropAnim == 0) {
				baggage = baggageList [i];
				break;
			}
		}
		if (baggage == null) {
			return null;
		}
		baggage.transform.SetParent (this.transform);
		baggage.gameObject.SetActive (true);
		baggage.Set (id, color);

		if (id == Baggage.ID_TREASURE) {
			baggage.SetSpecial (specialId);
		} else {
			baggage.ResetSpecial ();
		}

		// Parked at y 1000 until the next SetBaggagePosition call sets its real position.
		baggage.transform.localPosition = new Vector3 (0, 1000);
		double setMeter = dMeter + 0.09f;
		baggage.SetDistance ((float)setMeter);

		// Pieces on the belt render through SpriteRenderer with the UI Image off; dropping or
		// animating switches this around.
		baggage.GetComponent<SpriteRenderer> ().enabled = true;
		baggage.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		baggage.GetComponent<Image> ().enabled = false;
		baggage.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		baggage.GetComponent<BoxCollider> ().size = new Vector3 (5, 4);
		baggage.toDropAnim = 1;
		baggageMoveList.Add (baggage);
		return baggage;
	}

	/// <summary>
	/// Returns a piece to the pool from the belt or the cage, freeing its slot and lowering
	/// dropCount if it was in the cage.
	/// </summary>
	public void DestroyBaggage (Baggage baggage)
	{
		baggageMoveList.Remove (baggage);
		int dIndex = dropBaggageList.FindIndex (obj => obj == baggage);
		if (dIndex != -1) {
			dropBaggageList [dIndex] = null;
			dropCount--;
		}
		baggage.GetComponent<SpriteRenderer> ().color = new Color (1, 1, 1, 1);
		baggage.GetComponent<Image> ().color = new Color (1, 1, 1, 1);
		baggage.gameObject.SetActive (false);
		baggage.toDropAnim = 0;

		area.sFlag = true;
	}

	/// <summary>
	/// Puts the piece into the given slot in state 2, with no tween. It does not check whether that
	/// slot is already occupied.
	/// </summary>
	public void RemoveBaggageAddDropBaggageInit (Baggage baggage, int place)
	{
		baggageMoveList.Remove (baggage);
		dropBaggageList [place] = baggage;
		dropBaggageList [place].toDropAnim = 2;
		dropCount++;
		baggage.transform.SetParent (area.transform.parent.FindChild ("UI_Move/Drop"));
		// 画像をUIのままにするか、SpriteRendererに変更するか
		if (!baggage.GetComponent<Image> ().enabled) {
			baggage.GetComponent<Image> ().enabled = true;
			baggage.GetComponent<SpriteRenderer> ().enabled = false;
			baggage.GetComponent<BoxCollider> ().size = baggage.GetComponent<RectTransform> ().sizeDelta * 1.5f;
		}

		SetDropBaggagePosition ();
	}

	/// <summary>
	/// Picks a random empty slot among the first dropCountMaxList[cageLevel]. When there is none,
	/// the piece is only removed from the belt list and keeps its parent and state.
	/// </summary>
	public void RemoveBaggageAddDropBaggage (Baggage baggage, float posY, float posZ)
	{
		baggageMoveList.Remove (baggage);

		List<int> emptyList = new List<int> ();
		for (int i = 0; i < SettingData.dropCountMaxList [cageLevel]; i++) {
			if (dropBaggageList [i] == null) {
				emptyList.Add (i);
			}
		}
		if (emptyList.Count > 0) {
			int place = emptyList [Random.Range (0, emptyList.Count)];
			dropBaggageList [place] = baggage;
			dropBaggageList [place].toDropAnim = 3;
			dropCount++;
			baggage.transform.SetParent (area.transform.parent.FindChild ("UI_Move/Drop"));
			// posZ 0 gives a scale of 1.5; each negative unit of posZ adds 0.014 to the factor
			// before the 1.5.
			baggage.transform.localScale = (posZ * -0.014f + 1) * 1.5f * Vector2.one;
			baggage.transform.localPosition = new Vector3 (0, posY, 0);
			baggage.transform.localRotation = Quaternion.Euler (Vector3.zero);
			// 画像をUIのままにするか、SpriteRendererに変更するか
			if (!baggage.GetComponent<Image> ().enabled) {
				baggage.GetComponent<Image> ().enabled = true; 
				baggage.GetComponent<SpriteRenderer> ().enabled = false; 
				baggage.GetComponent<BoxCollider> ().size = baggage.GetComponent<RectTransform> ().sizeDelta * 1.5f;
			}
		}

		SetDropBaggagePosition ();
		area.sFlag = true;
	}

	/// <summary>
	/// Detaches a piece from the belt into the animation layer. Its state stays 1, so the pool does
	/// not hand it out again.
	/// </summary>
	public void RemoveBaggageToAnim(Baggage baggage){
		baggageMoveList.Remove (baggage);
		baggage.transform.SetParent (area.transform.parent.FindChild ("UI_Move/MoveBaggage"));
		// 画像をUIのままにするか、SpriteRendererに変更するか
		if (!baggage.GetComponent<Image> ().enabled) {
			baggage.GetComponent<Image> ().enabled = true;
			baggage.GetComponent<SpriteRenderer> ().enabled = false;
			baggage.GetComponent<BoxCollider> ().size = baggage.GetComponent<RectTransform> ().sizeDelta * 1.5f;
		}
		}

	/// <summary>
	/// Removes the piece from belt tracking only; its state, parent and visibility are unchanged.
	/// </summary>
	public void RemoveBaggage (Baggage baggage)
	{
		baggageMoveList.Remove (baggage);
	}

	/// <summary>
	/// kingNum is the current frame, kingTurnMeter the distance at the last frame change, and
	/// sweatCount counts calls between sweat toggles.
	/// </summary>
	int kingNum;
	float kingTurnMeter;
	int sweatCount;
	/// <summary>
	/// Does nothing during fever. The frame advances each time the belt moves 0.017, about once per
	/// frame at speed 10. The hard animation plays during the motor blink, the sweat object toggles
	/// every 8 calls during the oil blink, and each blink is followed by a 3-second pause.
	/// </summary>
	public void SetKing ()
	{
		if (area.feverTime > 0) {
			return;
		}
		Sprite[] animList = rs.kingAnimList;
		bool activeFlag = area.sweatObj.activeSelf;

		if (motor_text_non_time == 0) {
			if (motor_text_time > 0) {
				animList = rs.kingHardAnimList;
				motor_text_time -= Time.deltaTime;
				if (motor_text_time < 0) {
					motor_text_time = 0;
					motor_text_non_time = 3;
				}
			}
		} else {
			motor_text_non_time -= Time.deltaTime;
			if (motor_text_non_time < 0) {
				motor_text_non_time = 0;
			}
		}
		if (oil_text_non_time == 0) {
			if (oil_text_time > 0) {
				sweatCount++;
				if (sweatCount == 8) {
					sweatCount = 0;
					activeFlag = !activeFlag;
				}
				oil_text_time -= Time.deltaTime;
				if (oil_text_time < 0) {
					oil_text_time = 0;
					oil_text_non_time = 3;
					activeFlag = false;
				}
			}
		} else {
			oil_text_non_time -= Time.deltaTime;
			if (oil_text_non_time < 0) {
				oil_text_non_time = 0;
			}
		}

		float setTurnMeter = (float)dMeter - kingTurnMeter;

		if (setTurnMeter >= 0.017f) {
			kingTurnMeter = (float)dMeter;
			kingNum = (kingNum + 1) % animList.Length;
		}
		area.kingImage.sprite = animList [kingNum];
		area.sweatObj.SetActive (activeFlag);
	}

	int kingFeverNum;

	/// <summary>
	/// Starts the fever animation at frame 0 and hides the sweat object.
	/// </summary>
	public void SetKingFeverInit ()
	{
		kingFeverNum = 0;
		area.kingImage.sprite = rs.kingFeverList [kingFeverNum];
		area.sweatObj.SetActive (false);
	}

	public void SetKingFever ()
	{
		// Cycles through the first three fever frames.
		kingFeverNum = (kingFeverNum + 1) % 3;
		area.kingImage.sprite = rs.kingFeverList [kingFeverNum];
	}
}
