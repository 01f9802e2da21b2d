/*
 * Base for animal behaviours that drives one Animator bool per action. Each *Animation method sets
 * its own flag true and the others false, so the controller sees a single active state. Subclasses
 * must assign animalAnim before any of these methods run. They also override the empty virtual
 * hooks with their own logic.
 */
using UnityEngine;


public class Animal : MonoBehaviour
{
	// Object and Components
	protected Animator animalAnim;
	
	/// <summary>
	/// Only this method clears IsItch; the other setters leave IsItch as it was.
	/// </summary>
	public void idleAnimation(){
		animalAnim.SetBool("IsIdle",true);
		animalAnim.SetBool("IsLocomotion",false);
		animalAnim.SetBool("IsAttack",false);
		animalAnim.SetBool("IsJump",false);
		animalAnim.SetBool("IsWriggle",false);
		animalAnim.SetBool("IsPlay",false);
		animalAnim.SetBool("IsEat",false);
		animalAnim.SetBool("IsDrink",false);
		animalAnim.SetBool("IsSleep",false);
		animalAnim.SetBool("IsMassage",false);
		animalAnim.SetBool("IsHang",false);
		animalAnim.SetBool("IsItch",false);
	}
	
	/// <summary>
	/// NPCAnimal.navigation calls this only when IsLocomotion is not already set, so the bools are
	/// not rewritten every frame.
	/// </summary>
	public void locomotionAnimation(){
		animalAnim.SetBool("IsIdle",false);
		animalAnim.SetBool("IsLocomotion",true);
		animalAnim.SetBool("IsAttack",false);
		animalAnim.SetBool("IsJump",false);
		animalAnim.SetBool("IsWriggle",false);
		animalAnim.SetBool("IsPlay",false);
		animalAnim.SetBool("IsEat",false);
		animalAnim.SetBool("IsDrink",false);
		animalAnim.SetBool("IsSleep",false);
		animalAnim.SetBool("IsMassage",false);
		animalAnim.SetBool("IsHang",false);
	}

	public void eatAnimation(){
		animalAnim.SetBool("IsIdle",false);
		animalAnim.SetBool("IsLocomotion",false);
		animalAnim.SetBool("IsAttack",false);
		animalAnim.SetBool("IsJump",false);
		animalAnim.SetBool("IsWriggle",false);
		animalAnim.SetBool("IsPlay",false);
		animalAnim.SetBool("IsEat",true);
		animalAnim.SetBool("IsDrink",false);
		animalAnim.SetBool("IsSleep",false);
		animalAnim.SetBool("IsMassage",false);
		animalAnim.SetBool("IsHang",false);
	}

	public void drinkAnimation(){
		animalAnim.SetBool("IsIdle",false);
		animalAnim.SetBool("IsLocomotion",false);
		animalAnim.SetBool("IsAttack",false);
		animalAnim.SetBool("IsJump",false);
		animalAnim.SetBool("IsWriggle",false);
		animalAnim.SetBool("IsPlay",false);
		animalAnim.SetBool("IsEat",false);
		animalAnim.SetBool("IsDrink",true);
		animalAnim.SetBool("IsSleep",false);
		animalAnim.SetBool("IsMassage",false);
		animalAnim.SetBool("IsHang",false);
	}

	public void playAnimation(){
		animalAnim.SetBool("IsIdle",false);
		animalAnim.SetBool("IsLocomotion",false);
		animalAnim.SetBool("IsAttack",false);
		animalAnim.SetBool("IsJump",false);
		animalAnim.SetBool("IsWriggle",false);
		animalAnim.SetBool("IsPlay",true);
		animalAnim.SetBool("IsEat",false);
		animalAnim.SetBool("IsDrink",false);
		animalAnim.SetBool("IsSleep",false);
		animalAnim.SetBool("IsMassage",false);
		animalAnim.SetBool("IsHang",false);
	}

	public void sleepAnimation(){
		animalAnim.SetBool("IsIdle",false);
		animalAnim.SetBool("IsLocomotion",false);
		animalAnim.SetBool("IsAttack",false);
		animalAnim.SetBool("IsJump",false);
		animalAnim.SetBool("IsWriggle",false);
		animalAnim.SetBool("IsPlay",false);
		animalAnim.SetBool("IsEat",false);
		animalAnim.SetBool("IsDrink",false);
		animalAnim.SetBool("IsSleep",true);
		animalAnim.SetBool("IsMassage",false);
		animalAnim.SetBool("IsHang",false);
	}
	
	/// <summary>
	/// Empty hooks let callers hold any Animal and call these; NPCAnimal overrides navigation.
	/// </summary>
	public virtual void navigation(){}
	public virtual void eat(){}
	public virtual void drink(){}
	public virtual void play(){}
	public virtual void sleep(){}
}
