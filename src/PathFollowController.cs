/*
 * Tracks the car's progress along one of two looped racing lines, each built from the child
 * transforms of a line root sorted by name. Awake builds both node lists and sets the starting
 * indices. Each frame, Update advances the node index once the car has passed the node it is
 * approaching, judged by projecting the car's position onto the segment to the following node, and
 * then clamps the lane choice to 0 or 1. Other scripts write the lane choice, and the getters
 * return the current, next and following nodes from whichever line it selects.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class PathFollowController : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so with several controllers in a scene the last one awakened is the one
    /// reached through Instance.
    /// </summary>
    public static PathFollowController Instance;
    private PlayerInputController m_cPlayerInput;
    private Transform m_tStartNodeMarker;
    public Transform m_tRacingLineA, m_tRacingLineB, m_tNextNodeMarker;
    private List<Transform> m_atRacingALineNodes = new List<Transform>();
    private List<Transform> m_atRacingBLineNodes = new List<Transform>();

    public Vector3 m_fDirection;
    public float m_fDistance, m_fDot;
    public bool m_bCrashing;
    /// <summary>
    /// 0 selects line A and 1 selects line B; other values are clamped in Update, after that
    /// frame's tracking has already been skipped.
    /// </summary>
    public int m_nLaneChoice;
    /// <summary>
    /// The same indices are used for either line, so a lane switch keeps the position index and
    /// reads it from the other list.
    /// </summary>
    public int m_nCurrentNode, m_nNextNode, m_nPrevLine;

    public Transform GetCurrentNode()
    {
        if (m_nLaneChoice == 0)
        {
            return m_atRacingALineNodes[m_nCurrentNode];
        }
        else
        {
            return m_atRacingBLineNodes[m_nCurrentNode];
        }
    }

    public Transform GetNextNode()
    {
        if (m_nLaneChoice == 0)
        {
            return m_atRacingALineNodes[m_nNextNode];
        }
        else
        {
            return m_atRacingBLineNodes[m_nNextNode];
        }
    }

    /// <summary>
    /// Returns the node after the next one, wrapping to the first node when the next node is the
    /// last; for example, with 10 nodes and next node 9 it returns node 0.
    /// </summary>
    public Transform GetFurthestNode()
    {
        if (m_nLaneChoice == 0)
        {
            if (m_nNextNode >= m_atRacingALineNodes.Count - 1)
            {
                return m_atRacingALineNodes[0];
            }
            else
            {
                return m_atRacingALineNodes[m_nNextNode + 1];
            }
        }
        else
        {
            if (m_nNextNode >= m_atRacingBLineNodes.Count - 1)
            {
                return m_atRacingBLineNodes[0];
            }
            else
            {
                return m_atRacingBLineNodes[m_nNextNode + 1];
            }
        }
    }

    void Awake()
    {
        Instance = this;

        List<Transform> atTempRacingPath = new List<Transform>();
        // GetComponentsInChildren includes the root's own Transform, listed first, and the removal
        // below drops it so only the node children remain.
        Transform[] atPathTransforms = m_tRacingLineA.GetComponentsInChildren<Transform>();

        foreach (Transform tPath in atPathTransforms)
        {
            atTempRacingPath.Add(tPath);
        }

        atTempRacingPath.Remove(atTempRacingPath[0]);
        // Sorting by name sets the driving order, so node names must sort in track order; for
        // example, "Node10" sorts before "Node2" as strings.
        m_atRacingALineNodes = atTempRacingPath.OrderBy(go => go.name).ToList();
        atTempRacingPath.Clear();

        Transform[] atPathTransformsB = m_tRacingLineB.GetComponentsInChildren<Transform>();

        foreach (Transform tPath in atPathTransformsB)
        {
            atTempRacingPath.Add(tPath);
        }

        // The temporary list was cleared after line A, so here it holds only line B's root and
        // children.
        atTempRacingPath.Remove(atTempRacingPath[0]);
        m_atRacingBLineNodes = atTempRacingPath.OrderBy(go => go.name).ToList();

        // The start marker is always the first sorted node, so the search ends at index 0 and the
        // car starts approaching node 0, with node 1 as the next node.
        if (m_nLaneChoice == 0)
        {
            m_tStartNodeMarker = m_atRacingALineNodes[0];
            for (int i = 0; i < m_atRacingALineNodes.Count; i++)
            {
                if (m_tStartNodeMarker.Equals(m_atRacingALineNodes[i]))
                {
                    m_nCurrentNode = i;
                    m_nNextNode = m_nCurrentNode + 1;
                    break;
                }
            }
        }
        else
        {
            m_tStartNodeMarker = m_atRacingBLineNodes[0];
            for (int i = 0; i < m_atRacingBLineNodes.Count; i++)
            {
                if (m_tStartNodeMarker.Equals(m_atRacingBLineNodes[i]))
                {
                    m_nCurrentNode = i;
                    m_nNextNode = m_nCurrentNode + 1;
                    break;
                }
            }
        }

        m_nPrevLine = m_nLaneChoice;
    }

    void Update()
    {
        // Node advancing runs before the lane clamp, so an out-of-range lane value matches neither
        // branch in GetRacingLine and no node advances until the next frame.
        GetRacingLine();
        CheckRacingLine();
    }

    void CheckRacingLine()
    {
        if (m_nLaneChoice < 0)
        {
            m_nLaneChoice = 0;
        }
        else if (m_nLaneChoice > 1)
        {
            m_nLaneChoice = 1;
        }
    }

    /// <summary>
    /// Subtracting Vector3.down lifts each line one unit above the nodes, and the modulo closes
    /// each loop back to its first node.
    /// </summary>
    void DrawLines()
    {
        for (int i = 0; i < m_atRacingALineNodes.Count; ++i)
        {
            Debug.DrawLine(m_atRacingALineNodes[i].position - Vector3.down, m_atRacingALineNodes[(i + 1) % m_atRacingALineNodes.Count].position - Vector3.down, Color.blue);
            Debug.DrawLine(m_atRacingBLineNodes[i].position - Vector3.down, m_atRacingBLineNodes[(i + 1) % m_atRacingBLineNodes.Count].position - Vector3.down, Color.red);
        }
    }

    /// <summary>
    /// Steps by at most one node per frame. When the car has passed the current node along its
    /// segment (positive projection), both indices move forward modulo the count. The current node
    /// is therefore the one the car is approaching.
    /// </summary>
    void GetRacingLine()
    {
        if (m_nLaneChoice == 0)
        {
            TestNextNode(m_nCurrentNode, out m_fDistance, out m_fDot, true);

            if (m_fDot > 0.0f)
            {
                m_nCurrentNode = (m_nCurrentNode + 1) % m_atRacingALineNodes.Count;
                m_nNextNode = (m_nCurrentNode + 1) % m_atRacingALineNodes.Count;
                // The marker moves only when the index advances, so it sits on the node after the
                // one being approached.
                m_tNextNodeMarker.position = m_atRacingALineNodes[m_nNextNode].position;
            }
        }
        if (m_nLaneChoice == 1)
        {
            TestNextNode(m_nCurrentNode, out m_fDistance, out m_fDot, true);

            if (m_fDot > 0.0f)
            {
                m_nCurrentNode = (m_nCurrentNode + 1) % m_atRacingBLineNodes.Count;
                m_nNextNode = (m_nCurrentNode + 1) % m_atRacingBLineNodes.Count;
                m_tNextNodeMarker.position = m_atRacingBLineNodes[m_nNextNode].position;
            }
        }
    }

    /// <summary>
    /// Outputs the segment length and the car's signed distance along the segment from nodeIndex to
    /// its successor. For example, nodes at (0,0,0) and (0,0,10) with the car at (0,0,3) give a
    /// distance of 10 and a dot of 3. The out parameters shadow the fields of the same names, and
    /// the caller passes those fields. m_fDirection is updated as a side effect.
    /// </summary>
    void TestNextNode(int nodeIndex, out float m_fDistance, out float m_fDot, bool primary)
    {
        Transform nodeA, nodeB;

        if (m_nLaneChoice == 0)
        {
            nodeA = m_atRacingALineNodes[nodeIndex];
            nodeB = m_atRacingALineNodes[(nodeIndex + 1) % m_atRacingALineNodes.Count];

            Vector3 pointDiff = nodeB.position - nodeA.position;

            m_fDistance = pointDiff.magnitude;
            // Two consecutive nodes at the same position give a zero length and a NaN direction;
            // the dot is then NaN, and the positive test in GetRacingLine never passes.
            m_fDirection = pointDiff / m_fDistance;
            m_fDot = Vector3.Dot(m_fDirection, transform.position - nodeA.position);
        }
        else if (m_nLaneChoice == 1)
        {
            nodeA = m_atRacingBLineNodes[nodeIndex];
            nodeB = m_atRacingBLineNodes[(nodeIndex + 1) % m_atRacingBLineNodes.Count];

            Vector3 pointDiff = nodeB.position - nodeA.position;

            m_fDistance = pointDiff.magnitude;
            m_fDirection = pointDiff / m_fDistance;
            m_fDot = Vector3.Dot(m_fDirection, transform.position - nodeA.position);
        }
        else
        {
            // Any other lane value reports zero for both, which never triggers an advance.
            m_fDistance = 0;
            m_fDot = 0;
        }
    }
}
