using UnityEngine;

/// <summary>
/// Pushes the more compressed of the first two wheel colliders up and the other down, by their
/// travel difference, while each touches ground. The array needs at least two entries.
/// </summary>
public class AntiRollBarController : MonoBehaviour
{
    public WheelCollider[] m_waWheelColliders;
    public float m_fAntiRoll = 5000.0f;

    private WheelHit m_whHit;
    private bool m_bGroundedL;
    private bool m_bGroundedR;
    private float m_fTravelL = 1.0f;
    private float m_fTravelR = 1.0f;

    void Start ()
    {
        m_bGroundedL = m_waWheelColliders[0].GetGroundHit(out m_whHit);
        m_bGroundedR = m_waWheelColliders[1].GetGroundHit(out m_whHit);
    }

    void Update ()
    {
        float fRollCoff = m_fTravelL + m_fTravelR;
        fRollCoff += fRollCoff;
    }

    void FixedUpdate ()
    {
        // m_whHit is shared, so left travel must be computed before the right wheel's GetGroundHit
        // overwrites the hit.
        m_bGroundedL = m_waWheelColliders[0].GetGroundHit(out m_whHit);
        // Travel keeps its last grounded value while a wheel is airborne, starting at 1.
        if (m_bGroundedL)
            m_fTravelL = (-m_waWheelColliders[0].transform.
                          InverseTransformPoint(m_whHit.point).y -
                          m_waWheelColliders[0].radius) / m_waWheelColliders[0].suspensionDistance;
 
        m_bGroundedR = m_waWheelColliders[1].GetGroundHit(out m_whHit);
        if (m_bGroundedR)
            m_fTravelR = (-m_waWheelColliders[1].transform.
                          InverseTransformPoint(m_whHit.point).y -
                          m_waWheelColliders[1].radius) / m_waWheelColliders[1].suspensionDistance;
 
        // Travel is 0 fully compressed and 1 fully extended. Force acts along the wheel's own up
        // axis at the wheel's position, and only on grounded sides.
        float fAntiRollForce = (m_fTravelL - m_fTravelR) * m_fAntiRoll;
        if (m_bGroundedL)
		{
            rigidbody.AddForceAtPosition(m_waWheelColliders[0].transform.up * -fAntiRollForce, m_waWheelColliders[0].transform.position);
		}
        if (m_bGroundedR)
        {
            rigidbody.AddForceAtPosition(m_waWheelColliders[1].transform.up * fAntiRollForce, m_waWheelColliders[1].transform.position);
		}
    }
}
