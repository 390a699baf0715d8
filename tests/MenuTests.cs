using UnityEngine;
using Xunit;

public class MenuTests
{
	[Fact]
	public void SettingsMusicSwitchIsSavedAndMutes()
	{
		Play.Start(0, "wait 0.1", "tap 0.39 0.5");
		Play.Go("tap 0.36 0.575", "wait 0.02");
		Assert.Equal("False", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(0, AudioListener.volume);
		Play.Go("tap 0.36 0.575", "wait 0.02");
		Assert.Equal("True", PlayerPrefs.GetString("MusicOn"));
		Assert.Equal(1, AudioListener.volume);
	}
}
