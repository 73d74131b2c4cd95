using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// On a collection cell (Goods or Monster Content/No*) or a story chapter
/// (Story/Content/Chapter_N/Chapter_pro_story, Chapter_epi_story): hands the press to Collection,
/// which reads the release itself.
/// </summary>
public class PressHandler : MonoBehaviour, IPointerDownHandler
{
	public void OnPointerDown (PointerEventData eventData)
	{
		Collection collection = MainManager.Instance.transform.FindChild ("Collection").GetComponent<Collection> ();
		string list = transform.parent.parent.name;

		if (list == "Goods") {
			collection.PressGoodsNo (gameObject, eventData.position);
		} else if (list == "Monster") {
			collection.PressMonsterNo (gameObject, eventData.position);
		} else {
			int chapter = int.Parse (transform.parent.name.Substring ("Chapter_".Length));
			collection.PressStoryChapter (gameObject, eventData.position, chapter, name == "Chapter_epi_story");
		}
	}
}
