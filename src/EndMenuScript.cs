/*
 * Shows the results after a level: text sized to the screen, a star display from
 * FileReadWrite.Evaluate3Stars, and the time, position and correct-answer count, re-read each
 * frame from the PlayerSettingsScript found by object name. Back saves the result and updates the
 * total star count before returning to scene 1, while Restart reloads the last level's scene. Both
 * wait one second so the click sound and shine can play.
 */
using UnityEngine;
using System.Collections;

public class EndMenuScript : MonoBehaviour 
{
	private const float m_fFONTRATE = 0.10f;

	private PlayerSettingsScript m_cPsScript;

	private RaycastHit m_rcHit;
	private Ray m_rRay;

	private bool m_bPlaySound;
	private int m_nFontSize = 12;
	private float m_fTimeRemaining = 8f;

	public GameObject[] m_goNoStars;
	public AudioClip m_acMenuAudio;
	public Animator m_animShine;
	public GUIText m_guiTimeText;
	public GUIText m_guiPositionText;
	public GUIText m_guiCorrectText;

	void Awake()
	{
		//	PLAYER SETTINGS SCRIPT
		m_cPsScript = GameObject.Find("PlayerSettingsObject").GetComponent<PlayerSettingsScript>();

		int nScreenHeight = Screen.height;
		// Font size is a tenth of the screen height, truncated: a 720-pixel screen gives 72.
		m_nFontSize = (int)(m_fFONTRATE * nScreenHeight);	//	set font to around 32

		m_guiTimeText.fontSize = m_guiCorrectText.fontSize = m_guiPositionText.fontSize = m_nFontSize;

		m_guiTimeText.transform.localPosition = new Vector3(0.49f, 0.600f, 0.5f);
		m_guiPositionText.transform.localPosition = new Vector3(0.52f, 0.500f, 0.5f);
		m_guiCorrectText.transform.localPosition = new Vector3(0.55f, 0.400f, 0.5f);

		int count = FileReadWrite.Evaluate3Stars(m_cPsScript.m_nNumOfCorrect, m_cPsScript.m_nLastLevelNum);
		Debug.Log(count);

		// A count of n disables the renderers of the first n m_goNoStars objects; any other count
		// leaves all of them drawn.
		switch(count)
		{
			case 1:
				m_goNoStars[0].renderer.enabled = false;
				break;
			case 2:
				for(int i = 0; i <= 1; i++)
				m_goNoStars[i].renderer.enabled = false;
				break;
			case 3:
				for(int i = 0; i <= 2; i++)
				m_goNoStars[i].renderer.enabled = false;
				break;
		}

		m_bPlaySound = m_cPsScript.m_bSoundOn;
	}

	// Update is called once per frame
	void Update () 
	{
		m_guiTimeText.text = m_cPsScript.m_nFinalTime;
		m_guiPositionText.text = m_cPsScript.m_nFinalPosition.ToString();
		m_guiCorrectText.text = m_cPsScript.m_nNumOfCorrect.ToString();

		if(Input.GetMouseButtonDown(0))
		{
			m_rRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(m_rRay, out m_rcHit))
			{
				switch(m_rcHit.transform.name)
				{
					case "BackButton":
						// Data is saved only on Back; Restart leaves without writing anything.
						FileReadWrite.SaveGameData(m_cPsScript.m_nGradeSelectionNum, m_cPsScript.m_nLastLevelNum, m_cPsScript.m_fFinalTimeNum, m_cPsScript.m_nNumOfCorrect);
						FileReadWrite.SetTotalStarCount();
					
						m_animShine.gameObject.transform.position =  new Vector3(m_rcHit.transform.position.x , m_rcHit.transform.position.y , -2.1f);
						m_animShine.gameObject.SetActive(true);
						PlaySounds(0);
						StartCoroutine("Back");	
						break;
					case "RestartButton":
						m_animShine.gameObject.transform.position =  new Vector3(m_rcHit.transform.position.x, m_rcHit.transform.position.y , -2.1f);
						m_animShine.gameObject.SetActive(true);
						PlaySounds(0);
						StartCoroutine("Restart");	
						break;
				}
			}
		}
	}

	void PlaySounds(int num)
	{
		if(m_cPsScript.m_bSoundOn)
		{
			audio.PlayOneShot(m_acMenuAudio);
		}
	}

	private IEnumerator Back()
	{
		yield return new WaitForSeconds(1f);

		Application.LoadLevel(1);
	}

	private IEnumerator Restart()
	{
		yield return new WaitForSeconds(1f);

		// Adds 9 to m_nLastLevelNum for the scene index: last level 2 loads scene 11.
		Application.LoadLevel(m_cPsScript.m_nLastLevelNum + 9);
	}
}
