/*
 * Checks the gameplay scenes: the level task picked from saved values, the arrow that points at
 * the task's targets, timed removal of the hippo, the pause and time-up pages, the level complete
 * and fail screens, the separate Game pause menu and the village effects. Each test loads a scene
 * directly or through the menu, then drives frames, keys and taps. Tasks() turns the four task
 * flags into an array in which a single 1 marks the chosen task.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// This is the yaw Transform.LookAt sets, atan2(dx, dz) in degrees wrapped into 0 to 360, so 90
	/// points along +x, 180 along -z and 270 along -x.
	/// </summary>
	static float ArrowYaw { get { return Find("Arrow").transform.eulerAngles.y; } }

	static int[] Tasks()
	{
		TaskHandler t = TaskHandler.Instance;
		return new[] { t.task1, t.task2, t.task3, t.task4 };
	}

	[Fact]
	public void The_arrow_faces_the_target_of_the_level_task()
	{
		PlayerPrefs.SetInt("taskIndex", 2);
		Load("Village_Theme");
		Engine.Step();
		Assert.Equal(new[] { 0, 0, 1, 0 }, Tasks());
		Assert.Equal(new[] { "BananaTree" }, Find("Arrow").GetComponent<ArrowScript>().allObjs.ConvertAll(g => g.name));
		// 270 puts the banana tree along -x from the arrow: with dx negative and dz 0, atan2 gives
		// -90 and Wrap adds 360.
		Assert.Equal(270, ArrowYaw, 3);
	}

	[Fact]
	public void The_arrow_faces_the_nearest_target_and_drops_met_ones()
	{
		Load("Jungle_Theme");
		Engine.Step();
		Assert.Equal(90, ArrowYaw, 3);
		// After the cow moves to z = -100 the arrow is expected to face it, a yaw of 180.
		Find("9_Cow").transform.position = new Vector3(0, 0, -100);
		Engine.Step();
		Assert.Equal(180, ArrowYaw, 3);
		Object.Destroy(Engine.Objects.Last(g => g.name == "9_Cow"));
		Engine.Step();
		Find("9_Cow").transform.position = new Vector3(10, 0, 0);
		Engine.Step();
		Assert.Equal(90, ArrowYaw, 3);
		Load("Jungle_Theme");
		// Setting mtFirst to 1 before the first frame is expected to leave the arrow no targets at
		// all.
		TaskHandler.Instance.mtFirst = 1;
		Engine.Step();
		Assert.Empty(Find("Arrow").GetComponent<ArrowScript>().allObjs);
	}

	[Fact]
	public void The_level_task_follows_taskIndex_then_is_random()
	{
		PlayerPrefs.SetInt("taskIndex", 3);
		Load("City_Theme");
		Assert.Equal(new[] { 0, 0, 0, 1 }, Tasks());
		PlayerPrefs.SetInt("taskIndex", 0);
		PlayerPrefs.SetInt("IsRandomTask", 1);
		Load("City_Theme");
		// Reloads while the random pick lands on task1, up to 50 times, so the checks below see a
		// pick other than task1.
		for (int i = 0; i < 50 && TaskHandler.Instance.task1 == 1; i++) Load("City_Theme");
		Assert.Equal(0, TaskHandler.Instance.task1);
		Assert.Equal(1, TaskHandler.Instance.task2 + TaskHandler.Instance.task3 + TaskHandler.Instance.task4);
	}

	[Fact]
	public void The_hippo_is_destroyed_after_2_s_unless_it_is_the_task()
	{
		Load("Jungle_Theme");
		Engine.Run(2.1f);
		Assert.DoesNotContain(Engine.Objects, g => g.name == "HIPPOPOTAMUS");
		PlayerPrefs.SetInt("taskIndex", 3);
		Load("Jungle_Theme");
		Engine.Run(2.1f);
		Assert.Contains(Engine.Objects, g => g.name == "HIPPOPOTAMUS");
	}

	[Fact]
	public void The_pause_page_opens_on_Escape_and_its_buttons_retry_go_home_and_close()
	{
		PlayVillage();
		Engine.Key(KeyCode.Escape);
		Assert.Equal(eGAME_STATE.PauseState, GameplayManager.Instance.mGameState);
		Engine.Run(1);
		Assert.Equal(1, Find("PauseBG").GetComponent<GUITexture>().color.a);
		Tap("PauseMoreGames");
		Assert.Contains("open https://play.google.com/store/apps/developer?id=Sample+Game+Studio", Output);
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.2f);
		Assert.Equal(eGAME_STATE.PlayState, GameplayManager.Instance.mGameState);
		Assert.False(Active("PausePage"));
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Tap("PauseRetry");
		Engine.Run(0.2f);
		// Two lines naming Village_Theme mean the first load plus one reload from Retry.
		Assert.Equal(2, Count("scene Village_Theme"));
		Engine.Key(KeyCode.Escape);
		Engine.Run(1);
		Tap("PauseHome");
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Time_up_ends_the_game_and_its_page_retries_on_Escape_or_goes_home()
	{
		PlayVillage();
		Engine.Run(60);
		Assert.Equal(eGAME_STATE.GameOverState, GameplayManager.Instance.mGameState);
		Assert.True(Active("TimeUpPage"));
		Engine.Run(1);
		Assert.Equal(new Vector3(0.19f, 0.21f, 3), Position("TimeUpHome"));
		Tap("TimeUpMoreGames");
		Assert.Contains("More games", Output);
		Engine.Key(KeyCode.Escape);
		Engine.Run(0.2f);
		// Escape on the time-up page reloads the level, the second load of Village_Theme.
		Assert.Equal(2, Count("scene Village_Theme"));
		// 61 seconds let the reloaded level time out again, so the time-up page and its Home
		// button are back.
		Engine.Run(61);
		Tap("TimeUpHome");
		Engine.Run(0.2f);
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Level_complete_tweens_in_moves_the_task_on_and_asks_for_an_ad()
	{
		Launch();
		PlayerPrefs.SetInt("taskIndex", 2);
		Load("LevelComplete");
		// The Next button starts 10 below its place and rises to 0 within four seconds.
		Assert.Equal(-10, Position("Next").y);
		Engine.Run(4);
		Assert.Equal(0, Position("Next").y);
		Assert.Equal(Vector3.one, Find("Title").transform.localScale);
		Assert.Equal(3, PlayerPrefs.GetInt("taskIndex"));
		Assert.Equal(0, PlayerPrefs.GetInt("IsRandomTask"));
		Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeLaunched"));
		Load("LevelComplete");
		Engine.Run(0.2f);
		// At taskIndex 3, the last task, another completion keeps the index and switches
		// IsRandomTask to 1.
		Assert.Equal(3, PlayerPrefs.GetInt("taskIndex"));
		Assert.Equal(1, PlayerPrefs.GetInt("IsRandomTask"));
	}

	[Fact]
	public void Level_fail_tweens_in_and_asks_for_an_ad()
	{
		Launch();
		Load("LevelFail");
		Assert.Equal(-10, Position("Retry").y);
		Engine.Run(4);
		Assert.Equal(0, Position("Retry").y);
		Assert.Equal(2, PlayerPrefs.GetInt("isFirstTimeLaunched"));
	}

	[Fact]
	public void The_pause_menu_pauses_and_resumes_on_Escape_and_its_buttons()
	{
		Load("Game");
		Engine.Key(KeyCode.Escape);
		// Escape pauses by setting timeScale to 0 and swaps the pause button for the resume menu.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Active("ResumeMenuParent"));
		Assert.False(Active("Pausemenu"));
		Engine.Key(KeyCode.Escape);
		Assert.Equal(1, Time.timeScale);
		Assert.True(Active("Pausemenu"));
		Find("PauseMenu").SendMessage("OnButtonClick", "Pause");
		Assert.Equal(0, Time.timeScale);
		Find("PauseMenu").SendMessage("OnButtonClick", "Resume");
		Assert.Equal(1, Time.timeScale);
		Find("PauseMenu").SendMessage("OnButtonClick", "PlayAgain");
		Engine.Step();
		Assert.Equal(2, Count("scene Game"));
		Find("PauseMenu").SendMessage("OnButtonClick", "Home");
		Engine.Step();
		Assert.Equal("Menu", Application.loadedLevelName);
	}

	[Fact]
	public void Scene_effects_flicker_cycle_spin_and_replay_on_time_and_tap()
	{
		Load("Village_Theme");
		Color first = Find("CandleLight").GetComponent<Light>().color;
		Assert.Equal("Cookie1", Find("CookieLight").GetComponent<Light>().cookie.name);
		Assert.False(Find("Fountain").GetComponent<ParticleSystem>().isPlaying);
		Engine.Run(5.1f);
		Assert.NotEqual(first.g, Find("CandleLight").GetComponent<Light>().color.g);
		Assert.Equal("Cookie2", Find("CookieLight").GetComponent<Light>().cookie.name);
		Assert.True(Find("Windmill").transform.eulerAngles.y > 0);
		Assert.True(Find("Fountain").GetComponent<ParticleSystem>().isPlaying);
		Assert.True(Find("Fountain").GetComponent<AudioSource>().isPlaying);
		Tap("Butterflies");
		Assert.True(Find("Butterflies").GetComponent<ParticleSystem>().isPlaying);
		Tap("Bell");
		Assert.True(Find("Bell").GetComponent<AudioSource>().isPlaying);
		CharacterAnimator character = Find("Villager").GetComponent<CharacterAnimator>();
		character.run = true;
		Engine.Step();
		// Exactly one of walk, idle and run is expected to be true after one frame, even though
		// run was forced on.
		Assert.Equal(1, (character.walk ? 1 : 0) + (character.idle ? 1 : 0) + (character.run ? 1 : 0));
		Find("Villager").SendMessage("SetRandomIdleNumber");
		Assert.InRange(Find("Villager").GetComponent<Animator>().integers["IdleNumber"], 0, 10);
	}
}
