/*
 * Each physics step, turns the compression difference between two wheels into equal and opposite
 * suspension force inputs.
 */
using UnityEngine;

public class AntiRollBar : MonoBehaviour
{
	public Wheel wheel1;
	public Wheel wheel2;
	public float coefficient = 10000;

	void FixedUpdate()
	{
		float sumForce = (wheel1.compression - wheel2.compression) * coefficient;

		wheel1.suspensionForceInput = sumForce;
		wheel2.suspensionForceInput = -sumForce;
	}
}
