/// <summary>
/// What the share images show: the goods or monster on the open detail page, and the chapter whose
/// title the story showed last.
/// </summary>
public class UIDetail
{
	public static int itemIndex;

	public static int chapter;
}
