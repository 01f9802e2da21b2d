/*
 * Points a hint arrow at the current challenge's objective. EnableHintArrow picks targets by area
 * and challenge ID from Constants.ARROW_TARGETS, sets Variables.hintActive and shows the arrow
 * mesh. LateUpdate then turns the arrow toward currTarget each frame. Other controllers call
 * UpdateArrowTarget when an objective is met, which either searches for a fixed object name or
 * drops the nearest entry of the distance-sorted targets. HideArrow clears hintActive and hides
 * the mesh.
 */
using UnityEngine;
using System.Linq;
using System.Collections.Generic;



public class ArrowController: MonoBehaviour {


    private GameObject arrow;
    private GameObject[] allObjects;
    /// <summary>
    /// Keyed by distance from the player when EnableHintArrow ran, so the first entry is the
    /// nearest. Two matches at exactly the same distance share a key, and Add throws on a duplicate
    /// key.
    /// </summary>
    private SortedDictionary<float, GameObject> targets;
    private GameObject currTarget;
    private MeshRenderer arrowRend;

    private GameObject player;


    void Start() {

        //Find the Arrow object and its component renderer
        arrow = GameObject.FindWithTag ("AlignedArrow");
        if (arrow != null) {
            arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
            arrowRend.enabled = false;
        }

        targets = new SortedDictionary<float, GameObject>();

        allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];

        player = GameObject.FindWithTag("Player");
    }


    void LateUpdate() {
        if (arrow != null && arrowRend.enabled && currTarget != null) {
            arrow.transform.LookAt (currTarget.transform.position);
        }

    }


    public void EnableHintArrow() {

        if (arrow == null) {
            arrow = GameObject.FindWithTag ("AlignedArrow");
            arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
        }
        if (player == null) {
            player = GameObject.FindWithTag("Player");
        }


        Variables.hintActive = true;
        allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];

        // For these area/challenge pairs every object with the target name is collected and sorted
        // by distance. The arrow starts at the nearest one, and outside area 4 UpdateArrowTarget
        // walks through the rest nearest-first.
        if ((Variables.areaID == 0 && Variables.selectedChallengeID == 1) ||
            (Variables.areaID == 0 && Variables.selectedChallengeID == 4) ||
            (Variables.areaID == 1 && Variables.selectedChallengeID == 2) ||
            (Variables.areaID == 2 && Variables.selectedChallengeID == 0) ||
            (Variables.areaID == 4 && Variables.selectedChallengeID == 0) ||
            (Variables.areaID == 4 && Variables.selectedChallengeID == 1) ||
            (Variables.areaID == 5 && Variables.selectedChallengeID == 0) ||
            (Variables.areaID == 6 && Variables.selectedChallengeID == 5) ||
            (Variables.areaID == 6 && Variables.selectedChallengeID == 6) ||
            (Variables.areaID == 6 && Variables.selectedChallengeID == 7) ||
            (Variables.areaID == 6 && Variables.selectedChallengeID == 8) ||
            (Variables.areaID == 6 && Variables.selectedChallengeID == 9) ||
            (Variables.areaID == 6 && Variables.selectedChallengeID == 10)) {

            targets.Clear();
            foreach (GameObject t in allObjects)
            {
                if (t != null)
                {
                    // Only exact names count here, whereas the other branch also accepts
                    // instantiated copies named with a "(Clone)" suffix.
                    if (t.name.Equals(Constants.ARROW_TARGETS[Variables.areaID] [Variables.selectedChallengeID]))
                    {

                        targets.Add(Vector3.Distance(player.transform.position, t.transform.position), t);

                    }
                }
            }

            // First() throws InvalidOperationException when no object matched and the dictionary
            // is empty.
            currTarget = targets.First().Value;
        }
        else {

            string target = Constants.ARROW_TARGETS[Variables.areaID] [Variables.selectedChallengeID];
            string targetWithClone = Constants.ARROW_TARGETS[Variables.areaID] [Variables.selectedChallengeID] + "(Clone)";

            // Takes the first match in scene-search order, not the nearest one.
            foreach (GameObject t in allObjects)
            {
                if (t != null)
                {
                    if (t.name.Equals(target) || t.name.Equals(targetWithClone))
                    {
                        currTarget = t;
                        break;
                    }
                }
            }
        }
        arrowRend.enabled = true;



    }

    public void HideArrow() {
        if (arrow == null) {
            arrow = GameObject.FindWithTag ("AlignedArrow");
            arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
        }
        Variables.hintActive = false;
        arrowRend = arrow.transform.GetChild(0).gameObject.GetComponent<MeshRenderer>();
        arrowRend.enabled = false;
    }



    public void UpdateArrowTarget() {

        // These pairs retarget to a fixed object found by name instead of using the sorted list.
        if (Variables.areaID == 0 && Variables.selectedChallengeID == 5) {
            allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
            foreach (GameObject t in allObjects)
            {
                if (t.name.Equals("Man"))
                {
                    currTarget = t;
                    break;
                }
            }
        }  else if ((Variables.areaID == 4 && Variables.selectedChallengeID == 0) ||
                    (Variables.areaID == 4 && Variables.selectedChallengeID == 1)) {
            allObjects = FindObjectsOfType(typeof(GameObject)) as GameObject[];
            foreach (GameObject t in allObjects)
            {
                if (t.name.Equals("11"))
                {
                    currTarget = t;
                    break;
                }
            }
        } else {

            // Once the last target is removed there is nothing left to point at.
            targets.Remove(targets.FirstOrDefault().Key);
            // With keys 2.5 and 7.1, the 2.5 entry is removed and the arrow aims at the 7.1
            // object. On an empty dictionary FirstOrDefault yields a default pair, so currTarget
            // becomes null and LateUpdate stops turning the arrow.
            currTarget = targets.FirstOrDefault().Value;
        }

    }


}
