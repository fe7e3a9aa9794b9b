// Stand-in for the car-physics asset's wheel script that AntiRollBar drives: each fixed step it
// finds the ground below it, sets its compression from how far its suspension is pushed in, and
// pushes its car's Rigidbody up at its own position with its spring force plus suspensionForceInput.
using UnityEngine;

public class Wheel : MonoBehaviour
{
	public float radius = 0.4f;
	public float suspensionTravel = 0.2f;
	public float spring = 20000;
	public float compression;
	public float suspensionForceInput;

	void FixedUpdate()
	{
		RaycastHit hit;
		compression = 0;
		if (!Physics.Raycast(new Ray(transform.position, Vector3.down), out hit) || hit.distance > radius + suspensionTravel)
			return;
		compression = Mathf.Clamp01(1 - (hit.distance - radius) / suspensionTravel);
		Transform t = transform;
		while (t.rigidbody == null) t = t.parent;
		t.rigidbody.AddForceAtPosition(transform.up * (compression * spring + suspensionForceInput), transform.position);
	}
}
