/*
 * Checks the loading screen, the first and later menu starts, the sound toggle, the leaderboard
 * request and the back key. It does this through World's typed commands, saved PlayerPrefs and the
 * printed audio and Android lines.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The loading screen, the main menu, the sound toggle, the leaderboard and the back key.</summary>
public class MenuTests : World
{
	[Fact]
	public void LoadingFadesInAndOutThenTheMenuOpens()
	{
		SpriteRenderer sprite = Find<SpriteRenderer>("Loading");
		Run("wait 60");
		// Both scales follow the 1280 by 720 screen's aspect ratio. 1.7778 / 1.3334 and 1.7778 /
		// (4/3) both give about 1.3333.
		Assert.Equal(1280f / 720f / 1.3334f, sprite.transform.localScale.x, 3);
		float high = sprite.color.a;
		Run("wait 40");
		// The alpha is near full at frame 60 and under half at frame 100. By frame 140 the sprite
		// is gone and the menu is open.
		Assert.True(high > 0.9f && sprite.color.a < 0.5f);
		Run("wait 40");
		Assert.Null(GameObject.Find("Loading"));
		Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
		Assert.Equal(1280f / 720f / (4f / 3f), GameObject.Find("MenuBackground").transform.localScale.x, 3);
	}

	[Fact]
	public void FirstRunSeedsDefaultsAndPlaysTheMenuTune()
	{
		Assert.Contains("Audio: Play MenuTune", Run("wait 140"));
		Assert.Equal("Score: 0 pts", Find<Text>("HighScore").text);
		Assert.Equal(1, PlayerPrefs.GetInt("FirstTime"));
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
	}

	[Fact]
	public void LaterStartShowsTheSavedHighScore()
	{
		// Setting FirstTime skips the first-run defaults, so the saved high score is shown instead
		// of 0.
		PlayerPrefs.SetInt("FirstTime", 1);
		PlayerPrefs.SetInt("HighScore", 12345);
		Run("wait 140");
		Assert.Equal("Score: 12345 pts", Find<Text>("HighScore").text);
	}

	[Fact]
	public void SoundToggleFlipsSettingButtonsAndMusic()
	{
		Run("wait 140");
		string off = Run("tap SoundOn");
		Assert.Equal(0, PlayerPrefs.GetInt("Sound"));
		Assert.Null(GameObject.Find("SoundOn"));
		Assert.NotNull(GameObject.Find("SoundOff"));
		Assert.Contains("Audio: Pause MenuTune", off);
		// Turning sound off plays no click; turning it back on does. So the click depends on the
		// new Sound value.
		Assert.DoesNotContain("PlayClipAtPoint", off);
		string on = Run("tap SoundOff");
		Assert.Equal(1, PlayerPrefs.GetInt("Sound"));
		Assert.NotNull(GameObject.Find("SoundOn"));
		Assert.Contains("Audio: Play MenuTune", on);
		Assert.Contains("Audio: PlayClipAtPoint BtnClick", on);
	}

	[Fact]
	public void LeaderBoardAndBackKeyReachTheAndroidSide()
	{
		Run("wait 140");
		Assert.Contains(Android + "7, null, null)", Run("tap LeaderBoard"));
		// The first Escape only prints the Send line ending in "14, , " and keeps the app running.
		// The second Escape quits.
		Assert.Contains(Android + "14, , ", Run("key Escape"));
		Assert.False(Engine.quit);
		Run("key Escape");
		Assert.True(Engine.quit);
	}
}
