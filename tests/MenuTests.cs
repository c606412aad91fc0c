using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void ChoosingACarLeavesOnlyItActive()
	{
		Start();
		Do("click 1165 360", "click 1165 360");
		Assert.Equal(2, PlayerPrefs.GetInt("macchina"));
		for (int i = 0; i < 5; i++)
			Assert.Equal(i == 2, Object("car " + i).activeSelf);
	}
}
