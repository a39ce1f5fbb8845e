using UnityEngine;
using Xunit;

public class StartTests
{
	[Fact]
	public void FirstLaunchGivesStartingCoinsAndShowsStartScreen()
	{
		using (TestScene scene = new TestScene())
		{
			Assert.True(TestScene.Shown(MyScreensEnum.StartScreen));
			Assert.Equal(1030, MyPlayerPrefsManager.loadCoin());
		}
	}
}
