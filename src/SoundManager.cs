using UnityEngine;

/// <summary>
/// Plays the music on a looping BGM channel and the effects on an SE channel. Clips are numbered:
/// the scenario's {rN} and {uN} pass the numbers, the scripts the named constants below.
/// </summary>
public class SoundManager : MonoBehaviour
{
	public class bgm
	{
		public const int BGM_MENU = 2;
	}

	public class se
	{
		public const int SE_CONVEYOR_INERTIA = 4;
		public const int SE_CONVEYOR_ACCESS = 5;
		public const int SE_SORTING_FAILURE = 6;
		public const int SE_BATTLE_SHATTER = 9;
		public const int SE_BATTLE_STAR = 10;
		public const int SE_BATTLE_EXPLOSION = 11;
		public const int SE_BATTLE_HIT = 12;
		public const int SE_BATTLE_BOSS_DIE = 13;
		public const int SE_BATTLE_BARRIRE = 15;
	}

	const int BGM_COUNT = 9;
	const int SE_COUNT = 24;

	public static SoundManager Instance;

	private AudioSource bgmSource;
	private AudioSource seSource;
	private AudioClip[] bgmList;
	private AudioClip[] seList;

	void Awake ()
	{
		Instance = this;

		bgmSource = gameObject.AddComponent<AudioSource> ();
		bgmSource.loop = true;
		seSource = gameObject.AddComponent<AudioSource> ();

		bgmList = new AudioClip[BGM_COUNT];
		for (int i = 0; i < BGM_COUNT; i++) {
			bgmList [i] = Resources.Load<AudioClip> ("Sound/bgm" + i);
		}
		seList = new AudioClip[SE_COUNT];
		for (int i = 0; i < SE_COUNT; i++) {
			seList [i] = Resources.Load<AudioClip> ("Sound/se" + i);
		}
	}

	public void PlayBGM (int index)
	{
		// The track already playing goes on without a restart.
		if (bgmSource.isPlaying && bgmSource.clip == bgmList [index]) {
			return;
		}
		bgmSource.clip = bgmList [index];
		bgmSource.Play ();
	}

	public void StopBGM ()
	{
		bgmSource.Stop ();
	}

	public void PlaySE (int index)
	{
		seSource.PlayOneShot (seList [index]);
	}

	public void StopSE ()
	{
		seSource.Stop ();
	}

	public void SetMute (bool flag)
	{
		bgmSource.mute = flag;
		seSource.mute = flag;
	}
}
