/*
 * Drives the level's button script and a swipe detector and checks what they visibly change: which
 * canvases are active, the time scale, the requested level, the quit flag, the saved prefs, and
 * the text a swipe writes to the console. Each menu test builds a level 1 scene and hides the
 * canvas it expects a button to show. It then calls the handler directly and reads the result,
 * waiting a frame before the time scale is checked.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class MenuAndSwipeTests : SceneTest
{
	[Fact]
	public void PauseSwapsTheCanvasesAndStopsTimeThroughTheLevelManager()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		GameObject pauseMenu = Engine.Get<GameObject>(scene.Buttons, "PauseMenu");
		GameObject normalCanvas = Engine.Get<GameObject>(scene.Buttons, "NormalCanvas");
		pauseMenu.SetActive(false);
		Engine.Frames(1);
		scene.Buttons.OnPauseMenu();
		Assert.True(scene.Buttons.OnPause && pauseMenu.activeSelf);
		Assert.False(normalCanvas.activeSelf);
		Engine.Frames(1);
		// The time scale is read only after a frame, once the level manager has run an update
		// since the pause.
		Assert.Equal(0f, Time.timeScale);
		scene.Movement.NormalAttack();
		Engine.Seconds(1f);
		// With time stopped, a full second still leaves CanAttack2 set, so clearing the flag waits
		// on scaled time.
		Assert.True(scene.PlayerAnimator.GetBool("CanAttack2"));

		scene.Buttons.OffPauseMenu();
		Assert.False(scene.Buttons.OnPause || pauseMenu.activeSelf);
		Assert.True(normalCanvas.activeSelf);
		Engine.Frames(1);
		Assert.Equal(1f, Time.timeScale);
		Engine.Seconds(0.7f);
		// After unpausing, 0.7 s of running time is enough for the pending flag to clear.
		Assert.False(scene.PlayerAnimator.GetBool("CanAttack2"));
	}

	[Fact]
	public void MenuButtonsLoadQuitResetAndOpenTheExitDialog()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		// ResetButton is expected to request this loaded level index, 3, again.
		Application.loadedLevel = 3;
		GameObject exitCanvas = Engine.Get<GameObject>(scene.Buttons, "ExitCanvas");
		exitCanvas.SetActive(false);
		Engine.Frames(1);

		scene.Buttons.GotoManinMenu();
		Assert.Equal("NewMainMenu", Application.levelRequested);
		scene.Buttons.ResetButton();
		Assert.Equal(3, Application.levelRequested);
		scene.Buttons.NextBackScene(5);
		Assert.Equal(5, Application.levelRequested);
		scene.Buttons.On1stExitClick();
		Assert.True(exitCanvas.activeSelf);
		scene.Buttons.ExitNoClicked();
		Assert.False(exitCanvas.activeSelf);
		Assert.False(Application.quitRequested);
		scene.Buttons.QuitLevel();
		Assert.True(Application.quitRequested);

		PlayerPrefs.SetInt("Coin", 500);
		PlayerPrefs.SetInt("Level", 4);
		scene.Buttons.ResetGame();
		Assert.Equal(0, PlayerPrefs.GetInt("Coin") + PlayerPrefs.GetInt("Level"));
	}

	/// <summary>
	/// Feeds one touch from fromX to toX and returns everything the detector wrote to the console.
	/// The finally block restores the real console even if a frame throws.
	/// </summary>
	static string Swipe(float fromX, float toX, float minimum)
	{
		CheckForSwipe swipe = Make("Swipe").AddComponent<CheckForSwipe>();
		swipe.MinSwipeDistance = minimum;
		TextWriter console = Console.Out;
		var log = new StringWriter();
		Console.SetOut(log);
		try
		{
			Input.FeedTouch(new Vector2(fromX, 50), TouchPhase.Began);
			Engine.Frames(1);
			Input.FeedTouch(new Vector2(toX, 400), TouchPhase.Ended);
			Engine.Frames(1);
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void ALongEnoughSwipeLogsItsDirection()
	{
		Assert.Contains("Right Swipe", Swipe(100, 260, 150));
		Assert.Contains("Left Swipe", Swipe(260, 100, 150));
		// 100 to 200 moves 100, under the 150 minimum, so no direction is logged, yet the end
		// position (200, 400) still is.
		string shortSwipe = Swipe(100, 200, 150);
		Assert.DoesNotContain("Swipe", shortSwipe);
		Assert.Contains("(200, 400", shortSwipe);
	}
}
