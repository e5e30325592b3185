// The start: builds a small Lvl1 scene from the game's classes and plays a fight, doing the host's
// part (trigger contacts, animator states) that Unity's physics and controllers would do.
using System;
using UnityEngine;

public static class Program
{
	public static void Main()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		// A soldier of the other side stands off at x = -20. Only the BadEnemy soldier is fought.
		scene.Soldier("GoodEnemy", new Vector3(-20, 0, 0));
		SoldierAI soldier = scene.Soldier("BadEnemy", new Vector3(10, 0, 0));
		Engine.Frames(1);
		Console.WriteLine("Lvl1: Katya at " + scene.Player.transform.position + ", a soldier at " + soldier.transform.position);

		// Sets by hand the flag that an area trigger sets when Katya walks in.
		soldier.KatiyaEncountred = true;
		Console.WriteLine("The area wakes the soldier.");
		// Steps one frame at a time until the soldier is within 1.5 units of Katya.
		while (Vector3.Distance(soldier.transform.position, scene.Player.transform.position) > 1.5f)
			Engine.Frames(1);
		Console.WriteLine("It chased Katya to " + soldier.transform.position + " after " + Time.time.ToString("0.00") + " s.");

		Collider katya = scene.Player.GetComponent<Collider>();
		Collider enemy = soldier.GetComponent<Collider>();
		// Unity sends OnTriggerEnter to both objects of a contact, so each side is told about the
		// other.
		soldier.gameObject.SendMessage("OnTriggerEnter", katya);
		scene.Player.SendMessage("OnTriggerEnter", enemy);
		EnemyHealth health = soldier.GetComponent<EnemyHealth>();
		for (int swing = 1; !health.IsDead; swing++)
		{
			scene.Movement.NormalAttack();
			// The CanAttack1 bool picks the player's attack state, doing the animator controller's
			// part.
			scene.PlayerAnimator.Play(scene.PlayerAnimator.GetBool("CanAttack1") ? "Attack1" : "Attack2");
			soldier.GetComponent<Animator>().Play("Attack1");
			scene.Player.SendMessage("OnTriggerStay", enemy);
			soldier.gameObject.SendMessage("OnTriggerStay", katya);
			// Each swing holds the attack states for 0.7 s of game time before both go back to
			// Idle.
			Engine.Seconds(0.7f);
			scene.PlayerAnimator.Play("Idle");
			soldier.GetComponent<Animator>().Play("Idle");
			Engine.Frames(1);
			Console.WriteLine("Swing " + swing + ": soldier health " + health.Health + ", Katya's health " + scene.Attributes.AmountHealth.ToString("0.00"));
		}
		Console.WriteLine("The soldier falls.");

		Engine.Seconds(3.1f);
		Console.WriteLine("Soldier removed: " + (soldier == null));
		// "Untagged" also matches effect points, Talk objects and UI, so only objects with a
		// Coin25Script count as coins.
		GameObject[] coins = GameObject.FindGameObjectsWithTag("Untagged");
		int picked = 0;
		foreach (GameObject coin in coins)
		{
			if (coin.GetComponent<Coin25Script>() == null)
				continue;
			coin.SendMessage("OnTriggerEnter", katya);
			picked++;
		}
		Engine.Frames(1);
		Console.WriteLine("Coins picked up: " + picked);
		Console.WriteLine("Saved coin total: " + PlayerPrefs.GetInt("Coin"));
	}
}
