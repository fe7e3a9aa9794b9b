using UnityEngine;

// Applies aerodynamic forces in both the forward and sideways directions, according to the square of the car's relevant velocity.
// Good to simulate high speed car handling.

public class AerodynamicResistance : MonoBehaviour
{
    public Vector3 coefficients = new Vector3( 3, 4, 0.5f );
	
	void FixedUpdate () 
	{
        // Transform the relevant velocity in local space, so it is independent from the current car orientation.
        // Square every component, and preserve the sign, so we get a resistive force in the opposite direction.
        Vector3 newVel = transform.InverseTransformDirection(rigidbody.velocity);
        Vector3 velSqr = new Vector3(Mathf.Abs(newVel.x), Mathf.Abs(newVel.y), Mathf.Abs(newVel.z));
        // Each component becomes -2 * c * v * |v|. For example, a forward speed of 10 with c = 0.5
        // gives a force of -100.
        Vector3 aero = Vector3.Scale(Vector3.Scale(newVel, velSqr), -2 * coefficients);

        rigidbody.AddForce(transform.TransformDirection(aero));
	}
}
