// The host's part for a small Lvl1 scene: it builds the objects from the game's real classes and
// sets their inspector fields as the scene file would.
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fields are filled only by Build; Soldier reads Player, so call Soldier on a built scene.
/// </summary>
public class Lvl1Scene
{
	public GameObject Player;
	public PlayerMovement Movement;
	public PlayerAttributes Attributes;
	public Animator PlayerAnimator;
	public ETCJoystick Joystick;
	public GM Manager;
	public ButtonsScript Buttons;
	public GameObject Barrier1, Barrier2, StageBarrier, FlinsBarrier, PlayerController;
	public Fungus.Flowchart FlowChart5, FlowChart2_1, FlowChart2_2;

	/// <summary>
	/// The tag defaults to "Untagged", the tag Program searches when it looks for dropped coins.
	/// The parent is optional; when one is given, the new object becomes its child.
	/// </summary>
	public static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		var gameObject = new GameObject(name) { tag = tag };
		if (parent != null)
			gameObject.transform.SetParent(parent.transform);
		return gameObject;
	}

	/// <summary>
	/// A fill of 1 is a full bar, and every bar made here starts full.
	/// </summary>
	public static Image Bar(string name, float fill)
	{
		Image image = Make(name).AddComponent<Image>();
		image.fillAmount = fill;
		return image;
	}

	/// <summary>The level manager, its menu buttons and flowcharts, and the player wired to them.</summary>
	public static Lvl1Scene Build(string level = "Lvl1")
	{
		// Tests pass "Lvl2", "Lvl5" and other names to reuse this scene with the bosses of those
		// levels.
		Application.loadedLevelName = level;
		var scene = new Lvl1Scene();
		scene.Buttons = Make("UI").AddComponent<ButtonsScript>();
		// Engine.Set fills fields by name, so these strings must match ButtonsScript's field
		// names. The same holds for the GM fields set below.
		foreach (string canvas in new[] { "PauseMenu", "NormalCanvas", "ExitCanvas", "CinematicCanvas", "TourCamera" })
			Engine.Set(scene.Buttons, canvas, Make(canvas));
		scene.FlowChart5 = Make("Flowchart5").AddComponent<Fungus.Flowchart>();
		scene.FlowChart2_1 = Flowchart2("Flowchart2_1");
		scene.FlowChart2_2 = Flowchart2("Flowchart2_2");
		scene.Barrier1 = Make("Barrier1");
		scene.Barrier2 = Make("Barrier2");
		scene.StageBarrier = Make("StageBarrier");
		scene.FlinsBarrier = Make("FlinsBarrier");
		scene.PlayerController = Make("PlayerController");
		scene.Joystick = scene.PlayerController.AddComponent<ETCJoystick>();

		GameObject manager = Make("GameManager");
		scene.Manager = manager.AddComponent<GM>();
		Engine.Set(scene.Manager, "FlowChart2_1", scene.FlowChart2_1.gameObject);
		Engine.Set(scene.Manager, "FlowChart2_2", scene.FlowChart2_2.gameObject);
		Engine.Set(scene.Manager, "FlowChart5", scene.FlowChart5.gameObject);
		Engine.Set(scene.Manager, "FlinnsBarrier", scene.FlinsBarrier);
		Engine.Set(scene.Manager, "StageBarrier", scene.StageBarrier);
		Engine.Set(scene.Manager, "ButtonScriptGameObject", scene.Buttons.gameObject);
		Engine.Set(scene.Manager, "Barrier1", scene.Barrier1);
		Engine.Set(scene.Manager, "Barrier2", scene.Barrier2);
		Engine.Set(scene.Manager, "PlayerController", scene.PlayerController);

		scene.Player = Make("Katya", "Player");
		scene.Player.AddComponent<SphereCollider>();
		scene.Player.AddComponent<AudioSource>();
		scene.Player.AddComponent<NavMeshAgent>().enabled = false;
		scene.PlayerAnimator = scene.Player.AddComponent<Animator>();
		// Animator states are played by hand, and the player starts in Idle.
		scene.PlayerAnimator.Play("Idle");
		scene.Attributes = scene.Player.AddComponent<PlayerAttributes>();
		scene.Attributes.HealthBar = Bar("HealthBar", 1f);
		scene.Attributes.PowerBar = Bar("PowerBar", 1f);
		scene.Attributes.HealthImageRegen = Make("HealthRegen");
		scene.Attributes.EnergyImageRegen = Make("EnergyRegen");
		scene.Movement = scene.Player.AddComponent<PlayerMovement>();
		scene.Movement.Anim = scene.PlayerAnimator;
		scene.Movement.Joystick = scene.Joystick;
		scene.Movement.GAMEMANAGER = manager;
		scene.Movement.FireEffectPrefab = Engine.Prefab("FireEffect");
		scene.Movement.LightingEffectPrefab = Engine.Prefab("LightningEffect");
		// Fills six slots of Effect, which must already hold at least six. As children of the
		// player, the effect points move with it.
		for (int i = 0; i < 6; i++)
			scene.Movement.Effect[i] = Make("Effect" + i, "Untagged", scene.Player).transform;
		return scene;
	}

	static Fungus.Flowchart Flowchart2(string name)
	{
		// The object is made inactive before the Flowchart is added, so, as in Unity, the
		// Flowchart's Awake waits until the object is activated.
		GameObject flowchart = Make(name, "FlowChart2");
		flowchart.SetActive(false);
		return flowchart.AddComponent<Fungus.Flowchart>();
	}

	/// <summary>A level 1 soldier of the given side with its health bar and coin prefab.</summary>
	public SoldierAI Soldier(string tag, Vector3 position)
	{
		GameObject soldier = Make("Soldier", tag);
		soldier.transform.position = position;
		// The soldier's Talk child starts hidden.
		Make("Talk", "Untagged", soldier).SetActive(false);
		soldier.AddComponent<SphereCollider>();
		soldier.AddComponent<Animator>().Play("Idle");
		soldier.AddComponent<NavMeshAgent>();
		EnemyHealth health = soldier.AddComponent<EnemyHealth>();
		health.HealthBar = Bar("SoldierBar", 1f);
		// The frame that is shown and hidden with the bar is the bar's own object here.
		health.FullHealthBar = health.HealthBar.gameObject;
		health.HealthFactor = 1f;
		SoldierAI ai = soldier.AddComponent<SoldierAI>();
		ai.Playertarget = Player;
		ai.CoinPrefab = Engine.Prefab("Coin25");
		// The components go on the prefab itself, so every coin instantiated from it carries the
		// collider and the pickup script.
		ai.CoinPrefab.AddComponent<SphereCollider>();
		ai.CoinPrefab.AddComponent<Coin25Script>();
		return ai;
	}
}
