using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// The game screen's play area. In play it runs the Conveyor, and a drag on it is the player's
/// flick on the belt. The sorting play reads and writes the state fields.
/// </summary>
public class Area : MonoBehaviour, IDragHandler
{
	public enum Mode
	{
		none,
		play,
	}

	public static Area Instance;

	// ステージに出た宝 (goods id)
	[HideInInspector]
	public bool[] itemStageInList;
	[HideInInspector]
	public bool feverCarFlag;
	[HideInInspector]
	public float feverSpeed;
	[HideInInspector]
	public float feverTime;
	[HideInInspector]
	public int feverBaggageCount;
	[HideInInspector]
	public int combo;
	[HideInInspector]
	public bool sFlag;
	[HideInInspector]
	public bool isReview;

	public Image kingImage;
	public GameObject sweatObj;

	private Mode mode;
	private int count;
	private MainManager mm;
	private Conveyor conveyor;

	void Awake ()
	{
		Instance = this;
		mm = MainManager.Instance;
		conveyor = transform.parent.FindChild ("Conveyor").GetComponent<Conveyor> ();

		itemStageInList = new bool[SettingData.collectionGoodsList.Length];
		kingImage = transform.parent.FindChild ("UI/King(Image)").GetComponent<Image> ();
		sweatObj = transform.parent.FindChild ("UI/King(Image)/Sweat(Image)").gameObject;
		// The scene holds the sweat hidden; the Conveyor makes it blink near the end of the hold.
		sweatObj.SetActive (false);
		isReview = PlayerPrefs.GetInt ("isReview") == 1;
	}

	void Update ()
	{
		if (mode == Mode.play) {
			if (count == 0) {
				conveyor.SetMode (Conveyor.Mode.move);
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
		count = 0;
	}

	public int GetGoalMeter ()
	{
		return (int)SettingData.chapterDataList [mm.chapter] ["goalMeter"];
	}

	public void OnDrag (PointerEventData eventData)
	{
		if (mode == Mode.play) {
			conveyor.AddAccel (eventData.delta);
		}
	}
}
