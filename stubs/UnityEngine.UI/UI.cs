// Stand-in for Unity's UI components (UnityEngine.UI: Image, Text, ScrollRect). Nothing is drawn:
// each holds the state the renderer would show.
namespace UnityEngine.UI
{
	public class Graphic : Behaviour
	{
		public Color color { get; set; } = Color.white;
	}

	public class Image : Graphic
	{
		public Sprite sprite { get; set; }
		public float fillAmount { get; set; } = 1;

		/// <summary>Sizes the RectTransform to the sprite.</summary>
		public void SetNativeSize()
		{
			if (sprite != null)
			{
				((RectTransform)transform).sizeDelta = sprite.size;
			}
		}
	}

	public class Text : Graphic
	{
		public string text { get; set; } = "";
		public TextAnchor alignment { get; set; }
	}

	public class ScrollRect : Behaviour
	{
		public bool inertia { get; set; } = true;
	}
}
