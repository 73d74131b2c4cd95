/*
 * Shows a floating combo counter. SetStart lays out up to three digit images from the combo value
 * and starts an upward drift, and Update hides the object after one second. Init must run first to
 * collect the digit children.
 */
using UnityEngine;
using UnityEngine.UI;

public class Combo : MonoBehaviour
{
	float time;
	GameObject[] cNumObjList;
	Image[] cNumImageList;

	string state = "none";
	// Use this for initialization
	public void Init ()
	{
		cNumObjList = new GameObject[3]{ transform.FindChild ("Cnum0").gameObject, transform.FindChild ("Cnum1").gameObject, transform.FindChild ("Cnum2").gameObject };
		cNumImageList = new Image[3]{ transform.FindChild ("Cnum0").GetComponent<Image> (), transform.FindChild ("Cnum1").GetComponent<Image> (), transform.FindChild ("Cnum2").GetComponent<Image> () };
	}

	// Update is called once per frame
	void Update ()
	{
		if (state == "move") {
			transform.localPosition += new Vector3 (0, 2 * Time.deltaTime * 60);
			// Checked before time is advanced, so the object hides on the first frame after a full
			// second has passed.
			if (time >= 1) {
				this.gameObject.SetActive (false);
				state = "none";
			}

			time += Time.deltaTime;
		}
	}

	public void SetStart (int combo)
	{
		state = "move";
		time = 0;
		bool activeFlag = false;
		string text = combo.ToString ().PadLeft (3, '0');
		for (int i = 0; i < 3; i++) {
			string num1 = text.Substring (i, 1);
			// Leading zeros stay hidden, and every digit after the first nonzero one shows, so 105
			// shows all three digits and 7 shows one. A combo of 0 or 1 shows none.
			if (num1 != "0") {
				activeFlag = true;
			}
			if (combo == 1) {
				activeFlag = false;
			}
			if (activeFlag != cNumObjList [i].activeSelf) {
				cNumObjList [i].SetActive (activeFlag);
			}
			if (activeFlag) {
				cNumImageList [i].sprite = ResourceSprite.Instance.numAList [int.Parse (num1)];
				// The first visible digit sits at x 40: for 42, "4" gets 50*(2-3+1)+40 = 40 and
				// "2" gets 90.
				cNumObjList [i].transform.localPosition = new Vector3 ((50 * (combo.ToString ().Length - 3 + i)) + 40, 0);
			}
		}
		for (int i = 0; i < cNumImageList.Length; i++) {
			cNumImageList [i].color = Color.red;
		}
	}
}
