/*
 * Loads the menu, level-select and loading scenes the way the start program builds them. It checks
 * the sound toggles, level unlocking, level choice and the loading bar.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
	[Fact]
	public void MainMenu()
	{
		Load(0);
		var menu = One<MainMenuGUI>();
		// Sound starts on, so only the off button shows. Each tap swaps which button is visible.
		Assert.False(menu.SoundOn.activeSelf);
		Assert.True(menu.SoundOff.activeSelf);
		Tap(menu.SoundOff);
		Assert.True(menu.SoundOn.activeSelf);
		Assert.False(menu.SoundOff.activeSelf);
		Tap(menu.SoundOn);
		Assert.False(menu.SoundOn.activeSelf);
		Tap(menu.MoreGames);
		Assert.Equal("https://play.google.com/store/search?q=examplestudio", Assert.Single(EngineHost.Urls));

		// Reloading scene 0 keeps the toggle state from the last tap.
		Application.LoadLevel(0);
		Run(2 / 30f);
		menu = One<MainMenuGUI>();
		Assert.True(menu.SoundOn.activeSelf);
		Assert.False(menu.SoundOff.activeSelf);
		Tap(menu.PlayBtn);
		Run(1 / 30f);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SoundToggle()
	{
		var on = Obj("SoundOn");
		on.AddComponent<SoundOnBtn>();
		var off = Obj("SoundOff");
		off.AddComponent<SoundOffBtn>();
		Tap(on);
		Assert.True(AudioListener.pause);
		Assert.False(SoundOnBtn.OnOff);
		Tap(off);
		Assert.False(AudioListener.pause);
		Assert.True(SoundOnBtn.OnOff);
		Tap(off);
		Assert.True(AudioListener.pause);
	}

	/// <summary>
	/// Saved levels 0 and 16 both leave only level 1 open, while 4 and 15 open exactly that many
	/// levels.
	/// </summary>
	[Theory]
	[InlineData(0, 1)]
	[InlineData(4, 4)]
	[InlineData(15, 15)]
	[InlineData(16, 1)]
	public void LevelSelect(int saved, int lastOpen)
	{
		PlayerPrefs.SetInt("Level", saved);
		Load(1);
		for (int k = 2; k <= 15; k++) Assert.Equal(k > lastOpen, Find("Unlock" + k) != null);
		// Tapping the first locked level stays on scene 1. Tapping the last open one records it in
		// LevelClickLocation and loads scene 2.
		if (lastOpen < 15) Tap(Program.Touched(Find("Level" + (lastOpen + 1))));
		Run(1 / 30f);
		Assert.Equal(1, Application.loadedLevel);
		Tap(Program.Touched(Find("Level" + lastOpen)));
		Run(1 / 30f);
		Assert.Equal(lastOpen, LevelSellect.LevelClickLocation);
		Assert.Equal(2, Application.loadedLevel);

		Load(1);
		Tap(Find("HomeBtn"));
		Run(1 / 30f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(lastOpen, LevelSellect.LevelClickLocation);
	}

	[Fact]
	public void Loading()
	{
		Load(2);
		var loading = One<Loading>();
		for (int i = 0; i < 10 && Application.loadedLevel == 2; i++)
		{
			// The slider mirrors the load progress on each frame and reads 1 once scene 3 takes
			// over, within 10 frames.
			Assert.Equal(loading.Asy.progress, loading.Slider.sliderValue);
			EngineHost.Frame(1 / 30f);
		}
		Assert.Equal(1f, loading.Slider.sliderValue);
		Assert.Equal(3, Application.loadedLevel);
	}
}
