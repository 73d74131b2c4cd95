/*
 * Turns saved progress into the opening screen, and a mode change into screen work one frame
 * later. Awake reads chapter, round and the two switches from PlayerPrefs, adds the sprite and
 * sound components, and hides the game screen. Start then picks that chapter's prologue or the
 * game. SetMode only records the mode and zeroes count. The next Update destroys any open story
 * and the screens of other modes, builds or shows the chosen one, and sets Area's mode.
 */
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
	/// <summary>
	/// Frames since the last SetMode. Update does its screen work only while this is 0, so several
	/// SetMode calls within one frame leave only the last mode.
	/// </summary>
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
		// Only a stored "0" turns a switch off, so a player with no saved value starts with sound
		// and notifications on.
		sound = PlayerPrefs.GetString ("sound") != "0";
		notification = PlayerPrefs.GetString ("notification") != "0";

		mainCamera = transform.FindChild ("Main Camera").GetComponent<Camera> ();
		subPersCamera = transform.FindChild ("Game/SubPersCamera").GetComponent<Camera> ();

		gameObject.AddComponent<ResourceSprite> ();
		gameObject.AddComponent<SoundManager> ();
		// Must follow AddComponent<SoundManager>, whose Awake runs inside that call and sets
		// Instance.
		SoundManager.Instance.SetMute (!sound);

		// ゲーム画面
		game = transform.FindChild ("Game").gameObject;
		transform.FindChild ("Game/Area").GetComponent<Area> ();
		transform.FindChild ("Game/Conveyor").GetComponent<Conveyor> ();
		transform.FindChild ("Game/UI/Hero").GetComponent<Brave> ().type = Brave.Type.hero;
		transform.FindChild ("Game/UI/Heroine").GetComponent<Brave> ().type = Brave.Type.heroine;
		Banner banner = transform.FindChild ("Game/Banner").GetComponent<Banner> ();
		banner.banner_a01 = Resources.Load<Sprite> ("Texture/banner_a01");
		banner.banner_a02 = Resources.Load<Sprite> ("Texture/banner_a02");
		banner.banner_b01 = Resources.Load<Sprite> ("Texture/banner_b01");
		banner.banner_b02 = Resources.Load<Sprite> ("Texture/banner_b02");
		banner.banner_c01 = Resources.Load<Sprite> ("Texture/banner_c01");
		banner.banner_c02 = Resources.Load<Sprite> ("Texture/banner_c02");
		banner.banner_d01 = Resources.Load<Sprite> ("Texture/banner_d01");
		banner.banner_d02 = Resources.Load<Sprite> ("Texture/banner_d02");
		banner.banner_e01 = Resources.Load<Sprite> ("Texture/banner_e01");
		banner.banner_e02 = Resources.Load<Sprite> ("Texture/banner_e02");

		// コレクションの枠は押されると Collection に渡す
		(Resources.Load ("Prefab/Collection/No") as GameObject).GetComponent<PressHandler> ();

		game.SetActive (false);
		ShopCover (false);
	}

	void Start ()
	{
		// ストアに接続
		GameBillingManager.init ();

		// EndProStory sets this prologue flag for the chapter; until it is set, the game opens on
		// that chapter's prologue.
		if (PlayerPrefs.GetInt ("proStory" + chapter) > 0) {
			SetMode (Mode.game);
		} else {
			SetMode (Mode.proStory);
		}
	}

	void Update ()
	{
		if (count == 0) {
			// Any story on screen, including one started from the collection or setting screen, is
			// destroyed on every mode change.
			if (story != null) {
				Destroy (story.gameObject);
				story = null;
			}
			// The collection and setting screens are made anew each time their mode is entered, and
			// shown again when it is chosen once more.
			if (mode != Mode.collection && collection != null) {
				Destroy (collection);
				collection = null;
			}
			if (mode != Mode.setting && setting != null) {
				Destroy (setting);
				setting = null;
			}
			if (mode == Mode.collection) {
				if (collection == null) {
					collection = CreateCollection ();
				}
				collection.SetActive (true);
			}
			if (mode == Mode.setting) {
				if (setting == null) {
					setting = Create<Setting> ("Setting").gameObject;
					setting.transform.FindChild ("UI/Help").GetComponent<ButtonScale> ();
				}
				setting.SetActive (true);
			}
			game.SetActive (mode == Mode.game);
			// Also zeroes Area's count, so entering game mode makes Area start the conveyor on its
			// next Update; in every other mode Area ignores drags.
			Area.Instance.SetMode (mode == Mode.game ? Area.Mode.play : Area.Mode.none);
			if (mode == Mode.proStory || mode == Mode.epiStory) {
				story = Create<Story> ("Story");
				story.Init (chapter, mode == Mode.epiStory);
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

	/// <summary>
	/// Makes a new child of Container with the given name; the component's Awake runs inside
	/// AddComponent, before the caller gets it back.
	/// </summary>
	private T Create<T> (string name) where T : Component
	{
		GameObject obj = new GameObject (name);
		obj.transform.SetParent (transform);
		return obj.AddComponent<T> ();
	}

	/// <summary>
	/// The collection screen; its story chapters hand their press to it and scale while pressed.
	/// </summary>
	private GameObject CreateCollection ()
	{
		GameObject obj = Create<Collection> ("Collection").gameObject;
		// Five chapters with a prologue cell and an epilogue cell each, for example
		// UI/Story/Content/Chapter_2/Chapter_epi_story; a missing cell makes .gameObject throw.
		for (int i = 0; i < 5; i++) {
			foreach (string part in new string[]{ "pro", "epi" }) {
				GameObject chapterStory = obj.transform.FindChild ("UI/Story/Content/Chapter_" + i + "/Chapter_" + part + "_story").gameObject;
				chapterStory.GetComponent<PressHandler> ();
				chapterStory.GetComponent<ButtonScale> ();
			}
		}
		return obj;
	}

	public void EndProStory ()
	{
		PlayerPrefs.SetInt ("proStory" + chapter, 1);
		SetMode (Mode.game);
	}

	public void EndEpiStory ()
	{
		PlayerPrefs.SetInt ("epiStory" + chapter, 1);
		// The epilogue flag is saved under the finished chapter before it advances. From chapter 4
		// the value becomes 5, which is past CHAPTER_5, so round goes up by one and chapter wraps
		// to 0.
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
		// Plays a story without changing the mode, so the collection stays active beneath it until
		// the next mode change destroys the story.
		story = Create<Story> ("Story");
		story.Init (chapter, epi);
	}

	public void StartSettingStory ()
	{
		story = Create<Story> ("Story");
		story.InitSettingManual ();
	}

	public void EndSettingStory ()
	{
		// Needs both a story and the setting screen, so it fits only a story begun by
		// StartSettingStory while in setting mode.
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
		// Adds to the saved total, with a missing key read as 0: 120 saved plus 30 gives 150.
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
