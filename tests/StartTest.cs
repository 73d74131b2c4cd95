using UnityEngine.UI;
using Xunit;

public class StartTest : GameTest
{
	[Fact]
	public void FirstLaunchPlaysTheFirstChaptersPrologueWithItsTitle()
	{
		MainManager mm = Launch();
		Frames(40);

		Assert.Equal(MainManager.Mode.proStory, mm.GetMode());
		Assert.True(Find("Story/UI/Title").activeSelf);
		Assert.Equal("1", Get<Text>("Story/UI/Title/Num(Text)").text);
		Assert.Equal("四天王ブリフォーン", Get<Text>("Story/UI/Title/Title(Text)").text);
	}
}
