/*
 * Drives a collection screen with three tabs (goods, monsters, story) and a two-page detail viewer
 * for goods and monsters. Start caches the UI objects, fills the goods completion rate and the
 * story tiles from PlayerPrefs, and enters goods mode. Update then spreads building the goods and
 * monster grid cells over several frames, five cells per frame. It also runs the current mode's
 * one-time setup on the frame after SetMode resets the frame counter, and turns a press followed
 * by a release into a tap only if the pointer moved less than 30 pixels vertically.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Collection : MonoBehaviour
{
	/// <summary>
	/// Tab and viewer states. The two Move values last only while a page-slide tween runs; its
	/// completion callback switches back to the matching still detail mode.
	/// </summary>
	public enum Mode
	{
		goods,
		monster,
		story,
		detailGoods,
		detailGoodsMove,
		detailMonster,
		detailMonsterMove,
	}

	/// <summary>
	/// Current state, read each frame by Update; change it only through SetMode so that count is
	/// reset too.
	/// </summary>
	private Mode mode;

	/// <summary>
	/// Frames since the last SetMode. Update runs each mode's setup when this is 0 and ends the
	/// scroll pinning at 10, then increments it at the very end of every frame.
	/// </summary>
	private int count;

	private MainManager mm;

	private ResourceSprite rs;

	private GameObject goods;

	private GameObject monster;

	private GameObject story;

	private GameObject detailGoods;

	private GameObject detailMonster;

	private GameObject goodsComplete;

	private GameObject goodsButton;

	private GameObject goodsBlackButton;

	private GameObject monsterButton;

	private GameObject monsterBlackButton;

	private GameObject storyButton;

	private GameObject storyBlackButton;

	/// <summary>
	/// Index of the entry shown on the current detail page; move modes step it with wrap-around.
	/// </summary>
	private int detailIndex;

	/// <summary>
	/// Which of the two detail pages (Page0 or Page1) is the visible one; it flips 0 and 1 on every
	/// slide.
	/// </summary>
	private int pageIndex;

	/// <summary>
	/// Chapter and prologue/epilogue choice captured at press time and used when the release is
	/// judged a tap.
	/// </summary>
	private int storyChapter;

	private bool storyEpi;

	// No
	private bool isGoodsNo;

	/// <summary>
	/// Set once the goods cells are all built. It hands the shared noNum counter to monster cell
	/// building, which starts again at index 0.
	/// </summary>
	private bool isMonsterNo;

	/// <summary>
	/// Chooses fire or water sprites and kill-count keys for non-boss monsters; ChangeAttribute
	/// toggles it.
	/// </summary>
	private bool isMonsterFire = true;

	/// <summary>
	/// Cell prefab loaded once in Start and instantiated for every goods and monster grid cell.
	/// </summary>
	private GameObject preNo;

	/// <summary>
	/// Next cell index to build, shared by the goods pass and then the monster pass. Cells are
	/// named "No" plus this index, and the tap handlers parse that name back.
	/// </summary>
	private int noNum;

	/// <summary>
	/// Set after a tab's first ten frames. From then on, entering that tab no longer disables
	/// inertia or pins its content to the top.
	/// </summary>
	private bool initGoodsStopFlag;

	private bool initMonsterStopFlag;

	private bool initStoryStopFlag;

	/// <summary>
	/// Vertical position of Page0, read when a detail view opens. Pages are placed back at this y
	/// because only x is animated.
	/// </summary>
	private float pageY;

	/// <summary>
	/// Counts page-slide completion callbacks. Every seventh one resets it and requests an
	/// interstitial.
	/// </summary>
	private int adCount;

	/// <summary>
	/// Slide direction for the next move: true steps the index forward and slides pages left, false
	/// does the reverse.
	/// </summary>
	private bool advance;

	/// <summary>
	/// Pointer position at press time, compared on release to tell a tap from a scroll drag.
	/// </summary>
	private Vector2 pressPosition;

	/// <summary>
	/// Grid cell currently pressed, or null. It is only accepted while null, so a second press is
	/// ignored until the first is released.
	/// </summary>
	private GameObject pressNo;

	private GameObject pressChapter;

	/// <summary>
	/// Caches singletons and child UI objects by path, so the hierarchy must contain every named
	/// child or the .gameObject access throws. It also prepares the static parts of the screen
	/// before the first Update.
	/// </summary>
	private void Start ()
	{
		mm = MainManager.Instance;

		rs = ResourceSprite.Instance;

		goods = transform.FindChild("UI/Goods").gameObject;

		monster = transform.FindChild ("UI/Monster").gameObject;

		story = transform.FindChild ("UI/Story").gameObject;

		detailGoods = transform.FindChild ("UI/DetailGoods").gameObject;

		detailMonster = transform.FindChild ("UI/DetailMonster").gameObject;

		goodsComplete = transform.FindChild ("UI/GoodsComplete").gameObject;

		goodsButton = transform.FindChild ("UI/Goods(Button)").gameObject;

		goodsBlackButton = transform.FindChild ("UI/GoodsBlack(Button)").gameObject;

		monsterButton = transform.FindChild ("UI/Monster(Button)").gameObject;

		monsterBlackButton = transform.FindChild ("UI/MonsterBlack(Button)").gameObject;

		storyButton = transform.FindChild ("UI/Story(Button)").gameObject;

		storyBlackButton = transform.FindChild ("UI/StoryBlack(Button)").gameObject;

		// No
		preNo = Resources.Load("Prefab/Collection/No") as GameObject;

		isGoodsNo = true;

		isMonsterNo = false;

		noNum = 0;

		// Sizes the goods scroll content for rows of five. The division is integer, so 12 goods
		// give (12-1)/5 = 2 extra rows and a height of 240+220*2 = 680.
		goods.transform.FindChild("Content").GetComponent<RectTransform>().sizeDelta = new Vector2(1080f,240f+220f*Mathf.Floor((SettingData.collectionGoodsList.Length-1)/5));

		int goodsCnt = 0;

		// Counts the goods the player owns at least one of, using the "item"+index key that
		// SetDetailGoods also reads.
		for (int goodsCount = 0; goodsCount < SettingData.collectionGoodsList.Length; goodsCount++) {

			if( PlayerPrefs.GetInt( "item" + goodsCount ) > 0 ){

				goodsCnt++;
			}
		}

		// Whole-percent completion rounded down: 3 owned out of 12 gives floor(100*0.25) = 25.
		int goodsRate = Mathf.FloorToInt( 100 * ( (float)goodsCnt / SettingData.collectionGoodsList.Length ) );

		goodsComplete.transform.FindChild ("Num(Text)").GetComponent<Text> ().text = "" + goodsRate;

		// Five story chapters, each with a prologue and an epilogue tile. The saved flag shows
		// either the unlocked story tile or its back tile, never both.
		for (int storyCount = 0; storyCount < 5; storyCount++) {

			bool proStory = PlayerPrefs.GetInt( "proStory" + storyCount ) > 0;

			bool epiStory = PlayerPrefs.GetInt( "epiStory" + storyCount ) > 0;

			if( proStory )
			{
				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_pro_story" ).gameObject.SetActive(true);

				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_pro_back" ).gameObject.SetActive(false);
			}
			else
			{
				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_pro_story" ).gameObject.SetActive(false);

				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_pro_back" ).gameObject.SetActive(true);
			}

			if( epiStory )
			{
				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_epi_story" ).gameObject.SetActive(true);

				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_epi_back" ).gameObject.SetActive(false);
			}
			else
			{
				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_epi_story" ).gameObject.SetActive(false);

				story.transform.FindChild( "Content/Chapter_" + storyCount + "/Chapter_epi_back" ).gameObject.SetActive(true);
			}

		}

		// Stops any sound left over from the previous screen before starting the menu music.
		SoundManager.Instance.StopBGM();

		SoundManager.Instance.StopSE();

		SoundManager.Instance.PlayBGM( SoundManager.bgm.BGM_MENU );

		// Puts the screen in goods mode with count 0, so the first Update activates the goods tab.
		SetMode(Mode.goods);

	}

	/// <summary>
	/// Runs every frame in a fixed order: incremental cell building, then the handler for the
	/// current mode, then count++. Handlers compare mode separately, so a mode set by a tap in the
	/// same frame starts at count 0 only after that increment; see SetMode.
	/// </summary>
	private void Update ()
	{
		// Builds up to five goods cells per frame until every goods entry has one, then hands over
		// to the monster pass.
		if (isGoodsNo)
		{
			for (int goodsNoCount = 0; goodsNoCount < 5; goodsNoCount++)
			{
				GameObject preInstance = Instantiate(preNo);

				preInstance.name = "No" + noNum;

				preInstance.transform.SetParent(goods.transform.FindChild("Content"));

				// Grid layout of five columns 206 apart, centred on column 2, with rows 220 apart.
				// For noNum 7: 7%5 = 2 gives x = 0, and 7/5 = 1 gives y = -115-220 = -335.
				preInstance.transform.localPosition = new Vector3(206*((noNum%5)-2),-115f-220f*Mathf.Floor(noNum/5));

				preInstance.transform.localScale = Vector3.one;

				// Display number is index+1, padded to two digits and split across two text
				// fields. Index 7 shows "0" and "8".
				string numText = (noNum+1).ToString().PadLeft(2,'0');

				for (int i = 0; i < 2; i++)
				{
				preInstance.transform.FindChild("Num" + i + "(Text)").GetComponent<Text>().text = numText.Substring(i,1);
				}

				preInstance.transform.FindChild("Item(Image)").GetComponent<Image>().sprite = rs.itemList[noNum];

				preInstance.transform.FindChild("Item(Image)").GetComponent<Image>().SetNativeSize ();

				// The item picture appears only if the player owns the item; otherwise the cell
				// shows just its number.
				if (PlayerPrefs.GetInt("item"+noNum) > 0)
				{
					preInstance.transform.FindChild ("Item(Image)").gameObject.SetActive (true);
				}
				else
				{
					preInstance.transform.FindChild ("Item(Image)").gameObject.SetActive (false);
				}

				noNum++;

				if (noNum == SettingData.collectionGoodsList.Length)
				{
					isGoodsNo = false;
					isMonsterNo = true;
					noNum =0;
					break;
				}
			}
		}

		// Same five-per-frame building for monsters. Regular and boss monsters share one index
		// range of collectionMonsterList.Count + collectionMonsterBossList.Count cells.
		if (isMonsterNo)
		{
			for (int monsterNoCount = 0; monsterNoCount < 5; monsterNoCount++)
			{
				GameObject preInstance = Instantiate(preNo);

				preInstance.name = "No" + noNum;

				preInstance.transform.SetParent(monster.transform.FindChild("Content"));

				preInstance.transform.localPosition = new Vector3(206*((noNum%5)-2),-115f-220f*Mathf.Floor(noNum/5));

				preInstance.transform.localScale = Vector3.one;

				string numText = (noNum+1).ToString().PadLeft(2,'0');

				for (int i = 0; i < 2; i++)
				{
				preInstance.transform.FindChild("Num" + i + "(Text)").GetComponent<Text>().text = numText.Substring(i,1);
				}

				Sprite itemSprite = null;
				bool visible = false;

				// Grid cells start with boss or fire sprites; ChangeAttribute later swaps the
				// non-boss ones to water.
				if (Baggage.IsBoss( noNum )) {
					itemSprite = rs.monsterBossList [noNum];
				} else {
					itemSprite = rs.monsterFireList [noNum];
				}

				// In round 0 a monster shows only once reached. A boss needs its id below the
				// current chapter's boss id. A regular monster must appear in the baggage table of
				// any chapter from 0 to the current one. Any later round shows every monster.
				if (mm.round == 0)
				{
					if (Baggage.IsBoss(noNum)) {
						if (Baggage.GetBossId(mm.chapter) > noNum)
						{
							visible = true;
						}
					} else
					{
						for(int count = 0; count <= mm.chapter; count++)
						{
							Dictionary<int,int> dict = SettingData.chapterBaggageIdList[count];

							if (dict.ContainsKey(noNum)) {

								visible = true;
							}
						}
					}
				}
				else
				{
					visible = true;
				}
						
				preInstance.transform.FindChild("Item(Image)").GetComponent<Image>().sprite = itemSprite;

				preInstance.transform.FindChild("Item(Image)").GetComponent<Image>().SetNativeSize ();

				preInstance.transform.FindChild ("Item(Image)").gameObject.SetActive (visible);

				// Per-monster sprite scale from GetMonsterScale, so large sprites fit the cell.
				preInstance.transform.FindChild("Item(Image)").transform.localScale = GetMonsterScale(noNum) * Vector2.one;

				noNum++;

				if (noNum == SettingData.collectionMonsterList.Count + SettingData.collectionMonsterBossList.Count)
				{
					isMonsterNo = false;
					break;
				}
			}
		}

		// Goods tab. On count 0 it shows the goods panel and completion rate, lights the goods tab
		// button, and darkens the others.
		if (mode == Mode.goods)
		{
			if (count == 0)
			{
				goods.SetActive(true);

				monster.SetActive(false);

				story.SetActive(false);

				detailGoods.SetActive(false);

				detailMonster.SetActive(false);

				goodsComplete.SetActive(true);

				goodsButton.SetActive(true);

				goodsBlackButton.SetActive(false);

				monsterButton.SetActive(false);

				monsterBlackButton.SetActive(true);

				storyButton.SetActive(false);

				storyBlackButton.SetActive(true);

				// On the first visit only, inertia stays off and the content is pinned at the top
				// for frames 0 to 10. This holds the scroll still while the grid fills, then
				// inertia returns at frame 10 and the flag stops this from repeating.
				if (!initGoodsStopFlag)
				{
					goods.GetComponent<ScrollRect>().inertia = false;
				}
			}
			else if (count == 10)
			{
				if (!initGoodsStopFlag)
				{
					goods.GetComponent<ScrollRect>().inertia = true;

					initGoodsStopFlag = true;
				}
			}

			if( count <= 10 )
			{
				if (!initGoodsStopFlag)
				{
					goods.transform.FindChild ("Content").GetComponent<RectTransform> ().localPosition = Vector3.zero;
				}
			}

			// A press stored by PressGoodsNo is resolved on release. Touch builds use only the
			// first touch, other builds the left mouse button. A release within 30 pixels
			// vertically opens the detail view, and either way the press is cleared.
			if( pressNo != null )
			{
				if( mm.IsSmartphone() )
				{
					if (Input.touchCount > 0)
					{
						Touch touch = Input.touches [0];

						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{

							if (Mathf.Abs(touch.position.y - pressPosition.y) < 30f)
							{

								// Cell name "No12" gives Substring(2) = "12", so the detail view
								// opens on index 12.
								OpenDetailGoods(int.Parse(pressNo.name.Substring(2)));
							}

							pressNo = null;
						}
					}
				}
				else
				{
					if (Input.GetMouseButtonUp(0))
					{

						if (Mathf.Abs(Input.mousePosition.y - pressPosition.y) < 30f)
						{

							OpenDetailGoods(int.Parse(pressNo.name.Substring(2)));
						}

						pressNo = null;
					}
				}
			}
		}

		// Monster tab: the same setup, scroll pinning and tap handling as goods, but a tap opens
		// the monster detail view.
		if (mode == Mode.monster)
		{
			if (count == 0)
			{
				goods.SetActive(false);

				monster.SetActive(true);

				story.SetActive(false);

				detailGoods.SetActive(false);

				detailMonster.SetActive(false);

				goodsComplete.SetActive(false);

				goodsButton.SetActive(false);

				goodsBlackButton.SetActive(true);

				monsterButton.SetActive(true);

				monsterBlackButton.SetActive(false);

				storyButton.SetActive(false);

				storyBlackButton.SetActive(true);

				if (!initMonsterStopFlag)
				{
					monster.GetComponent<ScrollRect>().inertia = false;
				}
			}
			else if (count == 10)
			{
				if (!initMonsterStopFlag)
				{
					monster.GetComponent<ScrollRect>().inertia = true;

					initMonsterStopFlag = true;
				}
			}

			if( count <= 10 )
			{
				if (!initMonsterStopFlag)
				{
					monster.transform.FindChild ("Content").GetComponent<RectTransform> ().localPosition = Vector3.zero;
				}
			}

			if( pressNo != null )
			{
				if( mm.IsSmartphone() )
				{
					if (Input.touchCount > 0)
					{
						Touch touch = Input.touches [0];

						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{

							if (Mathf.Abs(touch.position.y - pressPosition.y) < 30f)
							{

								OpenDetailMonster(int.Parse(pressNo.name.Substring(2)));
							}

							pressNo = null;
						}
					}
				}
				else
				{
					if (Input.GetMouseButtonUp(0))
					{

						if (Mathf.Abs(Input.mousePosition.y - pressPosition.y) < 30f)
						{

							OpenDetailMonster(int.Parse(pressNo.name.Substring(2)));
						}

						pressNo = null;
					}
				}
			}
		}

		// Story tab: same pattern, but a tap opens the chapter captured by PressStoryChapter.
		if( mode == Mode.story )
		{
			if( count == 0 )
			{
				goods.SetActive( false );
				
				monster.SetActive( false );
				
				story.SetActive( true );

				detailGoods.SetActive( false );
				
				detailMonster.SetActive( false );

				goodsComplete.SetActive( false );
				
				goodsButton.SetActive( false );
				
				goodsBlackButton.SetActive( true );

				monsterButton.SetActive( false );
				
				monsterBlackButton.SetActive( true );

				storyButton.SetActive( true );
				
				storyBlackButton.SetActive( false );
				
				if (!initStoryStopFlag)
				{
					story.GetComponent<ScrollRect>().inertia = false;
				}
			}
			else if( count == 10 )
			{
				if (!initStoryStopFlag)
				{
					story.GetComponent<ScrollRect>().inertia = true;
					
					initStoryStopFlag = true;
				}
			}
			
			if( count <= 10 )
			{
				if (!initStoryStopFlag)
				{
					story.transform.FindChild ("Content").GetComponent<RectTransform> ().localPosition = Vector3.zero;
				}
			}

			if (pressChapter != null)
			{
				if (mm.IsSmartphone())
				{
					if (Input.touchCount > 0)
					{
						Touch touch = Input.touches[0];

						if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled)
						{

							if (Mathf.Abs(touch.position.y - pressPosition.y) < 30f)
							{
								OpenStory(storyChapter, storyEpi);
							}

							pressChapter = null;
						}
					}
				}
				else
				{
					if (Input.GetMouseButtonUp(0))
					{

						if (Mathf.Abs(Input.mousePosition.y - pressPosition.y) < 30f)
						{
							OpenStory(storyChapter, storyEpi);
						}

						pressChapter = null;
					}
				}
			}
		}

		// Still goods detail. On entry it fills the current page, puts it back at x 0 (the slide
		// leaves it there already), and hides the other page.
		if (mode == Mode.detailGoods)
		{
			if (count == 0)
			{
				SetDetailGoods(pageIndex, detailIndex);

				detailGoods.transform.FindChild("Page" + pageIndex).localPosition = new Vector3(0, pageY);

				detailGoods.transform.FindChild("Page" + (pageIndex + 1) % 2).gameObject.SetActive(false);
			}
		}

		// Starts a goods page slide once, on entry. The current page is refilled with the current
		// entry and the other page with its neighbour, with wrap-around. With 12 goods, index 0
		// and advance false give a neighbour of (0-1+12)%12 = 11.
		if (mode == Mode.detailGoodsMove)
		{
			if (count == 0)
			{

				int sign = (advance ? 1 : -1);


				for (int i = 0; i < 2; i++)
				{
					int p = (pageIndex + i) % 2;

					int j = (detailIndex + (sign * i) + SettingData.collectionGoodsList.Length) % SettingData.collectionGoodsList.Length;

					// SetDetailGoods also sets UIDetail.itemIndex, so after this loop it holds the
					// incoming neighbour's index.
					SetDetailGoods(p, j);
				}




				for (int i = 0; i < 2; i++)
				{
					GameObject item;

					int p = (pageIndex + i) % 2;

					item = detailGoods.transform.FindChild("Page" + p).gameObject;

					// Advancing (sign 1): the current page goes from x 0 to -1080 and the other
					// page comes in from 1080 to 0; going back mirrors this. Both tweens name the
					// same completion callback.
					float initX = 1080 * i * sign;

					float destX = (-1080 + 1080 * i) * sign;

					item.transform.localPosition = new Vector3(initX, pageY, 0);

					iTween.MoveTo(item, iTween.Hash("x", destX, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnMoveDetailGoodsComplete", "oncompletetarget", gameObject));
				}

				// Indices move ahead right away, so when the callback returns to detailGoods the
				// count 0 setup shows the incoming page and hides the outgoing one.
				pageIndex = (pageIndex + 1) % 2;

				detailIndex = (detailIndex + sign + SettingData.collectionGoodsList.Length) % SettingData.collectionGoodsList.Length;

			}
		}

		if (mode == Mode.detailMonster)
		{
			if (count == 0)
			{
				SetDetailMonster(pageIndex, detailIndex);

				detailMonster.transform.FindChild("Page" + pageIndex).localPosition = new Vector3(0, pageY);

				detailMonster.transform.FindChild("Page" + (pageIndex + 1) % 2).gameObject.SetActive(false);
			}
		}

		// Monster version of the slide, with the wrap range being all regular plus boss monsters.
		if (mode == Mode.detailMonsterMove)
		{
			if (count == 0)
			{
				int sign = (advance ? 1 : -1);

				int detailListCount = SettingData.collectionMonsterList.Count + SettingData.collectionMonsterBossList.Count;

				for (int i = 0; i < 2; i++)
				{
					int p = (pageIndex + i) % 2;

					int j = (detailIndex + (sign * i) + detailListCount) % detailListCount;

					SetDetailMonster(p, j);
				}

				for (int i = 0; i < 2; i++)
				{
					int p = (pageIndex + i) % 2;

					GameObject item = detailMonster.transform.FindChild("Page" + p).gameObject;

					float initX = 1080 * i * sign;

					float destX = (-1080 + 1080 * i) * sign;

					item.transform.localPosition = new Vector3(initX, pageY, 0);

					iTween.MoveTo(item, iTween.Hash("x", destX, "time", 0.5f, "easetype", iTween.EaseType.linear, "oncomplete", "OnMoveDetailMonsterComplete", "oncompletetarget", gameObject));
				}

				pageIndex = (pageIndex + 1) % 2;

				detailIndex = (detailIndex + sign + detailListCount) % detailListCount;
			}
		}
			
		count++;
	}

	public Mode GetMode()
	{
		return mode;
	}

	/// <summary>
	/// Every mode change goes through here so that the new mode's count 0 setup runs on the next
	/// Update.
	/// </summary>
	public void SetMode(Mode mode)
	{
		this.mode = mode;

		this.count = 0;
	}

	/// <summary>
	/// Opens the goods detail view on Page0 at the given index and remembers the page's resting y
	/// for later slides.
	/// </summary>
	public void OpenDetailGoods( int detailIndex )
	{
		SetMode (Mode.detailGoods);

		detailGoods.SetActive(true);

		this.detailIndex = detailIndex;

		this.pageIndex = 0;

		this.pageY = detailGoods.transform.FindChild ("Page0").localPosition.y;
	}

	public void CloseDetailGoods()
	{
		detailGoods.SetActive (false);

		SetMode (Mode.goods);
	}

	/// <summary>
	/// Called to turn pages; the actual slide starts in the next Update.
	/// </summary>
	public void MoveDetailGoods( bool advance )
	{
		this.advance = advance;

		SetMode (Mode.detailGoodsMove);
	}

	/// <summary>
	/// Tween completion target named in the goods slide; it returns to the still detail mode.
	/// </summary>
	public void OnMoveDetailGoodsComplete()
	{
		SetMode (Mode.detailGoods);

		// 広告
		adCount++;

		if (adCount == 7) {

			adCount = 0;

			mm.ShowAdvertisingInterstitial (9);
		}
	}

	/// <summary>
	/// Monster version of OpenDetailGoods.
	/// </summary>
	public void OpenDetailMonster(int detailIndex)
	{
		SetMode(Mode.detailMonster);

		detailMonster.SetActive(true);

		this.detailIndex = detailIndex;

		this.pageIndex = 0;

		this.pageY = detailMonster.transform.FindChild("Page0").localPosition.y;
	}

	public void CloseDetailMonster()
	{
		detailMonster.SetActive(false);

		SetMode(Mode.monster);
	}

	public void MoveDetailMonster(bool advance)
	{
		this.advance = advance;

		SetMode(Mode.detailMonsterMove);
	}

	/// <summary>
	/// Tween completion target for the monster slide, sharing adCount with the goods viewer.
	/// </summary>
	public void OnMoveDetailMonsterComplete()
	{
		SetMode(Mode.detailMonster);

		// 広告
		adCount++;

		if (adCount == 7) {

			adCount = 0;

			mm.ShowAdvertisingInterstitial (9);
		}
	}


	/// <summary>
	/// Records the first pressed goods cell and where the press happened. Update decides on release
	/// whether it was a tap.
	/// </summary>
	public void PressGoodsNo( GameObject pressNo, Vector2 pressPosition )
	{
		if (this.pressNo == null)
		{
			this.pressNo = pressNo;

			this.pressPosition = pressPosition;
		}
	}

	/// <summary>
	/// Writes the same pressNo as the goods handler, since only one grid tab is active at a time.
	/// </summary>
	public void PressMonsterNo( GameObject pressNo, Vector2 pressPosition )
	{
		if (this.pressNo == null)
		{
			this.pressNo = pressNo;

			this.pressPosition = pressPosition;
		}
	}

	/// <summary>
	/// Records the chapter choice with the press. It keeps its own pressChapter slot but shares
	/// pressPosition.
	/// </summary>
	public void PressStoryChapter( GameObject pressChapter, Vector2 pressPosition, int chapter, bool epi )
	{
		if (this.pressChapter == null)
		{
			this.pressChapter = pressChapter;

			this.pressPosition = pressPosition;

			this.storyChapter = chapter;

			this.storyEpi = epi;
		}
	}

	/// <summary>
	/// Starts the chosen story through MainManager, resets that tile's scale animation, then
	/// deactivates this whole screen, which also stops Update, and hides the banner.
	/// </summary>
	public void OpenStory(int chapter, bool epi)
	{
		mm.StartCollectionStory( chapter, epi );

		Transform chapterTransform = this.transform.FindChild ("UI/Story/Content/Chapter_" + chapter + "/Chapter_" + (epi? "epi":"pro") + "_story");

		chapterTransform.localScale = Vector3.one;

		chapterTransform.GetComponent<TweenScale> ().enabled = false;

		this.gameObject.SetActive (false);

		mm.SetVisibilityAdvertisingBanner (false);
	}

	/// <summary>
	/// Fills detail page pi for goods entry di. Unowned goods (count 0) show only a hint and "？？？";
	/// owned ones show name, price, picture, rarity and share icons. The owned count is shown in
	/// both cases.
	/// </summary>
	private void SetDetailGoods( int pi, int di )
	{
		int num = PlayerPrefs.GetInt ("item" + di);

		UIDetail.itemIndex = di;

		GameObject item = detailGoods.transform.FindChild ("Page" + pi).gameObject;

		if (num == 0)
		{

			item.transform.FindChild ("Item(Image)").gameObject.SetActive (false);

			item.transform.FindChild ("Hint(Text)").gameObject.SetActive (true);

			item.transform.FindChild ("Price").gameObject.SetActive (false);

			item.transform.FindChild ("Rare").gameObject.SetActive (false);

			item.transform.FindChild ("Twitter(Image)").gameObject.SetActive (false);
			
			item.transform.FindChild ("Facebook(Image)").gameObject.SetActive (false);

			item.transform.FindChild ("Line(Image)").gameObject.SetActive (false);

			item.transform.FindChild ("Name(Text)").GetComponent<Text>().text = "？？？";

			item.transform.FindChild ("Description(Text)").GetComponent<Text> ().alignment = TextAnchor.UpperCenter;

			item.transform.FindChild ("Description(Text)").GetComponent<Text> ().text = SettingData.collectionGoodsList [di] ["hint"].ToString ();

		}
		else
		{

			item.transform.FindChild ("Item(Image)").gameObject.SetActive (true);

			item.transform.FindChild ("Hint(Text)").gameObject.SetActive (false);

			item.transform.FindChild ("Price").gameObject.SetActive (true);

			item.transform.FindChild ("Rare").gameObject.SetActive (true);

			item.transform.FindChild ("Twitter(Image)").gameObject.SetActive (true);
			
			item.transform.FindChild ("Facebook(Image)").gameObject.SetActive (true);

			item.transform.FindChild ("Line(Image)").gameObject.SetActive (true);

			item.transform.FindChild ("Name(Text)").GetComponent<Text> ().text = SettingData.collectionGoodsList [di] ["name"].ToString ();

			item.transform.FindChild ("Price/Price(Text)").GetComponent<Text> ().text = SettingData.collectionGoodsList [di] ["price"].ToString ();

			item.transform.FindChild ("Item(Image)").GetComponent<Image> ().sprite = rs.itemList [di];

			item.transform.FindChild ("Item(Image)").GetComponent<Image> ().SetNativeSize ();

			item.transform.FindChild ("Item(Image)").localScale = 2 * Vector2.one;

			item.transform.FindChild ("Description(Text)").GetComponent<Text> ().alignment = TextAnchor.UpperLeft;

			item.transform.FindChild ("Description(Text)").GetComponent<Text> ().text = SettingData.collectionGoodsList [di] ["description"].ToString ();

			int score = int.Parse( SettingData.collectionGoodsList [di] ["score"].ToString() );

			// Rarity shows as the first score markers. A score of 3 activates Score0 to Score2 and
			// hides Score3 and Score4.
			for( int i = 0; i < 5; i++ )
			{
				item.transform.FindChild( "Rare/Score/Score"  + i + "(Text)" ).gameObject.SetActive( i < score );
			}

		}

		item.transform.FindChild ("Possession(Text)").GetComponent<Text> ().text = "所持数 : " + num;

		item.SetActive (true);
	}

	/// <summary>
	/// Fills detail page pi for monster di. The data source, sprite and shown count depend on boss
	/// or regular and on the fire/water setting; the visibility rule matches the grid's.
	/// </summary>
	private void SetDetailMonster( int pi, int di )
	{
		GameObject item = detailMonster.transform.FindChild ("Page" + pi).gameObject;

		item.transform.FindChild("Attribute").gameObject.SetActive(true);

		UIDetail.itemIndex = di;

		int num = 0;

		Hashtable detailHashTable;
		Sprite detailSprite;
		bool visible = false;

		if (Baggage.IsBoss( di )) {

			detailHashTable = SettingData.collectionMonsterBossList [di];

			detailSprite = rs.monsterBossList[di];

			// A boss's count is the round number, plus one if the current chapter has already
			// passed this boss. In round 0 that makes the count 1 exactly when GetBossId(chapter)
			// > di, the same test the grid uses.
			num = mm.round;

			if (Baggage.GetBossId(mm.chapter) > di)
			{
				num += 1;
			}

			// Bosses have no fire/water attribute, so its icon is hidden. The line above
			// re-enables it for every other entry.
			item.transform.FindChild("Attribute").gameObject.SetActive(false);

		} else if (isMonsterFire) {

			detailHashTable = SettingData.collectionMonsterList [di];

			detailSprite = rs.monsterFireList [di];

			// Regular monsters keep separate kill counts per attribute under their own PlayerPrefs
			// key prefixes.
			num = PlayerPrefs.GetInt ("monsterFireSubjugation" + di);

			item.transform.FindChild("Attribute/Attribute(Image)").GetComponent<Image>().sprite = rs.collection_fire;

		} else {

			detailHashTable = SettingData.collectionMonsterList [di];

			detailSprite = rs.monsterWaterList [di];

			num = PlayerPrefs.GetInt ("monsterWaterSubjugation" + di);

			item.transform.FindChild("Attribute/Attribute(Image)").GetComponent<Image>().sprite = rs.collection_water;
		}

		if (mm.round == 0)
		{
			if (Baggage.IsBoss(di)) {
				if (num > 0)
				{
					visible = true;
				}
			} else
			{
				for(int count = 0; count <= mm.chapter; count++)
				{
					Dictionary<int,int> dict = SettingData.chapterBaggageIdList[count];

					if (dict.ContainsKey(di))
					{
						visible = true;
					}
				}
			}
		}
		else
		{
			visible = true;
		}

		// Hidden monsters keep their count line but mask the name, stats and description with
		// "？？？" and hide the picture and share icons.
		if (!visible)
		{
			item.transform.FindChild ("Item(Image)").gameObject.SetActive (false);

			item.transform.FindChild ("TwitterMonster(Image)").gameObject.SetActive (false);
			
			item.transform.FindChild ("FacebookMonster(Image)").gameObject.SetActive (false);

			item.transform.FindChild ("LineMonster(Image)").gameObject.SetActive (false);

			item.transform.FindChild ("Name(Text)").GetComponent<Text>().text = "？？？";

			item.transform.FindChild ("Status/HP(Text)").GetComponent<Text> ().text = "？？？";

			item.transform.FindChild ("Status/MP(Text)").GetComponent<Text> ().text = "？？？";

			item.transform.FindChild ("Status/Clever(Text)").GetComponent<Text> ().text = "？？？";

			item.transform.FindChild ("Status/Attack(Text)").GetComponent<Text> ().text = "？？？";

			item.transform.FindChild ("Status/Defense(Text)").GetComponent<Text> ().text = "？？？";

			item.transform.FindChild ("Status/Speed(Text)").GetComponent<Text> ().text = "？？？";



			item.transform.FindChild ("Description(Text)").GetComponent<Text>().alignment = TextAnchor.UpperCenter;

			item.transform.FindChild ("Description(Text)").GetComponent<Text>().text = "？？？";

		}
		else
		{
			item.transform.FindChild ("Item(Image)").gameObject.SetActive (true);

			item.transform.FindChild ("TwitterMonster(Image)").gameObject.SetActive (true);
			
			item.transform.FindChild ("FacebookMonster(Image)").gameObject.SetActive (true);

			item.transform.FindChild ("LineMonster(Image)").gameObject.SetActive (true);

			item.transform.FindChild ("Name(Text)").GetComponent<Text>().text = detailHashTable["name"].ToString();

			item.transform.FindChild ("Status/HP(Text)").GetComponent<Text> ().text = detailHashTable["HP"].ToString();

			item.transform.FindChild ("Status/MP(Text)").GetComponent<Text> ().text = detailHashTable["MP"].ToString();

			item.transform.FindChild ("Status/Clever(Text)").GetComponent<Text> ().text = detailHashTable["clever"].ToString();

			item.transform.FindChild ("Status/Attack(Text)").GetComponent<Text> ().text = detailHashTable["attack"].ToString();

			item.transform.FindChild ("Status/Defense(Text)").GetComponent<Text> ().text = detailHashTable["defense"].ToString();

			item.transform.FindChild ("Status/Speed(Text)").GetComponent<Text> ().text = detailHashTable["speed"].ToString();

			item.transform.FindChild ("Item(Image)").GetComponent<Image> ().sprite = detailSprite;

			item.transform.FindChild ("Item(Image)").GetComponent<Image> ().SetNativeSize ();

			// Detail pictures are drawn at twice the grid size, times the same per-monster scale.
			item.transform.FindChild ("Item(Image)").localScale = 2f * Vector2.one * GetMonsterScale (di);

			item.transform.FindChild ("Description(Text)").GetComponent<Text>().alignment = TextAnchor.UpperLeft;

			item.transform.FindChild ("Description(Text)").GetComponent<Text>().text = detailHashTable["description"].ToString();

		}

		item.transform.FindChild ("Possession(Text)").GetComponent<Text> ().text = "討伐数 : " + num;

		item.SetActive (true);
	}

	/// <summary>
	/// Flips fire/water, refreshes the visible detail page, and re-sprites the first
	/// collectionMonsterList.Count grid cells. It looks the cells up by name, so they must already
	/// be built.
	/// </summary>
	public void ChangeAttribute()
	{
		isMonsterFire = !isMonsterFire;

		SetDetailMonster (pageIndex, detailIndex);

		for( int i = 0, monsterCount = SettingData.collectionMonsterList.Count; i < monsterCount; i++ )
		{
			GameObject item = monster.transform.FindChild( "Content/No" + i ).gameObject;

			Sprite itemSprite;

			if( isMonsterFire )
			{
				itemSprite = rs.monsterFireList[i];
			}
			else
			{
				itemSprite = rs.monsterWaterList[i];
			}

			item.transform.FindChild("Item(Image)").GetComponent<Image>().sprite = itemSprite;
		}
	}

	/// <summary>
	/// Sprite scale for a few specific monster ids; every other id uses 1. It applies in the grid
	/// and, doubled, on the detail page.
	/// </summary>
	private float GetMonsterScale( int id )
	{
		switch (id)
		{
		case Baggage.ID_MONSTER_14:
			return 0.9f;

		case Baggage.ID_MONSTER_15:
			return 0.8f;

		case Baggage.ID_MONSTER_16:
			return 0.9f;

		case Baggage.ID_MONSTER_17:
			return 0.75f;

		case Baggage.ID_MONSTER_18:
			return 0.75f;

		case Baggage.ID_MONSTER_19:
			return 0.8f;

		case Baggage.ID_MONSTER_20:
			return 0.75f;

		case Baggage.ID_MONSTER_21:
			return 0.48f;
			
		default:
			return 1f;
		}

	}
}
