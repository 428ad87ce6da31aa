// The jobs of the game (Game_Controler, Create_Wall, Plane_Controler, Camera_Controler, myGUI, Wall_Controler),
// G1 to G9 of JOBS.md.
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// Each fact starts from the state the Play constructor leaves: no saved prefs, no input, a Linux
/// platform and a freshly opened title. Prefs a fact needs before the title reads them are set
/// first, then Host.Open is called again.
/// </summary>
public class GameTests : Play
{
	/// <summary>
	/// The game controller and the plane are looked up by scene path on every use, so they still
	/// resolve after a LoadLevel has replaced the scene's objects.
	/// </summary>
	static Game_Controler Game => Get<Game_Controler>("/Main Camera");
	static Plane_Controler Plane => Get<Plane_Controler>("/MyPlane");
	/// <summary>
	/// The tilt is the plane's z rotation. Level flight reads 180, and 70 degrees either way gives
	/// the 110 to 250 range checked below.
	/// </summary>
	static float Tilt => Plane.transform.eulerAngles.z;
	/// <summary>
	/// Returns the first object in scene order carrying the tag, and throws if none does.
	/// </summary>
	static GameObject Wall(string tag) => Engine.objects.First(o => o.tag == tag);

	// from the title, through its buttons, up to the frame that builds the first walls
	static void StartGame(string mode, string level) => Run(mode, "frames 21", level, "frames 2");

	// the plane just above that wall, flying down into it
	static void Above(GameObject wall) => Plane.transform.position =
		new Vector3(wall.transform.position.x, wall.transform.position.y + wall.transform.lossyScale.y / 2 + 0.6f, 0);

	[Fact]
	public void AGameStartsWithTheSettingsAndTheBestRecordOfItsModeAndLevel()
	{
		// Record keys read mode-level-rank, so 1-1-0 is the best score-attack result on the normal
		// level. Background 0 turns the sky off, and se_vol is the sound volume.
		PlayerPrefs.SetFloat("1-1-0", 12);
		PlayerPrefs.SetInt("background", 0);
		PlayerPrefs.SetFloat("se_vol", 0.4f);
		// The title reads the prefs when it opens, so it is reopened after they are set.
		Host.Open();
		StartGame("t_scoreattack", "l_normal");
		Assert.Equal(22, Get<Camera>("/Main Camera").orthographicSize);
		Assert.Equal(0.4f, Get<AudioSource>("/Main Camera").volume);
		Assert.Null(Get<Skybox>("/Main Camera").material);
		// The expected values are score attack (mode 1), normal (level 1), a score of 0, situation
		// 1 (flying), and the saved 12 as the best.
		Assert.Equal(new object[] { 1, 1, 0f, 1, 12f }, new object[] { Game.gameMode, Game.Level, Game.Score, Game.situation, Game.HighScore });
		Assert.Equal(new[] { "0", "12" }, new[] { Label("Play/Score"), Label("Play/HighScore") });
	}

	[Fact]
	public void TimeAttackBuildsTheFixedCourseOfItsLevelEndingInTheGoal()
	{
		// Each level is paired with the material name its walls must carry, and each pass reopens
		// the title so its course is built from a fresh scene.
		foreach ((string level, string texture) in new[] { ("l_easy", "Wall_Easy"), ("l_normal", "Wall_Normal"), ("l_hard", "Wall_Hard") })
		{
			Host.Open();
			StartGame("t_timeattack", level);
			// Each wall has one left half, so counting the objects ending in Wall_L counts the
			// walls built.
			var walls = Engine.objects.Where(o => o.name.EndsWith(" Wall_L")).ToList();
			Assert.Equal(Get<Create_Wall>("/Main Camera").wallNum, walls.Count);
			Assert.Contains(walls, wall => wall.renderer.material.name == texture);
			// The plane flies towards lower y, so the goal must lie below every wall for the
			// course to end in it.
			Assert.True(walls.All(wall => wall.transform.position.y > Wall("GoalWall").transform.position.y));
		}
		// After the loop only the hard course is on the scene, so this checks that it holds a
		// speed-up gap.
		Assert.Contains(Engine.objects, o => o.tag == "SpeedUP");
	}

	[Fact]
	public void ScoreAttackKeepsAddingWallsAheadWithASpeedUpSectionAtEveryTwentiethWall()
	{
		StartGame("t_scoreattack", "l_easy");
		Run("key Space", "frames 2"); // paused: the plane stays where it is put
		// Putting the paused plane far down moves the camera there, and the 60 frames let the
		// walls be built out towards it.
		Plane.transform.position = new Vector3(0, -700, 0);
		Run("frames 60");
		// The far end of the built walls must reach at least 44 below the camera, ahead of the
		// plane.
		Assert.True(Create_Wall.farest_wallend <= Get<Camera>("/Main Camera").transform.position.y - 44);
		string[] gaps = Engine.objects.Where(o => o.name.EndsWith("ScoreSpace")).OrderByDescending(o => o.transform.position.y).Select(o => o.tag).ToArray();
		// Gaps sorted from the top down follow the order of flight: 19 plain gaps, then the 10
		// speed-up gaps that make up the section at the twentieth wall.
		Assert.Equal(Enumerable.Repeat("ScoreSpace", 19).Concat(Enumerable.Repeat("SpeedUP", 10)), gaps.Take(29));
	}

	[Fact]
	public void TheKeysAndTheTouchTiltThePlaneAsItFliesAndTheCameraFollows()
	{
		StartGame("t_scoreattack", "l_easy");
		Run("axis Horizontal -1", "frames 10");
		// After 10 frames of left input the tilt is past 200 but not over the 250 limit, and the
		// plane has drifted to positive x and down.
		Assert.InRange(Tilt, 200, 250);
		Assert.True(Plane.transform.position.x > 0 && Plane.transform.position.y < 20);
		// The camera keeps 12.375 above the plane, compared to 3 decimal places.
		Assert.Equal(Plane.transform.position.y - 12.375f, Get<Camera>("/Main Camera").transform.position.y, 3);
		Run("axis Horizontal 0", "axis Vertical -1", "frames 20");
		// Twenty frames of down input bring the tilt back to level, 180.
		Assert.Equal(180, Tilt);
		// On Android the touch position steers instead of the axes, tilting by 46.67 degrees in a
		// single frame.
		Run("axis Vertical 0", "platform Android", "mouse 1000", "frames 1");
		Assert.Equal(180 - 46.67f, Tilt, 2);
	}

	[Fact]
	public void TheTiltStopsAtSeventyDegrees()
	{
		StartGame("t_scoreattack", "l_easy");
		Run("axis Horizontal -1", "frames 30");
		// Thirty frames of left input stop at 180 + 70 = 250. Sixty frames of right input then
		// sweep through level and stop at 180 - 70 = 110.
		Assert.Equal(250, Tilt);
		Run("axis Horizontal 1", "frames 60");
		Assert.Equal(110, Tilt);
	}

	[Fact]
	public void SpaceAndTheButtonsPauseAndResume()
	{
		StartGame("t_scoreattack", "l_easy");
		Run("key Space", "frames 2");
		Assert.Equal(2, Game.situation);
		// The pause panel moves to the anchor's origin, and the black panel is fully opaque (alpha
		// 1) while paused. It is 0 while flying and 0.5 after a crash.
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "Pause"));
		Assert.Equal(1, Alpha("BlackPanel"));
		float y = Plane.transform.position.y;
		Run("frames 5");
		Assert.Equal(y, Plane.transform.position.y);
		Run("key Space", "frames 2");
		Assert.Equal(1, Game.situation);
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "Play"));
		Assert.Equal(0, Alpha("BlackPanel"));
		Run("pl_pause", "frames 1");
		Assert.Equal(2, Game.situation);
		// pa_play resumes, pl_pause pauses again, and pa_other then leaves the game flying with
		// the play panel back in place.
		Run("pa_play", "frames 1", "pl_pause", "frames 1", "pa_other", "frames 1");
		Assert.Equal(1, Game.situation);
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "Play"));
	}

	[Fact]
	public void AGapPassedScoresInScoreAttack()
	{
		StartGame("t_scoreattack", "l_easy");
		// Above puts the plane 0.6 over the top edge of the gap's wall, so its fall carries it
		// through within the 5 frames.
		Above(Wall("ScoreSpace"));
		Run("frames 5");
		// One gap gives a score of 1, and a new best lifts the high score with it on both labels.
		Assert.Equal(new[] { 1f, 1f }, new[] { Game.Score, Game.HighScore });
		Assert.Equal(new[] { "1", "1" }, new[] { Label("Play/Score"), Label("Play/HighScore") });
	}

	[Fact]
	public void TimeAttackShowsTheRunningTimeAndScoresNoGap()
	{
		PlayerPrefs.SetFloat("0-0-0", 65.25f);
		Host.Open();
		StartGame("t_timeattack", "l_easy");
		Run("frames 75");
		// 76 game frames at 0.02 s give 1.52 s, shown as 0:01. The record 65.25 shows as 1:05.250:
		// 65.25 / 60 floors to 1 minute, 65.25 % 60 floors to 05 seconds, and 0.25 * 1000 gives
		// 250 ms.
		Assert.Equal(new[] { "0:01", "1:05.250" }, new[] { Label("Play/Score"), Label("Play/HighScore") });
		Above(Wall("ScoreSpace"));
		Run("frames 5");
		// 81 counts the game frames since the load: the second frame of StartGame, then 75, then
		// 5.
		Assert.Equal(81 * 0.02f, Game.Score, 3); // time attack counts no gap
	}

	[Fact]
	public void ASpeedUpGapRaisesTheSpeed()
	{
		StartGame("t_timeattack", "l_hard");
		Above(Wall("SpeedUP"));
		Run("frames 5");
		Assert.Equal(0.205f, Plane.speed);
	}

	[Fact]
	public void ACrashInScoreAttackEndsTheGameAndRecordsTheScoreOnce()
	{
		// The saved easy score-attack records are 5 and 2, so a score of 1 lands third.
		PlayerPrefs.SetFloat("1-0-0", 5);
		PlayerPrefs.SetFloat("1-0-1", 2);
		Host.Open();
		StartGame("t_scoreattack", "l_easy");
		Above(Wall("ScoreSpace"));
		Run("frames 5");
		Above(Engine.objects.First(o => o.name.EndsWith("Wall_L")));
		Assert.Contains("PlaySound explode", Run("frames 5"));
		Assert.Equal(0, Game.situation);
		Assert.Equal(new[] { 0f, 0f }, At(Anchor + "GameOver"));
		Assert.Equal(0.5f, Alpha("BlackPanel"));
		// The game-over panel shows the score, then the three ranks of its mode and level after
		// the new score is recorded.
		Assert.Equal(new[] { "1", "5", "2", "1" }, new[] { "Score", "HighScore/12", "HighScore/22", "HighScore/32" }.Select(l => Label("GameOver/" + l)));

		// A second crash after the game has ended must not explode again, and the records stay as
		// they were.
		Plane.transform.position = Engine.objects.Last(o => o.name.EndsWith("Wall_R")).transform.position;
		Assert.DoesNotContain("explode", Run("frames 5"));
		Assert.Equal(new[] { 5f, 2f, 1f }, Game.getHighScore());
	}

	[Fact]
	public void ACrashInTimeAttackIsARetireAndRecordsNothing()
	{
		StartGame("t_timeattack", "l_easy");
		// Left unsteered for 110 frames, the plane hits a wall of the easy time-attack course.
		Assert.Contains("PlaySound explode", Run("frames 110"));
		Assert.Equal(0, Game.situation);
		Assert.False(Game.Goal);
		Assert.Equal("Retire", Label("GameOver/Score"));
		// GetFloat returns 0 for a key never set, so 0 shows that no time was recorded.
		Assert.Equal(0, PlayerPrefs.GetFloat("0-0-0"));
	}

	[Fact]
	public void TheRecordedFlightReachesTheGoalAndRecordsTheTime()
	{
		// The file holds host commands that steer a whole flight from the title to the goal.
		string printed = Run(File.ReadAllLines("flight-easy.txt"));
		float time = PlayerPrefs.GetFloat("0-0-0");
		Assert.InRange(time, 20, 40);
		// The best time is formatted as m:ss.mmm, the same way the labels print it.
		string shown = $"UILabel.text = {Mathf.Floor(time / 60):0}:{Mathf.Floor(time % 60):00}.{time % 1 * 1000:000}\n";
		// Splitting on the printed line gives one piece more than its occurrences, so 2 means it
		// was printed twice.
		Assert.Equal(2, printed.Split(shown).Length - 1); // on the GameOver panel, then in the title's records
	}

	[Fact]
	public void AfterTheEndSpaceOrRetryPlaysAgainAndQuitShowsTheNewRecordOnTheTitle()
	{
		StartGame("t_scoreattack", "l_easy");
		Above(Wall("ScoreSpace"));
		Run("frames 5");
		Plane.transform.position = Wall("Wall").transform.position;
		Run("frames 1");
		// Space on the game-over screen reloads the game scene, which takes effect at the end of
		// the second frame.
		Assert.Contains("LoadLevel Game", Run("key Space", "frames 2"));
		// The fresh game starts flying with a score of 0, and keeps the best of 1 that the first
		// game recorded.
		Assert.Equal(new[] { 1f, 0f, 1f }, new[] { Game.situation, Game.Score, Game.HighScore });

		Run("frames 1");
		Plane.transform.position = Wall("Wall").transform.position;
		Run("frames 1");
		Assert.Contains("LoadLevel Game", Run("g_retry", "frames 1"));
		Assert.Equal(1, Game.situation);
		// From the pause panel, pa_quit loads the title.
		Assert.Contains("LoadLevel Title", Run("pl_pause", "frames 1", "pa_quit", "frames 1"));
		// These are the same steps as StartGame, here taken from the title that pa_quit just
		// loaded.
		Run("t_scoreattack", "frames 21", "l_easy", "frames 2");
		Plane.transform.position = Wall("Wall").transform.position;
		Assert.Contains("LoadLevel Title", Run("frames 1", "g_quit", "frames 1"));
		// Rank label 12 is the first rank, so the title's records now show the 1 scored earlier.
		Assert.Equal("1", Label("Record/HighScore/12"));
	}

	[Fact]
	public void RecordsKeepTheThreeHighestScoresAndTheThreeLowestTimes()
	{
		StartGame("t_scoreattack", "l_hard");
		// In score attack the three highest are kept, so 5, 9, 7 and 1 leave 9, 7, 5 under the
		// hard level's keys.
		foreach (float score in new[] { 5f, 9f, 7f, 1f }) Game.setHighScore(score);
		Assert.Equal(new[] { 9f, 7f, 5f }, new[] { "1-2-0", "1-2-1", "1-2-2" }.Select(PlayerPrefs.GetFloat));
		// Retry reloads the game, which reads mode 0 (time attack) while level stays 2 from
		// l_hard. The lowest three times are then kept: 20, 25, 30.
		PlayerPrefs.SetInt("mode", 0);
		Run("g_retry", "frames 1");
		foreach (float time in new[] { 30f, 20f, 25f, 40f }) Game.setHighScore(time);
		Assert.Equal(new[] { 20f, 25f, 30f }, new[] { "0-2-0", "0-2-1", "0-2-2" }.Select(PlayerPrefs.GetFloat));
	}
}
