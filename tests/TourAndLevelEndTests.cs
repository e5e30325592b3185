/*
 * Checks the scripted sequences of the levels. These are tour start and stop triggers, a dialogue
 * gate that holds back player control, level 2 dialogue triggers, and the scene loaders that
 * record progress in PlayerPrefs under "Level". Each test wires trigger objects to hidden targets
 * and fires contacts. It then reads activeSelf, static running flags or
 * Application.levelRequested, often after one more frame.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TourAndLevelEndTests : SceneTest
{
	[Fact]
	public void TheTourPlaysOnceAndPlayerControlComesBackAfterItAndTheFirstDialogue()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Flow1ActivatorScript gate = Make("Flow1Activator").AddComponent<Flow1ActivatorScript>();
		gate.FlowChart1 = Hidden("FlowChart1", "FlowChart1");
		gate.FlowChart1.AddComponent<Fungus.Flowchart>();
		gate.PlayerController = scene.PlayerController;
		gate.Buttonscript = scene.Buttons.gameObject;
		StartTour start = Make("StartTour").AddComponent<StartTour>();
		start.TourCamera = Hidden("TourCamera", "TCam");
		start.TourLine = Hidden("TourLine");
		start.CinematicCanvas = Hidden("CinematicCanvas");
		StopTour stop = Make("StopTour").AddComponent<StopTour>();
		stop.TourCamera = start.TourCamera;
		stop.TourLine = start.TourLine;
		stop.CinematicCanvas = start.CinematicCanvas;
		Engine.Frames(1);
		Assert.True(scene.PlayerController.activeSelf);

		// A non-player object entering the start trigger leaves StartTour.IsRunning false.
		Touch(start.gameObject, "OnTriggerEnter", Make("Crate", "Enemy"));
		Assert.False(StartTour.IsRunning);
		Touch(start.gameObject, "OnTriggerEnter", scene.Player);
		// The player turns on the tour camera, line and canvas at once. Control is taken away on
		// the next frame.
		Assert.True(start.TourCamera.activeSelf && start.TourLine.activeSelf && start.CinematicCanvas.activeSelf);
		Engine.Frames(1);
		Assert.False(scene.PlayerController.activeSelf);
		// The player entering the stop trigger does not end the tour. The tour camera entering it
		// does, hiding all three objects.
		Touch(stop.gameObject, "OnTriggerEnter", scene.Player);
		Assert.True(StartTour.IsRunning);
		Touch(stop.gameObject, "OnTriggerEnter", start.TourCamera);
		Assert.False(start.TourCamera.activeSelf || start.TourLine.activeSelf || start.CinematicCanvas.activeSelf);
		Engine.Frames(1);
		Assert.True(scene.PlayerController.activeSelf);

		// A second pass through the start trigger leaves the tour off, so it plays once.
		Touch(start.gameObject, "OnTriggerEnter", scene.Player);
		Assert.False(StartTour.IsRunning);
		Assert.False(start.TourCamera.activeSelf);

		// The gate holds control until the Flowchart's Flow1Ended boolean turns true. Afterward
		// the pause menu removes control and gives it back.
		Touch(gate.gameObject, "OnTriggerEnter", scene.Player);
		Engine.Frames(1);
		Assert.False(scene.PlayerController.activeSelf);
		gate.FlowChart1.GetComponent<Fungus.Flowchart>().SetBooleanVariable("Flow1Ended", true);
		Engine.Frames(1);
		Assert.True(scene.PlayerController.activeSelf);
		scene.Buttons.OnPauseMenu();
		Engine.Frames(1);
		Assert.False(scene.PlayerController.activeSelf);
		scene.Buttons.OffPauseMenu();
		Engine.Frames(1);
		Assert.True(scene.PlayerController.activeSelf);
	}

	[Fact]
	public void SkippingTheTourGivesControlBack()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		Flow1ActivatorScript gate = Make("Flow1Activator").AddComponent<Flow1ActivatorScript>();
		gate.FlowChart1 = Hidden("FlowChart1", "FlowChart1");
		gate.PlayerController = scene.PlayerController;
		gate.Buttonscript = scene.Buttons.gameObject;
		StartTour start = Make("StartTour").AddComponent<StartTour>();
		// Camera and canvas are the same objects the Buttons component holds, so OnSkipPressed
		// hides exactly what the tour showed.
		start.TourCamera = Engine.Get<GameObject>(scene.Buttons, "TourCamera");
		start.TourLine = Hidden("TourLine");
		start.CinematicCanvas = Engine.Get<GameObject>(scene.Buttons, "CinematicCanvas");
		Engine.Frames(1);
		Touch(start.gameObject, "OnTriggerEnter", scene.Player);
		Engine.Frames(1);
		Assert.False(scene.PlayerController.activeSelf);
		scene.Buttons.OnSkipPressed();
		Assert.False(start.TourCamera.activeSelf || start.CinematicCanvas.activeSelf);
		Engine.Frames(1);
		Assert.True(scene.PlayerController.activeSelf);
	}

	[Fact]
	public void Level2TourAndDialoguesStartFromTheirTriggers()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl2");
		StartTourLv2 start = Make("StartTour").AddComponent<StartTourLv2>();
		start.TourCamera = Hidden("TourCamera");
		start.TourLine = Hidden("TourLine");
		start.CinematicCanvas = Hidden("CinematicCanvas");
		Flowchart1Level2 first = Make("Flowchart1Level2").AddComponent<Flowchart1Level2>();
		first.FF1 = Hidden("FF1");
		katdialogue talk = Make("KatDialogue").AddComponent<katdialogue>();
		talk.FlowChart2 = Hidden("FlowChart2");
		GameObject katCamera = Hidden("KatCamera", "KatCamera");
		Engine.Frames(1);

		// Only the player activates FF1.
		Touch(first.gameObject, "OnTriggerEnter", Make("Crate", "Enemy"));
		Assert.False(first.FF1.activeSelf);
		Touch(first.gameObject, "OnTriggerEnter", scene.Player);
		Assert.True(first.FF1.activeSelf);
		Touch(start.gameObject, "OnTriggerEnter", scene.Player);
		Assert.True(StartTourLv2.IsRunning && start.TourCamera.activeSelf);
		// Hiding the camera by hand and then re-entering shows that StartTourLv2 also runs only
		// once.
		start.TourCamera.SetActive(false);
		Touch(start.gameObject, "OnTriggerEnter", scene.Player);
		Assert.False(start.TourCamera.activeSelf);

		Engine.Frames(1);
		// FlowChart2 stays hidden until the KatCamera object is active, then shows a frame later.
		Assert.False(talk.FlowChart2.activeSelf);
		katCamera.SetActive(true);
		Engine.Frames(1);
		Assert.True(talk.FlowChart2.activeSelf);
	}

	[Fact]
	public void TheEndZoneSavesProgressForwardAndLoadsTheNextScene()
	{
		Lvl1Scene.Build("Lvl1");
		GameObject player = GameObject.FindGameObjectWithTag("Player");
		Flowchart5Actiivator end = Make("EndZone").AddComponent<Flowchart5Actiivator>();
		end.sceneNumber = 2;
		Engine.Frames(1);
		// An entry by a non-player object requests no scene.
		Touch(end.gameObject, "OnTriggerEnter", Make("Crate", "Enemy"));
		Assert.Null(Application.levelRequested);
		// The player entering in scene Lvl1 saves Level 1 and requests scene 2.
		Touch(end.gameObject, "OnTriggerEnter", player);
		Assert.Equal(1, PlayerPrefs.GetInt("Level"));
		Assert.Equal(2, Application.levelRequested);

		// In Lvl3, LevelChecking.level becomes 3. A later entry in Lvl1 does not lower it.
		Application.loadedLevelName = "Lvl3";
		Touch(end.gameObject, "OnTriggerEnter", player);
		Assert.Equal(3, LevelChecking.level);
		Application.loadedLevelName = "Lvl1";
		Touch(end.gameObject, "OnTriggerEnter", player);
		Assert.Equal(3, LevelChecking.level);
	}

	[Fact]
	public void TheFadeSavesProgressForwardThenLoadsItsScene()
	{
		Application.loadedLevelName = "Lvl4";
		PlayerPrefs.SetInt("Level", 2);
		Image fade = Make("Fade").AddComponent<Image>();
		fade.color = new Color(0, 0, 0, 0);
		SceneTransition transition = fade.gameObject.AddComponent<SceneTransition>();
		transition.SceneNumber = 5;
		// Starting from a transparent image, no load is requested at 1.9 s. By 2.1 s scene 5 is
		// requested and the saved Level rises from 2 to 4, the current scene's number.
		Engine.Seconds(1.9f);
		Assert.Null(Application.levelRequested);
		Assert.Equal(2, PlayerPrefs.GetInt("Level"));
		Engine.Seconds(0.2f);
		Assert.Equal(5, Application.levelRequested);
		Assert.Equal(4, PlayerPrefs.GetInt("Level"));

		// Reset clears the first run before a fade that starts almost opaque.
		Engine.Reset();
		Application.loadedLevelName = "Lvl2";
		PlayerPrefs.SetInt("Level", 5);
		fade = Make("Fade").AddComponent<Image>();
		fade.color = new Color(0, 0, 0, 0.99f);
		fade.gameObject.AddComponent<SceneTransition>().SceneNumber = 3;
		// With alpha 0.99 the request for scene 3 comes within two frames. The saved 5 is kept
		// because Lvl2 is lower.
		Engine.Frames(2);
		Assert.Equal(3, Application.levelRequested);
		Assert.Equal(5, PlayerPrefs.GetInt("Level"));
	}

	[Fact]
	public void TheLoadingScreenAsksForItsSceneAtOnce()
	{
		// The loader requests scene 4 on its first frame.
		Make("Loader").AddComponent<LoadPlayScene>().SceneNumber = 4;
		Engine.Frames(1);
		Assert.Equal(4, Application.levelRequested);
	}
}
