/*
 * Plays a four-frame sprite animation on the attached UI Image, using the OK or NG sprite set from
 * ResourceSprite. SetMode zeroes count. The next Update then resets time, makes the image opaque
 * and shows sprite 1. It switches sprites at 0.2, 0.4 and 0.6 seconds, and at 0.8 hides the image
 * and returns to none.
 */
using UnityEngine;

public class Eff : MonoBehaviour
{
	public enum Mode
	{
		none=0,
		ok,
		ng,
	};

	Mode mode;
	int count;		// フレームカウント用
	float time;		// タイム
	int img;		// 表示キャラ

	// Use this for initialization
	void Start () {
		// 非表示で起動
		GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
	}
	
	// Update is called once per frame
	void Update () {
		if(mode == Mode.ok){
			// count is zero only on the first Update after SetMode, so calling SetMode again
			// mid-animation restarts from sprite 1 with the timer reset.
			if(count == 0){
				// カウンタ初期化
				time = 0.0f;
				img = 1;
				// 表示
				GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				
				// 画像1枚目
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effOK1;
			}

			//--- アニメーション
			//0.2秒ごとにコマをパラパラ
			if(img == 1 && time >= 0.2f){
				img = 2;
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effOK2;
			}
			// Because this check follows the previous one in the same Update, one long frame (time
			// jumping from 0.1 to 0.5) moves img from 1 straight to 3.
			if(img == 2 && time >= 0.4f){
				img = 3;
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effOK3;
			}
			if(img == 3 && time >= 0.6f){
				img = 4;
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effOK4;
			}
			if(img == 4 && time >= 0.8f){
				SetMode(Mode.none);
				// 隠す
				GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
			}


		}else if(mode == Mode.ng){
			if(count == 0){
				// カウンタ初期化
				time = 0.0f;
				img = 1;
				// 表示
				GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,1);
				
				// 画像1枚目
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effNG1;
			}

			//--- アニメーション
			//0.2秒ごとにコマをパラパラ
			if(img == 1 && time >= 0.2f){
				img = 2;
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effNG2;
			}
			if(img == 2 && time >= 0.4f){
				img = 3;
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effNG3;
			}
			if(img == 3 && time >= 0.6f){
				img = 4;
				GetComponent<UnityEngine.UI.Image>().sprite = ResourceSprite.Instance.effNG4;
			}
			if(img == 4 && time >= 0.8f){
				SetMode(Mode.none);
				// 隠す
				GetComponent<UnityEngine.UI.Image>().color = new Color(1,1,1,0);
			}
		}
		//--- フレームと時間加算
		count++;
		time += Time.deltaTime;
	}

	//--- ゲッターセッター
	public Mode GetMode(){
		return mode;
	}
	public void SetMode(Mode mode){
		this.mode = mode;
		count = 0;
	}
}
