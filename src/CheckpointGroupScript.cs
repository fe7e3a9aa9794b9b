/*
 * A checkpoint group colours each child tube as an operator, with red for " - ", green for " + "
 * and blue for " × ". It makes sure one tube carries the current right answer and raises
 * onSetCheckpointColor so the tubes refresh their operator. At spawn only "Checkpoint0" is shown,
 * and its operators are passed to the HUD as cheat lanes. ActivateGroup and ActivateDeactivate
 * repeat the answer check, the event and the HUD update when a group is shown again, and they also
 * reset each tube's collision flag.
 */
using UnityEngine;

public class CheckpointGroupScript : MonoBehaviour
{
	public static CheckpointGroupScript Instance;
    public int numOperators = 3;
    public int numTubes = 2;
	public Material m_MaterialRed;
	public Material m_MaterialGreen;
	public Material m_MaterialBlue;
	private HUDScript m_cHUDScript;
	private PlayerSettingsScript m_cPlayerSettingsScript;
	
	public delegate void Delegate();
	public static event Delegate onSetCheckpointColor; 
    
    void Awake()
    {
		m_cPlayerSettingsScript = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();

		// Grades 4 and up use three operator codes, which adds blue " × ", and lower grades use
		// only red and green.
		if(m_cPlayerSettingsScript.m_nGradeSelectionNum >= 4)
		{
			numOperators = 3;
		}
		else
		{
			numOperators = 2;
		}
		
        // The operator codes are 0, 1 and 2, mapped by the switch below to red, green and blue.
        System.Collections.Generic.List<int> availableOperators = new System.Collections.Generic.List<int>();
        for (int i = 0; i < numOperators; i++)
            availableOperators.Add(i);

        
        foreach (Transform child in transform)
        {
            // Each child gets a code picked at random from the list, and the switch sets its
            // material and tag from that code.
            int randomOperator = Random.Range(0, availableOperators.Count);
            switch (availableOperators[randomOperator])
            {
                case 0:
                    child.renderer.material = m_MaterialRed;
                    child.tag = "RedCheckpoint";
                    break;
                case 1:
                    child.renderer.material = m_MaterialGreen;
                    child.tag = "GreenCheckpoint";
                    break;
                case 2:
                    child.renderer.material = m_MaterialBlue;
                    child.tag = "BlueCheckpoint";
                    break;
            }
            availableOperators.Remove(randomOperator);
        }
    }

	void Start ()
	{		
		// Each group counts itself in Start. CheckpointManagerScript resets the count in its Awake
		// and wraps checkpoint numbers with it.
		CheckpointManagerScript.numCheckpoints++;
		m_cHUDScript = GameObject.FindGameObjectWithTag("HUD").GetComponent<HUDScript>();		

		string curr = string.Empty;
		// If the answer string matches none of the three cases, curr stays empty, no child
		// matches, and the fallback switch below changes nothing.
		switch (MathEquationManagerScript.m_szCurrentRightAnswer)
		{
			case " - ":
			curr = "RedCheckpoint";
			break;
			case " + ":
			curr = "GreenCheckpoint";
			break;
			case " × ":
			curr = "BlueCheckpoint";
			break;
		}
		
		// run once at spawn
		bool AnswerExists = false;
		foreach (Transform child in transform)
		{
			if(child.tag == curr)
			{
				AnswerExists = true;
				break;
			}
		}

		if(AnswerExists == false)
		{
			// If no tube shows the right answer, the child at a random index in 0..numTubes-1 is
			// recoloured to it. With numTubes 2 that is child 0 or child 1.
			int randomLaneSelect = Random.Range(0, numTubes);
			int count = 0;
			foreach(Transform child in transform)
			{
				if(count == randomLaneSelect)
				{
					switch(MathEquationManagerScript.m_szCurrentRightAnswer)
					{
						case " - ":
							child.renderer.material = m_MaterialRed;
							child.tag = "RedCheckpoint";
						break;
						case " + ":
							child.renderer.material = m_MaterialGreen;
							child.tag = "GreenCheckpoint";
						break;
						case " × ":
							child.renderer.material = m_MaterialBlue;
							child.tag = "BlueCheckpoint";
						break;
					}
				}
				count++;
			}
		}
				
		// Subscribers are the tubes' SetCylinderOperator. The null check covers the case where
		// none has subscribed yet.
		if (onSetCheckpointColor != null)
		   onSetCheckpointColor();
			
		
		if(transform.name == "Checkpoint0")
		{
			// The array holds two entries, one per child tube. An entry stays null if its child
			// has none of the three tags, and the HUD receives the second child's operator first.
			string[] cheatLanes = new string[2];
			int count = 0;
			
			foreach (Transform child in transform)
			{	
				child.gameObject.SetActive(true);
				switch(child.tag)
				{
					case "RedCheckpoint":
					{
						cheatLanes[count] = "-";
					}
					break;
					case "GreenCheckpoint":
					{
						cheatLanes[count] = "+";
					}
					break;
					case "BlueCheckpoint":
					{
						cheatLanes[count] = "x";
					}
					break;
				}
				count++;
			}
			m_cHUDScript.SetCheatLanes(cheatLanes[1], cheatLanes[0]);
		}
		else
		{
			foreach (Transform child in transform) // disable any extra checkpoints
			{
				child.gameObject.SetActive(false);
			}
		}
    }

	public void DeActivateGroup()
    {
        foreach (Transform child in transform) // disable any extra checkpoints
        {
            child.gameObject.SetActive(false);
        }
    }

    /// <summary>
    /// This follows the same answer check and event as Start. It also clears each tube's collision
    /// flag so its trigger can score again.
    /// </summary>
    public void ActivateGroup()
    {	
		string curr = string.Empty;
		switch (MathEquationManagerScript.m_szCurrentRightAnswer)
		{
			case " - ":
			curr = "RedCheckpoint";
			break;
			case " + ":
			curr = "GreenCheckpoint";
			break;
			case " × ":
			curr = "BlueCheckpoint";
			break;
		}
		
		bool AnswerExists = false;
		foreach (Transform child in transform)
		{
			if(child.tag == curr)
			{
				AnswerExists = true;
				break;
			}
		}

		if(AnswerExists == false)
		{
			int randomLaneSelect = Random.Range(0, numTubes);
			int count = 0;
			foreach(Transform child in transform)
			{
				if(count == randomLaneSelect)
				{
					switch(MathEquationManagerScript.m_szCurrentRightAnswer)
					{
						case " - ":
							child.renderer.material = m_MaterialRed;
							child.tag = "RedCheckpoint";
						break;
						case " + ":
							child.renderer.material = m_MaterialGreen;
							child.tag = "GreenCheckpoint";
						break;
						case " × ":
							child.renderer.material = m_MaterialBlue;
							child.tag = "BlueCheckpoint";
						break;
					}
				}
				count++;
			}
		}
				
		if (onSetCheckpointColor != null)
		   onSetCheckpointColor();
		
	    string[] cheatLanes = new string[2];
        int laneIndex = 0;
        
		foreach (Transform child in transform)
        {	
			child.gameObject.SetActive(true);
			child.gameObject.GetComponent<SingleCylinderScript>().SetIsCollidingFalse();
			switch(child.tag)
			{
				case "RedCheckpoint":
				{
					cheatLanes[laneIndex] = "-";
				}
				break;
				case "GreenCheckpoint":
				{
					cheatLanes[laneIndex] = "+";
				}
				break;
				case "BlueCheckpoint":
				{
					cheatLanes[laneIndex] = "x";
				}			
				break;
        	}
			laneIndex++;
		}
		m_cHUDScript.SetCheatLanes(cheatLanes[1], cheatLanes[0]);
    }
	
    /// <summary>
    /// Only the group named curr is hidden and only the group named next is shown. Every other
    /// group ignores the call, and if both names are equal only the hide branch runs.
    /// </summary>
    public void ActivateDeactivate(string curr, string next)
	{
		if(this.gameObject.name == curr)
		{
			foreach (Transform child in transform) // disable any extra checkpoints
			{
				child.gameObject.SetActive(false);
			}
		}
		else if (this.gameObject.name == next)
		{
			string currentAnswerTag = string.Empty;
			switch (MathEquationManagerScript.m_szCurrentRightAnswer)
			{
				case " - ":
				currentAnswerTag = "RedCheckpoint";
				break;
				case " + ":
				currentAnswerTag = "GreenCheckpoint";
				break;
				case " × ":
				currentAnswerTag = "BlueCheckpoint";
				break;
			}
			
			bool AnswerExists = false;
			foreach (Transform child in transform)
			{
				if(child.tag == currentAnswerTag)
				{
					AnswerExists = true;
					break;
				}
			}
			
			if(AnswerExists == false)
			{
				int randomLaneSelect = Random.Range(0, numTubes);
				int count = 0;
				foreach(Transform child in transform)
				{
					if(count == randomLaneSelect)
					{
						switch(MathEquationManagerScript.m_szCurrentRightAnswer)
						{
							case " - ":
								child.renderer.material = m_MaterialRed;
								child.tag = "RedCheckpoint";
							break;
							case " + ":
								child.renderer.material = m_MaterialGreen;
								child.tag = "GreenCheckpoint";
							break;
							case " × ":
								child.renderer.material = m_MaterialBlue;
								child.tag = "BlueCheckpoint";
							break;
						}
					}
					count++;
				}
			}
			
			if (onSetCheckpointColor != null)
			   onSetCheckpointColor();
				
			string[] cheatLanes = new string[2];
			int laneIndex = 0;
			
			foreach (Transform child in transform)
			{	
				child.gameObject.SetActive(true);
				child.gameObject.GetComponent<SingleCylinderScript>().SetIsCollidingFalse();
				switch(child.tag)
				{
					case "RedCheckpoint":
					{
						cheatLanes[laneIndex] = "-";
					}
					break;
					case "GreenCheckpoint":
					{
						cheatLanes[laneIndex] = "+";
					}
					break;
					case "BlueCheckpoint":
					{
						cheatLanes[laneIndex] = "x";
					}
					break;
				}
				laneIndex++;
			}
			m_cHUDScript.SetCheatLanes(cheatLanes[1], cheatLanes[0]);
		}
	}
}
