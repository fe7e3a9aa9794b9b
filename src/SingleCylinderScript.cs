/*
 * Each checkpoint tube keeps an operator string that follows its tag, set in Start and again
 * whenever a group raises onSetCheckpointColor. The first trigger contact scores a right or wrong
 * answer, asks for a new equation and advances to the next checkpoint. The bIsColliding flag then
 * blocks further scoring until the group is activated again. Every frame the texture scrolls and
 * the emissive power is set by colour.
 */
using UnityEngine;

public class SingleCylinderScript : MonoBehaviour
{
    public float m_fStepVal = 0.025f;
    public float m_fStep;
    private float m_fBlueEmitStrength = 4.0f;
    private float m_fGreenEmitStrength = 3.0f;
    public bool bIsColliding;
    public string m_szOperator;
    private HUDScript m_cHUDScript;
    private CheckpointManagerScript m_cCheckpointManagerScript;
    private MathEquationManagerScript m_cMathEquationManagerScript;

    void Start()
    {
        // The event is static, so the handler is removed in OnDestroy so the event keeps no
        // reference to a destroyed tube.
        CheckpointGroupScript.onSetCheckpointColor += SetCylinderOperator;
        m_cHUDScript = GameObject.FindGameObjectWithTag("HUD").GetComponent<HUDScript>();
        m_cCheckpointManagerScript = GameObject.FindGameObjectWithTag("CheckpointManager").GetComponent<CheckpointManagerScript>();
        m_cMathEquationManagerScript = GameObject.FindGameObjectWithTag("EquationManager").GetComponent<MathEquationManagerScript>();
        switch (gameObject.tag)
        {
            case "RedCheckpoint":
                {
                    m_szOperator = " - ";
                }
                break;
            case "GreenCheckpoint":
                {
                    m_szOperator = " + ";
                }
                break;
            case "BlueCheckpoint":
                {
                    m_szOperator = " × ";
                }
                break;
        }
    }

    /// <summary>
    /// OnTriggerStay fires on every physics step during contact, so the flag makes each tube score
    /// at most once per activation. The answer is compared before GenerateNewEquation is called,
    /// and the flag is set after ActivateNextCheckpoint returns.
    /// </summary>
    void OnTriggerStay(Collider other)
    {
        if (!bIsColliding)
        {
            if (MathEquationManagerScript.m_szCurrentRightAnswer == m_szOperator)
                m_cHUDScript.UpdateRightAnswerCount();
            else
                m_cHUDScript.UpdateWrongAnswerCount();
            m_cMathEquationManagerScript.GenerateNewEquation();
            m_cCheckpointManagerScript.ActivateNextCheckpoint();
            bIsColliding = true;
        }
    }

    void Update()
    {
		// m_fStep rises by 0.025 a frame and resets to zero after about 40 frames, which loops the
		// offset.
		if (m_fStep < 1)
	        m_fStep += m_fStepVal;
		else
			m_fStep = 0.0f;

        renderer.material.SetTextureOffset("_MainTex", new Vector2(0.0f, -m_fStep));
        renderer.material.SetTextureOffset("_EmissiveTex", new Vector2(0.0f, -m_fStep));

        // Green tubes use power 3, and every other tag uses 4.
        if (gameObject.tag == "GreenCheckpoint")
            renderer.material.SetFloat("_EmissivePower", m_fGreenEmitStrength);
        else
            renderer.material.SetFloat("_EmissivePower", m_fBlueEmitStrength);
    }

    void OnDestroy()
    {
        CheckpointGroupScript.onSetCheckpointColor -= SetCylinderOperator;
    }

    public void SetCylinderOperator()
    {
        switch (gameObject.tag)
        {
            case "RedCheckpoint":
                {
                    m_szOperator = " - ";
                }
                break;
            case "GreenCheckpoint":
                {
                    m_szOperator = " + ";
                }
                break;
            case "BlueCheckpoint":
                {
                    m_szOperator = " × ";
                }
                break;
        }
    }

    /// <summary>
    /// Group activation calls this so the trigger can score once more.
    /// </summary>
    public void SetIsCollidingFalse()
    {
        bIsColliding = false;
    }
}
