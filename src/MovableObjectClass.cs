using UnityEngine;

/// <summary>
/// Base for objects that loop through waypoints. initializeParameters must run before move.
/// </summary>
public class MovableObjectClass: MonoBehaviour {

    GameObject[] checkPointsArray;                                                      //Waypoints in which the objects need to move
    protected Transform objectTransform;                                                //Movable object's transform
    protected int wayPointIndex;                                                        //Waypoint start index
    protected int wayPointCount;                                                        //Total no. Waypoints
    protected float acceptWayPointDistance;                                                       //Acceptable distance between next waypoint and Objects

    public void initializeParameters(Transform objTra, float acceptableDistance, GameObject[] wayPointsArray) {
        objectTransform = objTra;
        acceptWayPointDistance = acceptableDistance;
        wayPointIndex = 0;
        wayPointCount = wayPointsArray.Length;
        this.checkPointsArray = wayPointsArray;
    }


    //Moves the object in specified speed
    public void move(float moveSpeed) {

     // Within acceptWayPointDistance the object stops for that frame and only advances the index.
     // The last waypoint wraps back to 0.
     if (Vector3.Distance(objectTransform.position, checkPointsArray [wayPointIndex].transform.position) < acceptWayPointDistance) {
         if (wayPointIndex < wayPointCount-1) {
             wayPointIndex++;

         } else {
             wayPointIndex = 0;
         }
     }
     else {
         //Look at waypoint
         UtilityFunctions.lookAtTarget(objectTransform, checkPointsArray [wayPointIndex].transform, 4f);
         
         // Moves along transform.forward, which can differ from objectTransform if a different
         // transform was passed in.
         transform.position += transform.forward * Time.deltaTime * moveSpeed;
     }
	}
}
