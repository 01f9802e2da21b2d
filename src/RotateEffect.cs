/*
 * Spins a particle object about its local z axis at 60 degrees per second, choosing clockwise or
 * counter-clockwise at random in Awake.
 */
using UnityEngine;

public class RotateEffect : MonoBehaviour 
{
	private Transform particleTransform;
	private ParticleSystem particle;
	private int rotationFactor;
	void Awake()
	{
		particleTransform = transform;
		particle = GetComponent <ParticleSystem>();
		// The integer Range excludes its top value, so 0 and 1 each come up half the time.
		if(Random.Range(0,2) == 0)
			rotationFactor = 60;
		else
			rotationFactor = -60;

	}

	void Update()
	{
		particleTransform.Rotate (0, 0, rotationFactor * Time.deltaTime);
	}
}
