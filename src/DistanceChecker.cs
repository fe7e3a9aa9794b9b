/*
 * The distance between two assigned transforms is printed to the console every frame.
 */
using UnityEngine;

public class DistanceChecker : MonoBehaviour
{
    public Transform objectOne;
    public Transform objectTwo;

    void Update() 
    {
        float distance = Vector3.Distance(objectOne.position, objectTwo.position);
        print(distance);
    }
}
