// Stand-in for the Unity engine's built-in components and assets (Camera, Canvas, SpriteRenderer,
// BoxCollider, Sprite, AudioClip, AudioSource). Nothing is drawn: the renderer's part is the state
// it holds. AudioSource is the speaker's stand-in: it prints what it plays while not muted.
using System;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
	}

	public class Canvas : Behaviour
	{
		public Camera worldCamera { get; set; }
	}

	public class SpriteRenderer : Behaviour
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class BoxCollider : Component
	{
		public Vector3 size { get; set; }
	}

	/// <summary>A blank placeholder named after its path, 100 by 100.</summary>
	public class Sprite : Object
	{
		internal Vector2 size = new Vector2(100, 100);
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip { get; set; }
		public bool loop { get; set; }
		public bool mute { get; set; }
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Print(clip, loop ? " (loop)" : "");
		}

		public void Stop()
		{
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip shot)
		{
			Print(shot, "");
		}

		private void Print(AudioClip played, string how)
		{
			if (!mute && played != null)
			{
				Console.WriteLine("play " + played.name + how);
			}
		}
	}
}
