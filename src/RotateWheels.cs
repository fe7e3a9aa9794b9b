/*
 * Spins every assigned wheel graphic 200 degrees about its local X axis each frame while the
 * player car's speed is nonzero.
 */
using UnityEngine;

public class RotateWheels : MonoBehaviour
{

    public Transform[] m_taWheelGraphics;
    private float m_fSpeed = 200;

    // Update is called once per frame
    void Update()
    {
        for (int i = 0; i < m_taWheelGraphics.Length; ++i)
        {
            if (PlayerInputController.Instance.m_fSpeed != 0)
            {
                m_taWheelGraphics[i].Rotate(m_fSpeed, 0, 0);
            }
        }
    }
}
