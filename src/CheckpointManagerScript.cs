/*
 * The manager tracks which numbered checkpoint group is active, starting at 0, and finds groups by
 * the name "Checkpoint" plus their number. ActivateNextCheckpoint hides the current group, shows
 * the next one and wraps around using the count the groups build in their Start. CheckLane reports
 * whether a lane of the current group holds the tube matching the current right answer.
 */
using UnityEngine;

public class CheckpointManagerScript : MonoBehaviour
{
    public static int numCheckpoints;
    public GameObject[] checkpoints;
    private int currentCheckpoint;
	public static CheckpointManagerScript Instance = null;

	void Awake()
	{
		Instance = this;
		numCheckpoints = 0;
        checkpoints = GameObject.FindGameObjectsWithTag("CheckpointGroup2");
	}

    public void ActivateNextCheckpoint()
    {
        string curr = "Checkpoint" + currentCheckpoint.ToString();
        // With 4 groups and current 3, next is (3 + 1) % 4 = 0.
        int nextCheckpointNumber = (currentCheckpoint + 1) % numCheckpoints;
        string next = "Checkpoint" + nextCheckpointNumber.ToString();

        CheckpointGroupScript temp = GameObject.Find(curr).GetComponent<CheckpointGroupScript>();
        temp.DeActivateGroup();
        temp = GameObject.Find(next).GetComponent<CheckpointGroupScript>();
        temp.ActivateGroup();
        currentCheckpoint = nextCheckpointNumber;
    }

    public bool CheckLane(int laneNum)
    {
        GameObject currentCheckpointGroup = GameObject.Find("Checkpoint" + currentCheckpoint.ToString());
        // GetComponentsInChildren puts the group itself at index 0, so when the tubes have no
        // children of their own they sit at 1 and 2. The swap moves "RightTube" to index 2, making
        // lane 0 the other tube and lane 1 the right tube.
        Transform[] ttChildren = currentCheckpointGroup.GetComponentsInChildren<Transform>();

        if (ttChildren[1].transform.name == "RightTube")
        {
            Transform temp = ttChildren[2];
            ttChildren[2] = ttChildren[1];
            ttChildren[1] = temp;
        }
        

        // The result is true only when the lane's colour tag matches the operator of the current
        // right answer.
        if (ttChildren[laneNum+1].tag == "RedCheckpoint" && MathEquationManagerScript.m_szCurrentRightAnswer == " - ")
        {
            
            return true;
        }
        else if (ttChildren[laneNum+1].tag == "GreenCheckpoint" && MathEquationManagerScript.m_szCurrentRightAnswer == " + ")
        {
            
            return true;
        }
        else if (ttChildren[laneNum+1].tag == "BlueCheckpoint" && MathEquationManagerScript.m_szCurrentRightAnswer == " × ")
        {
            return true;
        }
        else
            return false;
    }
}
