using UnityEngine;

namespace SampleClassLibrary {

	/// <summary>
	/// Helpers shared by the pet, the people and the animals.
	/// </summary>
	public static class UtilityFunctions {

		/// <summary>
		/// Maps value from inMin..inMax onto outMin..outMax; for example 0.55 on 0.1..1 gives 0.8 on
		/// 0.6..1.
		/// </summary>
		public static float scale(float inMin, float inMax, float outMin, float outMax, float value) {
			return outMin + (value - inMin) * (outMax - outMin) / (inMax - inMin);
		}

		/// <summary>
		/// Turns the mover about its upright axis toward the target, closing speed times deltaTime of
		/// the remaining angle this step.
		/// </summary>
		public static void lookAtTarget(Transform mover, Transform target, float speed) {
			Vector3 direction = target.position - mover.position;
			direction.y = 0;
			if (direction == Vector3.zero) {
				return;
			}
			Vector3 angles = mover.eulerAngles;
			float wanted = Quaternion.LookRotation(direction).eulerAngles.y;
			mover.rotation = Quaternion.Euler(angles.x, Mathf.LerpAngle(angles.y, wanted, speed * Time.deltaTime), angles.z);
		}

		/// <summary>
		/// The turn from one rotation to the other, each angle in -180..180.
		/// </summary>
		public static Vector3 eulerAnglesBetween(Quaternion from, Quaternion to) {
			Vector3 angles = (Quaternion.Inverse(from) * to).eulerAngles;
			return new Vector3(Mathf.DeltaAngle(0, angles.x), Mathf.DeltaAngle(0, angles.y), Mathf.DeltaAngle(0, angles.z));
		}
	}
}
