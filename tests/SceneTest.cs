using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Every test starts from an empty scene with a fresh save, as a new play session does,
/// and plays the host's part: trigger contacts and animator states.</summary>
[Collection("Engine")]
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		ResetKatiya.Revived = false;
		GMLevel6.EnemiesKilledCount = 0;
		GMLevel8.PlayCinematic2 = false;
		StartTour.IsRunning = false;
		StartTour.CinematicPlayed = false;
		StartTourLv2.IsRunning = false;
		StartTourLv2.CinematicPlayed = false;
	}

	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		return Lvl1Scene.Make(name, tag, parent);
	}

	protected static GameObject Hidden(string name, string tag = "Untagged")
	{
		GameObject gameObject = Make(name, tag);
		gameObject.SetActive(false);
		return gameObject;
	}

	/// <summary>Delivers a trigger contact the way the physics engine would, to every script of the
	/// receiver.</summary>
	protected static void Touch(GameObject receiver, string message, GameObject other)
	{
		receiver.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<SphereCollider>());
	}

	/// <summary>Plays a state on the object's animator, as its controller would.</summary>
	protected static void Play(GameObject animated, string state)
	{
		animated.GetComponent<Animator>().Play(state);
	}

	protected static bool Flag(GameObject animated, string name)
	{
		return animated.GetComponent<Animator>().GetBool(name);
	}

	/// <summary>An enemy body: tag, a hidden first child (the talk or cinematic part), trigger,
	/// animator in Idle and navigation agent.</summary>
	protected static GameObject Enemy(string tag, float x = 1f)
	{
		GameObject enemy = Make(tag, tag);
		enemy.transform.position = new Vector3(x, 0, 0);
		Make("Part", "Untagged", enemy).SetActive(false);
		enemy.AddComponent<SphereCollider>();
		enemy.AddComponent<Animator>().Play("Idle");
		enemy.AddComponent<NavMeshAgent>();
		return enemy;
	}

	protected static EnemyHealth Health(GameObject enemy, float health = 200f)
	{
		EnemyHealth script = enemy.AddComponent<EnemyHealth>();
		script.Health = health;
		script.HealthBar = Lvl1Scene.Bar("EnemyBar", 1f);
		script.FullHealthBar = script.HealthBar.gameObject;
		script.HealthFactor = 1f;
		return script;
	}

	/// <summary>A level 2 soldier as the program has it: tagged "EnemyLevel2", with EnemyHealth and
	/// Dazbog_Soldiers.</summary>
	protected static Dazbog_Soldiers Level2Soldier(GameObject player, float x = 1f)
	{
		GameObject body = Enemy("EnemyLevel2", x);
		Health(body);
		Dazbog_Soldiers ai = body.AddComponent<Dazbog_Soldiers>();
		ai.Playertarget = player;
		return ai;
	}

	/// <summary>The enemy, placed at x 10, stays put for a second; once woken it closes in on the
	/// player at the origin for a second and stands near x.</summary>
	protected static void WaitsThenChases(Component enemy, System.Action wake, float x)
	{
		Engine.Seconds(1f);
		Assert.Equal(10f, enemy.transform.position.x);
		wake();
		Engine.Seconds(1f);
		Assert.InRange(enemy.transform.position.x, x - 0.15f, x + 0.15f);
	}

	protected static GameObject CoinPrefab()
	{
		GameObject coin = Engine.Prefab("Coin");
		coin.tag = "Coin";
		return coin;
	}

	protected static int Coins()
	{
		return GameObject.FindGameObjectsWithTag("Coin").Length;
	}

	/// <summary>One swing of the player: the attack state plays while the enemy is in the trigger,
	/// then the animator returns to Idle.</summary>
	protected static void Swing(Lvl1Scene scene, GameObject enemy, string state = "Attack1")
	{
		scene.PlayerAnimator.Play(state);
		Touch(scene.Player, "OnTriggerStay", enemy);
		scene.PlayerAnimator.Play("Idle");
		Engine.Frames(1);
	}

	/// <summary>Gives every unset UI or object field of a screen script its own object, as the
	/// scene's canvas would.</summary>
	protected static T Wired<T>(string name = null) where T : Component
	{
		T script = Make(name ?? typeof(T).Name).AddComponent<T>();
		foreach (FieldInfo field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
		{
			if (field.GetValue(script) != null)
				continue;
			if (field.FieldType == typeof(GameObject))
				field.SetValue(script, Make(field.Name));
			else if (typeof(Behaviour).IsAssignableFrom(field.FieldType) && field.FieldType.Namespace == "UnityEngine.UI")
				field.SetValue(script, Make(field.Name).AddComponent(field.FieldType));
		}
		return script;
	}
}
