/*
 * Drives a UI banner that slides in from the right, bobs up and down, then slides back out,
 * flipping between two sprites the whole time. SetId chooses the sprite pair, Fadein activates the
 * object and starts the sequence, and Update advances a small state machine each frame. Update
 * only runs while Area is in play mode. SetMode resets count, so the first frame of each mode can
 * do one-time setup.
 */
using UnityEngine;
using System.Xml.Serialization;

public class Banner : MonoBehaviour
{
	public enum Mode
	{
		none,
		fadein,
		into,
		fadeout,
	}

	public const int BANNER_1 = 1;
	public const int BANNER_2 = 2;
	public const int BANNER_3 = 3;
	public const int BANNER_4 = 4;
	public const int BANNER_5 = 5;

	public Sprite banner_a01;
	public Sprite banner_a02;
	public Sprite banner_b01;
	public Sprite banner_b02;
	public Sprite banner_c01;
	public Sprite banner_c02;
	public Sprite banner_d01;
	public Sprite banner_d02;
	public Sprite banner_e01;
	public Sprite banner_e02;

	/// <summary>
	/// Start replaces bannerList with an empty two-slot array, so SetId only takes effect when it
	/// is called after Start has run.
	/// </summary>
	private Sprite[] banner1List;
	private Sprite[] banner2List;
	private Sprite[] banner3List;
	private Sprite[] banner4List;
	private Sprite[] banner5List;
	private Sprite[] bannerList;

	private int id;
	private Mode mode;
	private int count;
	private float time;
	private int spriteNum;
	private float moveTime;
	private bool isIntoUp;

	void Start()
	{
		banner1List = new Sprite[]{banner_a01, banner_a02};
		banner2List = new Sprite[]{banner_b01, banner_b02};
		banner3List = new Sprite[]{banner_c01, banner_c02};
		banner4List = new Sprite[]{banner_d01, banner_d02};
		banner5List = new Sprite[]{banner_e01, banner_e02};
		bannerList = new Sprite[2];

		SetMode(Mode.none);
	}

	void Update()
	{
		// Returning early here freezes all movement and timers while Area is not in play mode.
		if (Area.Instance.GetMode() != Area.Mode.play){
			return;
		}

		if (mode == Mode.fadein)
		{
			// On the first fadein frame (count 0) the banner shows sprite 0 and parks at (700,
			// 500); any id outside 1–5 sends it straight to none.
			if (count == 0){
				if (id >= BANNER_1 && id <= BANNER_5){
					moveTime = 0f;
					spriteNum = 0;
					transform.GetComponent<UnityEngine.UI.Image>().sprite = bannerList[spriteNum];
					transform.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
					transform.localPosition = new Vector3(700, 500);
					gameObject.SetActive(true);
				}else{
					SetMode(Mode.none);
				}
			}else{
				// The banner moves at 60 units per second, so going from x 700 to 400 takes 5
				// seconds.
				transform.localPosition += new Vector3(-1, 0) * Time.deltaTime * 60;
				if (transform.localPosition.x <= 400)
				{
					transform.localPosition = new Vector3(400, 500);
					SetMode(Mode.into);
				}
			}
		}

		if (mode == Mode.into)
		{
			// Bobs between y 470 and 530 at 0.6 × 60 = 36 units per second, about 1.7 s per
			// stroke; isIntoUp starts false, so the first move is downward.
			if (isIntoUp){
				transform.localPosition += new Vector3(0, 0.6f) * Time.deltaTime * 60;
				if (transform.localPosition.y >= 530f){
					isIntoUp = false;
				}
			}else{
				transform.localPosition += new Vector3(0, -0.6f) * Time.deltaTime * 60;
				if (transform.localPosition.y <= 470f){
					isIntoUp = true;
				}
			}
		}

		// Slides right from wherever it currently is until x reaches 700.
		if (mode == Mode.fadeout)
		{
			transform.localPosition += new Vector3(1, 0) * Time.deltaTime * 60;
			if (transform.localPosition.x >= 700){
				SetMode(Mode.none);
			}
		}

		if (mode == Mode.none)
		{
			// The return below skips count++, so count stays 0; hiding the object also stops
			// Update, which is why Fadein has to reactivate it.
			if (count == 0){
				transform.localPosition = new Vector3(1000, 0);
				gameObject.SetActive(false);
				isIntoUp = false;
			}

			return;
		}

		// Frame flips happen every 1 s for banners 1–3 and every 2.5 s for banners 4–5.
		moveTime += Time.deltaTime;

		bool isNext = false;
		if (id == BANNER_1 || id == BANNER_2 || id == BANNER_3){
			if (moveTime >= 1){
				isNext = true;
			}
		}else if (id == BANNER_4 || id == BANNER_5){
			if (moveTime >= 2.5f){
				isNext = true;
			}
		}

		if (isNext){
			moveTime = 0f;
			// Alternates the sprite index between 0 and 1.
			spriteNum = (spriteNum + 1) % 2;
			transform.GetComponent<UnityEngine.UI.Image>().sprite = bannerList[spriteNum];
			transform.GetComponent<UnityEngine.UI.Image>().SetNativeSize();
		}

		time += Time.deltaTime;
		// Once count is nonzero, the setup branch of fadein does not run again until SetMode is
		// called.
		count++;
	}

	public Mode GetMode()
	{
		return mode;
	}

	public void SetMode(Mode mode)
	{
		this.mode = mode;
		count = 0;
		time = 0;
	}

	public int GetId()
	{
		return id;
	}

	public void SetId(int id)
	{
		this.id = id;

		if (id == BANNER_1){
			bannerList = banner1List;
		}else if (id == BANNER_2){
			bannerList = banner2List;
		}else if (id == BANNER_3){
			bannerList = banner3List;
		}else if (id == BANNER_4){
			bannerList = banner4List;
		}else if (id == BANNER_5){
			bannerList = banner5List;
		}
	}

	public void Fadein()
	{
		gameObject.SetActive(true);
		SetMode(Mode.fadein);
	}

	public void Fadeout()
	{
		SetMode(Mode.fadeout);
	}

	public void None()
	{
		SetMode(Mode.none);
	}
}
