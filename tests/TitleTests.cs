// The jobs of the title menu (TitleMenu), T1 to T9 of JOBS.md.
using System.Linq;
using UnityEngine;
using Xunit;

public class TitleTests : Play
{
	/// <summary>
	/// These are the scene paths of the option panel's two sliders and checkbox, and of the title
	/// camera that carries the sky and the audio source.
	/// </summary>
	const string Option = Anchor + "Option/";
	const string Rotation = Option + "Grid/12.rot_sld/Slider";
	const string Volume = Option + "Grid/22.se_sld/Slider";
	const string Background = Option + "Grid/32.bgd_check/GameObject/Checkbox";
	const string Camera = "/UI Root (2D)/Camera";

	[Fact]
	public void TheTitleStartsWithTheSavedSettingsOrTheDefaults()
	{
		// With no saved prefs, both sliders sit at 1, the sky is on with the DSB material, and the
		// records open on score attack, easy.
		Assert.Equal(1, Get<UISlider>(Rotation).sliderValue);
		Assert.Equal(1, Get<UISlider>(Volume).sliderValue);
		Assert.True(Get<UICheckbox>(Background).isChecked);
		Assert.Equal("DSB", Get<Skybox>(Camera).material.name);
		Assert.Equal("Score Attack\nEasy", Label("Record/Label"));

		PlayerPrefs.SetFloat("rotation", 0.3f);
		PlayerPrefs.SetFloat("se_vol", 0.4f);
		PlayerPrefs.SetInt("background", 0);
		Host.Open();
		Assert.Equal(0.3f, Get<UISlider>(Rotation).sliderValue);
		Assert.Equal(0.4f, Get<UISlider>(Volume).sliderValue);
		Assert.Equal(0.4f, Get<AudioSource>(Camera).volume);
		Assert.False(Get<UICheckbox>(Background).isChecked);
		Assert.Null(Get<Skybox>(Camera).material);
	}

	[Fact]
	public void AModeAndALevelArePickedAndTheGameLoads()
	{
		// A menu slide takes 21 frames. Time attack is saved as mode 0, the level panel ends at
		// the origin, and the title moves out to x 4.
		Run("t_timeattack", "frames 21");
		Assert.Equal(0, PlayerPrefs.GetInt("mode"));
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "SelectLevel"));
		Assert.Equal(new[] { 4f, 0f }, At(Anchor + "Title"));
		Run("l_back", "frames 21", "t_scoreattack", "frames 21");
		Assert.Equal(1, PlayerPrefs.GetInt("mode"));

		// LoadLevel prints at once and saves level 2, but the game scene replaces the title only
		// at the end of the next frame.
		Assert.Contains("LoadLevel Game", Run("l_hard"));
		Assert.Equal(2, PlayerPrefs.GetInt("level"));
		Run("frames 1");
		Game_Controler game = Get<Game_Controler>("/Main Camera");
		Assert.Equal(1, game.gameMode);
		Assert.Equal(2, game.Level);
	}

	[Fact]
	public void APanelSlideEndsInPlaceAndIgnoresButtonsMeanwhile()
	{
		// t_record comes 10 frames into the 21-frame option slide and is ignored. The option panel
		// then ends in place, and the record panel stays where it started.
		Run("t_option", "frames 10", "t_record", "frames 11");
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "Option"));
		Assert.Equal(new[] { -4f, 0f }, At(Anchor + "Title"));
		Assert.Equal(new[] { 0f, 4f }, At(Anchor + "Record"));
	}

	[Fact]
	public void OptionsSetTheVolumeTheBackgroundAndTheRotation()
	{
		Run("t_option", "frames 21");
		// A slider change is picked up on the next frame: it plays a click and sets both the saved
		// volume and the camera's audio.
		Assert.Contains("PlaySound click_yes", Run("set UISlider.sliderValue 0.5 " + Volume, "frames 1"));
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("se_vol"));
		Assert.Equal(0.5f, Get<AudioSource>(Camera).volume);

		// The checkbox value is applied by the s_background button, which removes the sky
		// material.
		Run("set UICheckbox.isChecked false " + Background, "s_background");
		Assert.Null(Get<Skybox>(Camera).material);
		Run("set UISlider.sliderValue 0.3 " + Rotation, "s_rotspd");
		// s_rotspd puts the rotation slider back to 1.
		Assert.Equal(1, Get<UISlider>(Rotation).sliderValue);

		// s_back saves the rotation and background values on leaving, and slides the title back
		// in.
		Run("set UISlider.sliderValue 0.3 " + Rotation, "s_back", "frames 21");
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("rotation"));
		Assert.Equal(0, PlayerPrefs.GetInt("background"));
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "Title"));
	}

	[Fact]
	public void CreditAndSpecialThanksShowAndHide()
	{
		Run("t_option", "frames 21", "s_credit");
		// Each sub-panel fades in to alpha 1 while the option panel hides at alpha 0, and its
		// close button swaps them back.
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Option/Credit"), Alpha("Option") });
		Run("c_close");
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("Option/Credit"), Alpha("Option") });
		Run("s_specialthanks");
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Option/SpecialThanks"), Alpha("Option") });
		Run("s_close");
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("Option/SpecialThanks"), Alpha("Option") });
		Assert.Contains("OpenURL http://freemusic.example/bgm/", Run("s_move"));
	}

	[Fact]
	public void DeleteAsksThreeTimesBeforeErasingEveryRecordAndCancelKeepsThem()
	{
		// There are 2 modes × 3 levels × 3 ranks, giving 18 record keys.
		string[] keys = (from mode in "01" from level in "012" from rank in "012" select $"{mode}-{level}-{rank}").ToArray();
		foreach (string key in keys) PlayerPrefs.SetFloat(key, 9);
		// One d_delete followed by d_cancel closes the dialog and keeps every record.
		Run("t_option", "frames 21", "s_recorddelete", "d_delete", "d_cancel");
		Assert.Equal(new[] { 0f, 1f }, new[] { Alpha("Option/Delete"), Alpha("Option") });
		Assert.All(keys, key => Assert.Equal(9, PlayerPrefs.GetFloat(key)));

		Run("s_recorddelete");
		Assert.Equal(new[] { 1f, 0f }, new[] { Alpha("Option/Delete"), Alpha("Option") });
		Assert.StartsWith("記録を削除します。", Label("Option/Delete/Text"));
		// The first two presses of d_delete only change the dialog's text. The third erases all 18
		// keys, plays the explosion, and returns to the option panel.
		Assert.DoesNotContain("explode", Run("d_delete", "d_delete"));
		Assert.Equal("後悔しませんね？", Label("Option/Delete/Text"));
		Assert.Contains("PlaySound explode", Run("d_delete"));
		Assert.All(keys, key => Assert.False(PlayerPrefs.HasKey(key)));
		Assert.Equal(1, Alpha("Option"));
	}

	[Fact]
	public void RecordsShowTheTopThreeOfAModeAndLevelWithTimesAsMinutesSecondsAndMilliseconds()
	{
		PlayerPrefs.SetFloat("0-2-0", 65.25f);
		PlayerPrefs.SetFloat("0-2-1", 70.5f);
		PlayerPrefs.SetFloat("1-1-0", 12);
		Run("t_record", "frames 21", "r_timeattack", "r_hard");
		Assert.Equal("Time Attack\nHard", Label("Record/Label"));
		// Times are shown as m:ss.mmm, and a rank with no record shows 0:00.000.
		Assert.Equal(new[] { "1:05.250", "1:10.500", "0:00.000" }, new[] { "12", "22", "32" }.Select(rank => Label("Record/HighScore/" + rank)));
		// The second rank sits 500 along x from its grid, one cell as UIGrid.Reposition places
		// them. Times get 500-wide cells, while scores use 400.
		Assert.Equal(new[] { 500f, 0f }, At(Anchor + "Record/HighScore/22").Zip(At(Anchor + "Record/HighScore"), (rank, grid) => rank - grid));

		Run("r_scoreattack", "r_normal");
		Assert.Equal("Score Attack\nNormal", Label("Record/Label"));
		// Score attack shows plain numbers, and 0 where no record exists.
		Assert.Equal(new[] { "12", "0", "0" }, new[] { "12", "22", "32" }.Select(rank => Label("Record/HighScore/" + rank)));
		Assert.Equal(400, Get<UIGrid>(Anchor + "Record/HighScore").cellWidth);
		Run("r_back", "frames 21");
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "Title"));
	}

	[Fact]
	public void ATweetCarriesTheBestRecordOfEachLevel()
	{
		PlayerPrefs.SetFloat("0-0-0", 65.25f);
		PlayerPrefs.SetFloat("1-2-0", 7);
		// The time-attack tweet carries each level's best: a time for easy, and a dash for levels
		// with no record. Off Android, the url parameter is empty.
		Assert.Contains("OpenURL https://twitter.com/intent/tweet?hashtags=Pass_the_Walls&text=%22Pass%20the%20Walls%20(web)%22%20-%20TimeAttack%0AEasy%3A%201:05.250%0ANorm%3A%20-%0AHard%3A%20-%0A&url=\n",
			Run("t_record", "frames 21", "r_timeattack", "r_tweet"));
		// On Android the tweet names the game without the web tag and adds the store page. Score
		// attack shows 0 for levels with no record.
		Assert.Contains("OpenURL https://twitter.com/intent/tweet?hashtags=Pass_the_Walls&text=%22Pass%20the%20Walls%22%20-%20ScoreAttack%0AEasy%3A%200%0ANorm%3A%200%0AHard%3A%207%0A&url=https://play.google.com/store/apps/details?id=lanveRix.ptw\n",
			Run("platform Android", "r_scoreattack", "r_tweet"));
		// The pref reads 2 after the two tweets.
		Assert.Equal(2, PlayerPrefs.GetInt("twitterbutton"));
	}

	[Fact]
	public void TheGooglePlayPanelSlidesInAndOut()
	{
		Run("t_googleplay", "frames 21");
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "GooglePlay"));
		// This panel comes in from below, and the title moves to y -4.
		Assert.Equal(new[] { 0f, -4f }, At(Anchor + "Title"));
		Run("g_back", "frames 21");
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "Title"));
	}

	[Fact]
	public void EscapeQuitsOnAndroidAndKeyEventQuitsWhileEscapeIsHeld()
	{
		// Input.keys is cleared after each frame, so KeyEvent after that frame finds Escape
		// released. Off Android, Escape alone in a frame does not quit.
		Assert.DoesNotContain("Quit", Run("key Escape", "frames 1", "KeyEvent"));
		// Sent while Escape is still pressed, KeyEvent quits.
		Assert.Contains("Quit", Run("key Escape", "KeyEvent"));
		Assert.Contains("Quit", Run("frames 1", "platform Android", "key Escape", "frames 1"));
		Run("t_scoreattack", "frames 21", "l_easy", "frames 1");
		// The platform is still Android, so Escape also quits from within the game.
		Assert.Contains("Quit", Run("key Escape", "frames 2"));
	}
}
