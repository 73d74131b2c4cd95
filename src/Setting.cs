/*
 * Settings screen behaviour. Start takes the shared MainManager, reapplies the stored sound and
 * notification flags and restarts the menu BGM. Each setter updates MainManager, toggles the
 * paired black overlay images and saves "1" or "0" to PlayerPrefs. Help pages slide between two
 * children with iTween, and the move flag blocks new slides until the completion callback clears
 * it.
 */
using UnityEngine;

public class Setting : MonoBehaviour
{
	private MainManager mm;
	[HideInInspector]
	public bool move=false;
	private int pageIndex;


	// Use this for initialization
	void Start ()
	{
		// mm must be set before the setters run, since both write to it.
		mm=MainManager.Instance;

		SetSound(mm.sound);
		SetNotification(mm.notification);
		SoundManager.Instance.StopBGM ();
		SoundManager.Instance.StopSE ();
		SoundManager.Instance.PlayBGM (SoundManager.bgm.BGM_MENU);

	}

	public void SetSound(bool flag)
	{
		mm.sound=flag;

		if(flag==true)
		{
			// The two overlays are always set opposite to each other.
			transform.FindChild("UI/Sound/SoundOn/SoundOnBlack(Image)").gameObject.SetActive(false);
			transform.FindChild("UI/Sound/SoundOff/SoundOffBlack(Image)").gameObject.SetActive(true);
			SoundManager.Instance.SetMute(false);
			
			PlayerPrefs.SetString("sound","1");
		}
		else
		{
			transform.FindChild("UI/Sound/SoundOn/SoundOnBlack(Image)").gameObject.SetActive(true);
			transform.FindChild("UI/Sound/SoundOff/SoundOffBlack(Image)").gameObject.SetActive(false);
			SoundManager.Instance.SetMute(true);
			
			PlayerPrefs.SetString("sound","0");
		}
	}
	
	public void SetNotification(bool flag)
	{
		mm.notification=flag;
		
		if(flag==true)
		{
			transform.FindChild("UI/Notification/NotificationOn/NotificationOnBlack(Image)").gameObject.SetActive(false);
			transform.FindChild("UI/Notification/NotificationOff/NotificationOffBlack(Image)").gameObject.SetActive(true);

			// Only the on branch cancels scheduled local notifications.
			mm.CancelLocalNotificationAll();

			PlayerPrefs.SetString("notification","1");
		}
		else
		{
			transform.FindChild("UI/Notification/NotificationOn/NotificationOnBlack(Image)").gameObject.SetActive(true);
			transform.FindChild("UI/Notification/NotificationOff/NotificationOffBlack(Image)").gameObject.SetActive(false);
			
			PlayerPrefs.SetString("notification","0");
		}
	}

	public void MoveHelpDetail(bool advance)
	{
		if (move) {
						return;
				}

		int sign = advance ? 1 : -1;
		// Example with pageIndex 0 and advance true: Page0 moves from x 0 to -1080, and Page1
		// moves from 1080 to 0. Going back, Page1 starts at -1080 instead.
		for (int i=0; i<2; i++) {
			int index = (pageIndex+i)%2;
			GameObject target =transform.FindChild("UI/HelpDetail/Page"+index).gameObject;
			float initX = 1080*i*sign;
			float destX = (-1080+1080*i)*sign;
			target.transform.localPosition=new Vector3(initX,0);

			// Both tweens call back, and the first callback already clears move.
			iTween.MoveTo(target,iTween.Hash("x",destX,"time",0.5f,"easetype",iTween.EaseType.easeOutCubic,"oncomplete","OnMoveHelpDetailComplete","oncompletetarget",gameObject));
				}

		// With two pages, the index flips in either direction.
		pageIndex=(pageIndex+1)%2;
		move = true;
	}

	public void OnMoveHelpDetailComplete()
	{
		move=false;
	}

	public void OpenHelpDetail()
	{
		SetStory();
	}


	private void SetStory()
	{
		mm.StartSettingStory();	

		Transform trans=transform.FindChild("UI/Help");
		trans.localScale=Vector3.one;
		// The Help scale is reset and its tween disabled before the whole screen is hidden.
		trans.GetComponent<TweenScale>().enabled=false;
		gameObject.SetActive(false);
	}

	public void OpenEvaluation()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game");
		PlayerPrefs.SetInt("isReview",1);

		// The Area is flagged only when Game/Area exists under Container.
		if(GameObject.Find("Container").transform.FindChild("Game/Area")!=null)
		{
			Area area=GameObject.Find("Container").transform.FindChild("Game/Area").GetComponent<Area>();
			area.isReview=true;
		}
	}

	public void OpenTwitter()
	{
		Application.OpenURL("https://twitter.com/example_game");
	}

	public void OpenObtenix()
	{
		Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

}
