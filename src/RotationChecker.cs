/*
 * Runs in the editor as well as in play mode, printing the local yaw difference between two
 * transforms whenever that difference changes.
 */
using UnityEngine;

[ExecuteInEditMode]
public class RotationChecker : MonoBehaviour
{
    public Transform objectA, objectB, objectAOld;
    public float tempLocalRotDiff, oldTempLocalRot, tempRotDiff, oldTempRotDiff;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        tempLocalRotDiff = objectA.localEulerAngles.y - objectB.localEulerAngles.y;

        // Comparing with the last printed value gives one log line per change instead of one per
        // frame.
        if (tempLocalRotDiff != oldTempLocalRot)
        {
            print("Euler Rotation between Node " + objectA.name + " and Node " + objectB.name + " = " + tempLocalRotDiff);
            oldTempLocalRot = tempLocalRotDiff;
        }

        // This difference is kept only in public fields and is not printed.
        tempRotDiff = objectA.rotation.y - objectB.rotation.y;

        if (tempRotDiff != oldTempRotDiff)
        {
            oldTempRotDiff = tempRotDiff;
        }
    }
}
