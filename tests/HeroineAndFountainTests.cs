using UnityEngine;
using Xunit;

public class HeroineAndFountainTests : SceneTest
{
	[Fact]
	public void AutoCombatHeroineChainsHerAttacksAndHitsTheListedEnemies()
	{
		GameObject katya = Make("Katya", "Player");
		katya.AddComponent<Animator>().Play("Idle");
		NewKatyaScript script = katya.AddComponent<NewKatyaScript>();
		GameObject enemy = Enemy("Enemy");
		EnemyHealth health = Health(enemy);
		Engine.Frames(1);

		Touch(katya, "OnTriggerEnter", enemy);
		var steps = new System.Collections.Generic.List<int> { script.x };
		for (int frame = 0; frame < 110; frame++)
		{
			Engine.Frames(1);
			Assert.True(Flag(katya, "CanAttack" + script.x) || script.x != steps[steps.Count - 1]);
			if (script.x != steps[steps.Count - 1])
				steps.Add(script.x);
		}
		Assert.Equal(new[] { 1, 2, 3, 1 }, steps);

		Play(katya, "Attack2");
		Touch(katya, "OnTriggerStay", enemy);
		Touch(katya, "OnTriggerStay", enemy);
		Assert.Equal(150f, health.Health);
		Touch(katya, "OnTriggerExit", enemy);
		Assert.Empty(script.enemiesInTrigger);
	}

	[Fact]
	public void JoystickInputSetsTheHeroinesJog()
	{
		GameObject katya = Make("Katya", "Player");
		katya.AddComponent<Animator>();
		katya.AddComponent<NewKatyaScript>();
		ETCJoystick joystick = Make("Joystick").AddComponent<ETCJoystick>();
		joystick.axisY = 1f;
		Engine.Frames(1);
		Assert.True(Flag(katya, "CanJog"));
		joystick.activated = false;
		Engine.Frames(1);
		Assert.False(Flag(katya, "CanJog"));
	}

	[Fact]
	public void KatyaDamageHitsTheListOnceWhenASoldierEntersDuringAttack1()
	{
		GameObject katya = Make("Katya", "Player");
		katya.AddComponent<Animator>().Play("Attack1");
		KatyaDamageScript script = katya.AddComponent<KatyaDamageScript>();
		GameObject first = Enemy("BadEnemy");
		GameObject second = Enemy("GoodEnemy");
		EnemyHealth firstHealth = Health(first);
		EnemyHealth secondHealth = Health(second);
		script.enemiesInTrigger.Add(first);
		script.enemiesInTrigger.Add(second);
		Engine.Frames(1);
		Touch(katya, "OnTriggerEnter", Enemy("Bilu"));
		Assert.Equal(200f, firstHealth.Health);
		Touch(katya, "OnTriggerEnter", second);
		Touch(katya, "OnTriggerEnter", first);
		Assert.Equal(150f, firstHealth.Health);
		Assert.Equal(150f, secondHealth.Health);
	}

	[Fact]
	public void TheFountainRefillsHealthWhileThePlayerStandsInside()
	{
		Lvl1Scene scene = Lvl1Scene.Build("Lvl4");
		FountainOfH fountain = Make("Fountain").AddComponent<FountainOfH>();
		fountain.Player = scene.Player;
		Engine.Frames(1);
		scene.Attributes.AssignHealth(0.5f);
		Touch(fountain.gameObject, "OnTriggerEnter", scene.Player);
		for (int frame = 0; frame < 50; frame++)
		{
			Touch(fountain.gameObject, "OnTriggerStay", scene.Player);
			Engine.Frames(1);
		}
		Assert.Equal(0.7f, scene.Attributes.AmountHealth, 2);
		Assert.Equal(0.7f, scene.Attributes.HealthBar.fillAmount, 2);

		Touch(fountain.gameObject, "OnTriggerStay", Make("Soldier", "Enemy"));
		Engine.Frames(1);
		Assert.Equal(0.7f, scene.Attributes.AmountHealth, 2);
	}
}
