using UnityEngine;
using Xunit;

public class PlayerAttackTests : SceneTest
{
	[Fact]
	public void NormalAttackHitsTheSoldierInTheTriggerOncePerSwing()
	{
		Lvl1Scene scene = Lvl1Scene.Build();
		SoldierAI soldier = scene.Soldier("BadEnemy", new Vector3(1, 0, 0));
		EnemyHealth health = soldier.GetComponent<EnemyHealth>();
		Engine.Frames(1);

		Touch(scene.Player, "OnTriggerEnter", soldier.gameObject);
		scene.Movement.NormalAttack();
		Assert.True(scene.PlayerAnimator.GetBool("CanAttack2"));
		scene.PlayerAnimator.Play("Attack2");
		Touch(scene.Player, "OnTriggerStay", soldier.gameObject);
		Touch(scene.Player, "OnTriggerStay", soldier.gameObject);
		Assert.Equal(150f, health.Health);

		Engine.Seconds(0.66f);
		Assert.False(scene.PlayerAnimator.GetBool("CanAttack2"));
		scene.Movement.NormalAttack();
		Assert.True(scene.PlayerAnimator.GetBool("CanAttack1"));
		scene.PlayerAnimator.Play("Idle");
		Engine.Frames(1);
		scene.PlayerAnimator.Play("Attack1");
		Touch(scene.Player, "OnTriggerStay", soldier.gameObject);
		Assert.Equal(100f, health.Health);
		Assert.Empty(Engine.Errors);
	}
}
