/*
 * Checks the pet in a level built by Level(). Input comes from setting the joystick's position or
 * calling the EventHandler's button methods, and time advances through Frame and Run. The tests
 * read the pet's Animator parameters, the Variables flags, positions and the score. Collisions are
 * simulated with Enter, including the pet landing on a floor and entering a mouse hole.
 */
using UnityEngine;
using Xunit;

/// <summary>The pet: walking and turning with the joystick, jumping and attacking with the HUD's buttons.</summary>
public class PetTests : GameTest
{
	[Fact]
	public void PetWalksAndTurnsWithTheJoystick()
	{
		Level();
		EasyMobileJoystick stick = Get<EasyMobileJoystick>("Joystick");
		Animator animator = pet.GetComponent<Animator>();
		Run(0.1f);
		Assert.True(animator.GetBool("IsIdle"));

		stick.position = new Vector2(0, 0.55f);
		Run(1);
		Assert.True(animator.GetBool("IsLocomotion"));
		// 0.55 on the stick's 0.1..1 maps onto 0.6..1.
		Assert.Equal(0.8f, animator.GetFloat("DirectionY"), 3);
		// After one second at that push the pet has moved between 0.5 and 0.7 along z.
		Assert.InRange(pet.transform.position.z, 0.5f, 0.7f);

		stick.position = new Vector2(1, 0);
		Run(1);
		// One second of full right stick turns the pet between 50 and 60 degrees.
		Assert.InRange(pet.transform.eulerAngles.y, 50, 60);

		stick.position = new Vector2(0, 0);
		Run(0.1f);
		Assert.True(animator.GetBool("IsIdle"));
	}

	[Fact]
	public void PetJumpsAndLandsBeforeItCanJumpAgain()
	{
		Level();
		EventHandler buttons = manager.GetComponent<EventHandler>();
		GameObject floor = Make("Floor", "Floor", typeof(BoxCollider));

		// A jump clears canJump at once, and a second press while airborne must leave it cleared.
		// Only the landing, simulated with Enter on the floor, sets canJump again 0.4 seconds
		// later.
		buttons.OnJumpPress();
		Assert.False(Variables.canJump);
		Assert.True(pet.GetComponent<Animator>().GetBool("IsJump"));
		Run(0.5f);
		Assert.True(pet.GetComponent<Rigidbody>().velocity.y > 0);

		buttons.OnJumpPress();
		Assert.False(Variables.canJump);
		Enter(pet, floor);
		Run(0.4f);
		Assert.True(Variables.canJump);
		Assert.True(pet.GetComponent<Animator>().GetBool("IsIdle"));
	}

	[Fact]
	public void AttackPushesPropsMakesTheKittenRetaliateAndCatchesTheRunningRat()
	{
		Level();
		EventHandler buttons = manager.GetComponent<EventHandler>();
		// The box, kitten and rat are all placed 0.1 in front of the pet, so a single attack
		// reaches all three.
		Vector3 front = pet.transform.position + pet.transform.forward * 0.1f;
		GameObject box = Make("Box", "Untagged", typeof(BoxCollider), typeof(Rigidbody));
		box.transform.position = front;
		GameObject kitten = Make("Kitten", "Kitten", typeof(BoxCollider), typeof(Rigidbody), typeof(Animator), typeof(AudioSource), typeof(KittenController));
		Child(kitten, "Canvas", "Untagged", typeof(CanvasGroup));
		kitten.transform.position = front;
		GameObject rat = Rat();
		GameObject hole = Make("MouseHole", "Untagged", typeof(MouseHoleController));
		Run(1);

		// The rat runs from its hole when the pet presses the context button there.
		Enter(hole, pet);
		Assert.True(Shown("TriggerSensitive"));
		buttons.OnTriggerPress();
		Assert.True(rat.GetComponent<Animator>().GetBool("IsRun"));
		// The rat is moved in front of the pet only after it has started running.
		rat.transform.position = front;

		// The attack is a press, one frame, then a release.
		buttons.OnAttackDown();
		Frame();
		buttons.OnAttackUp();

		Assert.True(pet.GetComponent<Animator>().GetBool("IsAttack"));
		Assert.True(box.GetComponent<Rigidbody>().velocity.z > 0);
		Assert.True(kitten.GetComponent<Animator>().GetBool("IsMeow"));
		Assert.Equal(1, kitten.transform.Find("Canvas").GetComponent<CanvasGroup>().alpha);
		Assert.True(rat.GetComponent<Animator>().GetBool("IsDead"));
		Assert.Contains("DOG WON", Banner);
		// Catching the running rat adds 10 to the score.
		Assert.Equal(10, UserPrefs.totalScore);
		Run(2.5f);
		// After 2.5 seconds the pet must not still be attacking with jumping blocked.
		Assert.False(pet.GetComponent<Animator>().GetBool("IsAttack") && Variables.canJump == false);
	}
}
