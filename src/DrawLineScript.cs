/*
 * Two node lists are built from the children of two racing-line roots and sorted by name. When V
 * toggles drawing on, each list is drawn as a closed loop of debug lines, blue for A and red for
 * B.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// With this attribute, Start and Update also run in the editor, so the lines can be seen outside
/// play mode.
/// </summary>
[ExecuteInEditMode]
public class DrawLineScript : MonoBehaviour
{
    public bool m_bDrawLine = false;
    public Transform m_tRacingLineA;
    public Transform m_tRacingLineB;
    public List<Transform> m_atRacingALineNodes = new List<Transform>();
    public List<Transform> m_atRacingBLineNodes = new List<Transform>();

    void Start()
    {
        Transform[] temp;
        List<Transform> list = new List<Transform>();

        temp = m_tRacingLineA.GetComponentsInChildren<Transform>();
        foreach (Transform child in temp)
        {
            list.Add(child);
        }
        // GetComponentsInChildren returns the root first, so removing list[0] leaves only the
        // nodes.
        list.Remove(list[0]);
        // The default string ordering is used, so "Node10" comes before "Node2" unless names are
        // zero-padded.
        m_atRacingALineNodes = list.OrderBy(go => go.name).ToList();
        list.Clear();

        Transform[] tempB = m_tRacingLineB.GetComponentsInChildren<Transform>();
        foreach (Transform child in tempB)
        {
            list.Add(child);
        }
        list.Remove(list[0]);
        m_atRacingBLineNodes = list.OrderBy(go => go.name).ToList();
    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.V))
        {
            if (m_bDrawLine)
                m_bDrawLine = false;
            else
                m_bDrawLine = true;
        }

        if (m_bDrawLine)
        {
            // Rebuilding the lists every frame while drawing picks up nodes that were moved, added
            // or renamed.
            Start();

            for (int i = 0; i < m_atRacingALineNodes.Count; i++)
            {
                // The modulo joins the last node back to the first. Subtracting Vector3.down
                // raises each line one unit above the nodes.
                Debug.DrawLine(m_atRacingALineNodes[i].position - Vector3.down, m_atRacingALineNodes[(i + 1) % m_atRacingALineNodes.Count].position - Vector3.down, Color.blue);
                Debug.DrawLine(m_atRacingBLineNodes[i].position - Vector3.down, m_atRacingBLineNodes[(i + 1) % m_atRacingBLineNodes.Count].position - Vector3.down, Color.red);
            }
        }
    }
}
