/*
 * Switches the animators of six tagged characters on or off in two groups of three, one outside
 * the house and one inside. Each call finds a character by tag and passes the flag to its
 * controller's setAnimator. The disable methods do nothing when UserPrefs.currentEpisode is 2,
 * while the enable methods always run.
 */
using UnityEngine;

public class AnimatorManager : MonoBehaviour {
	public void disableCharactersOutsideHouse ()
	{
		// In episode 2 the outside characters keep animating, because this early return comes
		// before any lookup.
		if (UserPrefs.currentEpisode == 2)
			return;

		GameObject.FindWithTag ("Rabbit").GetComponent<RabbitController> ().setAnimator (false);
		GameObject.FindWithTag ("Puppy").GetComponent<DogController> ().setAnimator (false);
		GameObject.FindWithTag ("Chicken").GetComponent<ChickenController> ().setAnimator (false);
	}

	public void enableCharactersOutsideHouse ()
	{
		// FindWithTag returns null when no active object has the tag, so every tagged character
		// must be active when this runs.
		GameObject.FindWithTag ("Rabbit").GetComponent<RabbitController> ().setAnimator (true);
		GameObject.FindWithTag ("Puppy").GetComponent<DogController> ().setAnimator (true);
		GameObject.FindWithTag ("Chicken").GetComponent<ChickenController> ().setAnimator (true);
		
	}

	public void disableCharactersInsideHouse ()  
	{
		if (UserPrefs.currentEpisode == 2)
			return;

		GameObject.FindWithTag ("Kitten").GetComponent<KittenController> ().setAnimator (false);
		GameObject.FindWithTag ("Man").GetComponent<ManController> ().setAnimator (false);
		GameObject.FindWithTag ("Girl").GetComponent<GirlController> ().setAnimator (false);
	}

	public void enableCharactersInsideHouse ()
	{
		GameObject.FindWithTag ("Kitten").GetComponent<KittenController> ().setAnimator (true);
		GameObject.FindWithTag ("Man").GetComponent<ManController> ().setAnimator (true);
		GameObject.FindWithTag ("Girl").GetComponent<GirlController> ().setAnimator (true);
		
	}
}
