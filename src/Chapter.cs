/// <summary>
/// The five chapters. The int value of each is the key of the chapter tables in SettingData and the
/// value of MainManager.chapter.
/// </summary>
public enum Chapter
{
	CHAPTER_1 = 0,
	CHAPTER_2 = 1,
	CHAPTER_3 = 2,
	CHAPTER_4 = 3,
	CHAPTER_5 = 4,
}
