/*
 * Drives a human NPC through the transform, animator and rigidbody handed to initializeParameters,
 * which must run first because the other methods use humanAnim without checking it. The leaveRoom
 * coroutine waits 3 seconds, goes idle, waits 0.5 seconds, then on each physics step turns toward
 * the current waypoint and moves forward, and goes idle again at the end. Each animation method
 * writes all six state parameters, turning the chosen one on and the rest off.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Used by ManController and WomanController to manage human-like agents in the game.
/// Controls navigation and exit behavior of civilians within the scene.
/// </summary>
public class Human : MonoBehaviour {
    protected Animator humanAnim; // Human’s 3D animator
    protected Transform humanTransform; // Human’s transform COMponent
    protected Rigidbody humanRigidBody; // Human’s 3D Rigid Body COMponent


    public void initializeParameters(Transform tra, Animator anim, Rigidbody rgdbdy) {
        humanTransform = tra;
        humanAnim = anim;
        humanRigidBody = rgdbdy;
    }

    #region Public Methods
    public IEnumerator leaveRoom(GameObject[] walkPath, float acceptableCheckPointDistance, float moveSpeed) {

        // Index into walkPath of the waypoint being steered toward; it only increases, so the
        // waypoints are visited once, in order.
        int wayPointIndex = 0;
        yield return new WaitForSeconds(3.0f);
        idleAnimation();
        yield return new WaitForSeconds(0.5f);
        // If any of the three components is missing, the walk loop is skipped; an empty walkPath
        // skips it too.
        if ((humanTransform != null) && (humanAnim != null) && (humanRigidBody != null)) {
            while (wayPointIndex < walkPath.Length) {
                // Locomotion is set only when it is not already on, so the parameters are not
                // rewritten on every step.
                if (!humanAnim.GetBool("IsLocomotion")) {
                    locomotionAnimation();
                }
                UtilityFunctions.lookAtTarget(humanTransform, walkPath[wayPointIndex].transform, 4.0f);
                // Moves forward by moveSpeed times Time.deltaTime each step; for example a speed
                // of 2 with a delta of 0.02 seconds moves 0.04 units.
                humanRigidBody.MovePosition(humanTransform.position + transform.forward * Time.deltaTime * moveSpeed);

                // At most one waypoint is passed per step; with acceptableCheckPointDistance 0.5,
                // a human 0.4 units from the point moves on to the next index.
                if (Vector3.Distance(humanTransform.position, walkPath[wayPointIndex].transform.position) < acceptableCheckPointDistance) {
                    wayPointIndex++;
                }
                // Resumes after the next physics step, so each MovePosition lines up with one
                // fixed update.
                yield return new WaitForFixedUpdate();
            }
        }
        idleAnimation();
    }
    #endregion
    #region Animation
    public void setAnimator(bool toggle) {
        humanAnim.enabled = toggle;
    }
    public void idleAnimation() {
        humanAnim.SetBool("IsIdle", true);
        humanAnim.SetBool("IsLocomotion", false);
        humanAnim.SetBool("IsSit", false);
        humanAnim.SetBool("IsDance", false);
        humanAnim.SetBool("IsPanic", false);
        humanAnim.SetBool("IsExcited", false);
    }
    public void locomotionAnimation() {
        humanAnim.SetBool("IsIdle", false);
        humanAnim.SetBool("IsLocomotion", true);
        humanAnim.SetBool("IsSit", false);
        humanAnim.SetBool("IsDance", false);
        humanAnim.SetBool("IsPanic", false);
        humanAnim.SetBool("IsExcited", false);
    }
    public void sitAnimation() {
        humanAnim.SetBool("IsIdle", false);
        humanAnim.SetBool("IsLocomotion", false);
        humanAnim.SetBool("IsSit", true);
        humanAnim.SetBool("IsDance", false);
        humanAnim.SetBool("IsPanic", false);
        humanAnim.SetBool("IsExcited", false);
    }
    public void danceAnimation() {
        humanAnim.SetBool("IsIdle", false);
        humanAnim.SetBool("IsLocomotion", false);
        humanAnim.SetBool("IsSit", false);
        humanAnim.SetBool("IsDance", true);
        humanAnim.SetBool("IsPanic", false);
        humanAnim.SetBool("IsExcited", false);
    }
    public void panicAnimation() {
        humanAnim.SetBool("IsIdle", false);
        humanAnim.SetBool("IsLocomotion", false);
        humanAnim.SetBool("IsSit", false);
        humanAnim.SetBool("IsDance", false);
        humanAnim.SetBool("IsPanic", true);
        humanAnim.SetBool("IsExcited", false);
    }
    public void excitedAnimation() {
        humanAnim.SetBool("IsIdle", false);
        humanAnim.SetBool("IsLocomotion", false);
        humanAnim.SetBool("IsSit", false);
        humanAnim.SetBool("IsDance", false);
        humanAnim.SetBool("IsPanic", false);
        // IsExcited is set with SetTrigger here, while the other five methods set it with SetBool.
        humanAnim.SetTrigger("IsExcited");
    }

    #endregion
}
