using UnityEngine;

/// <summary>
/// The start. Sits on the scene root "Container": it reads the saved progress and switches, sets up
/// the screens (game, collection, setting and the stories) and switches between them.
/// </summary>
public class MainManager : MonoBehaviour
{
	/// <summary>
	/// Each mode shows its screen and hides the others; proStory and epiStory play the current
	/// chapter's story. A story started from the collection or the setting screen runs within that
	/// mode.
	/// </summary>
	public enum Mode
	{
		game,
		proStory,
		epiStory,
		collection,
		setting,
	}

	public static MainManager Instance;

	// 進行状況
	public int chapter;
	public int round;

	// 設定
	public bool sound;
	public bool notification;

	public Camera mainCamera;
	public Camera subPersCamera;

	private Mode mode;
	private int count;

	private GameObject game;
	private GameObject collection;
	private GameObject setting;
	private Story story;

	void Awake ()
	{
		Instance = this;

		chapter = PlayerPrefs.GetInt ("chapter");
		round = PlayerPrefs.GetInt ("round");
		sound = PlayerPrefs.GetString ("sound") != "0";
		notification = PlayerPrefs.GetString ("notification") != "0";

		mainCamera = transform.FindChild ("Main Camera").GetComponent<Camera> ();
		subPersCamera = transform.FindChild ("Game/SubPersCamera").GetComponent<Camera> ();

		gameObject.AddComponent<ResourceSprite> ();
		gameObject.AddComponent<SoundManager> ();
		SoundManager.Instance.SetMute (!sound);

		// ゲーム画面
		game = transform.FindChild ("Game").gameObject;
		transform.FindChild ("Game/Area").GetComponent<Area> ();
		transform.FindChild ("Game/Conveyor").GetComponent<Conveyor> ();
		transform.FindChild ("Game/UI/Hero").GetComponent<Brave> ().type = Brave.Type.hero;
		transform.FindChild ("Game/UI/Heroine").GetComponent<Brave> ().type = Brave.Type.heroine;

		// コレクション画面: cells and chapters hand their press to Collection
		collection = transform.FindChild ("Collection").gameObject;
		collection.GetComponent<Collection> ();
		(Resources.Load ("Prefab/Collection/No") as GameObject).GetComponent<PressHandler> ();
		for (int i = 0; i < 5; i++) {
			foreach (string part in new string[]{ "pro", "epi" }) {
				GameObject chapterStory = collection.transform.FindChild ("UI/Story/Content/Chapter_" + i + "/Chapter_" + part + "_story").gameObject;
				chapterStory.GetComponent<PressHandler> ();
				chapterStory.GetComponent<ButtonScale> ();
			}
		}

		// 設定画面
		setting = transform.FindChild ("Setting").gameObject;
		setting.GetComponent<Setting> ();
		setting.transform.FindChild ("UI/Help").GetComponent<ButtonScale> ();

		game.SetActive (false);
		collection.SetActive (false);
		setting.SetActive (false);
		ShopCover (false);
	}

	void Start ()
	{
		// ストアに接続
		GameBillingManager.init ();

		if (PlayerPrefs.GetInt ("proStory" + chapter) > 0) {
			SetMode (Mode.game);
		} else {
			SetMode (Mode.proStory);
		}
	}

	void Update ()
	{
		if (count == 0) {
			if (story != null) {
				Destroy (story.gameObject);
				story = null;
			}
			game.SetActive (mode == Mode.game);
			collection.SetActive (mode == Mode.collection);
			setting.SetActive (mode == Mode.setting);
			Area.Instance.SetMode (mode == Mode.game ? Area.Mode.play : Area.Mode.none);
			if (mode == Mode.proStory || mode == Mode.epiStory) {
				CreateStory ().Init (chapter, mode == Mode.epiStory);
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

	private Story CreateStory ()
	{
		GameObject obj = new GameObject ("Story");
		obj.transform.SetParent (transform);
		story = obj.AddComponent<Story> ();
		return story;
	}

	public void EndProStory ()
	{
		PlayerPrefs.SetInt ("proStory" + chapter, 1);
		SetMode (Mode.game);
	}

	public void EndEpiStory ()
	{
		PlayerPrefs.SetInt ("epiStory" + chapter, 1);
		chapter++;
		// 最終章のあとは次の周回
		if (chapter > (int)Chapter.CHAPTER_5) {
			round++;
			chapter = (int)Chapter.CHAPTER_1;
		}
		PlayerPrefs.SetInt ("chapter", chapter);
		PlayerPrefs.SetInt ("round", round);
		SetMode (Mode.proStory);
	}

	public void StartCollectionStory (int chapter, bool epi)
	{
		CreateStory ().Init (chapter, epi);
	}

	public void StartSettingStory ()
	{
		CreateStory ().InitSettingManual ();
	}

	public void EndSettingStory ()
	{
		Destroy (story.gameObject);
		story = null;
		setting.SetActive (true);
	}

	public void ShopCover (bool flag)
	{
		transform.FindChild ("Shop/Cover").gameObject.SetActive (flag);
	}

	public void SetPurchaseZeni (int zeni)
	{
		PlayerPrefs.SetInt ("zeni", PlayerPrefs.GetInt ("zeni") + zeni);
	}

	public void ShowAdvertisingInterstitial (int spot)
	{
		Advertising.ShowInterstitial (spot);
	}

	public void SetVisibilityAdvertisingBanner (bool flag)
	{
		Advertising.SetBannerVisible (flag);
	}

	public void CancelLocalNotificationAll ()
	{
		LocalNotification.CancelAll ();
	}

	public bool IsSmartphone ()
	{
		return Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer;
	}
}
