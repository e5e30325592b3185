using System;
using UnityEngine;
using Xunit;

/// <summary>Every test starts from an empty scene with a fresh save, as a new play session does.</summary>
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
	}

	protected static GameObject Make(string name, string tag = "Untagged", GameObject parent = null)
	{
		return Lvl1Scene.Make(name, tag, parent);
	}

	/// <summary>Delivers a trigger contact the way the physics engine would, to every script of the
	/// receiver.</summary>
	protected static void Touch(Component receiver, string message, Component other)
	{
		receiver.gameObject.SendMessage(message, other.GetComponent<Collider>() ?? other.gameObject.AddComponent<SphereCollider>());
	}

	protected static void Touch(GameObject receiver, string message, GameObject other)
	{
		receiver.SendMessage(message, other.GetComponent<Collider>() ?? other.AddComponent<SphereCollider>());
	}
}
