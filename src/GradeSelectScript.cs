/*
 * Lets the player pick one of five grades, numbered 0 to 4, and checks it against the grade stored
 * in PlayerPrefs. A grade click records the choice in PlayerSettingsScript and, through
 * SetGradeLevel, goes straight on to scene 7 when it equals the stored grade, or opens the second
 * background when it differs. From that background, Select stores the new grade, clears saved game
 * data through FileReadWrite.ResetGameData and moves on to scene 7, while Back closes it. With no
 * grade selected, Back returns to scene 1 after one second.
 */
using UnityEngine;
using System.Collections;

public class GradeSelectScript : MonoBehaviour 
{
	private PlayerSettingsScript m_cPlayerSettings;

	private RaycastHit m_rcHit;
	private Ray m_rRay;
	/// <summary>
	/// Set by a grade click and cleared when Back closes the second background; Select acts only
	/// while it is set.
	/// </summary>
	private bool m_bSelectedGrade;

	public GameObject m_goSecondBackground;
	public AudioClip m_acButtonPressed;
	public Animator m_animShine;

	// Use this for initialization
	void Start () 
	{
		m_cPlayerSettings = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();
		m_goSecondBackground.SetActive(false);
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			m_rRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(m_rRay, out m_rcHit))
			{
				HitReturn(m_rcHit.transform, m_rcHit.transform.name);
			}
		}
	}

	private void HitReturn(Transform hit, string hitName)
	{
		switch(hitName)
		{
			case "First":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				m_cPlayerSettings.m_nGradeSelectionNum = 0;
				m_bSelectedGrade = true;
				break;
			case "Second":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				m_cPlayerSettings.m_nGradeSelectionNum = 1;
				m_bSelectedGrade = true;
				break;
			case "Third":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				m_cPlayerSettings.m_nGradeSelectionNum = 2;
				m_bSelectedGrade = true;
				break;
			case "Forth":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				m_cPlayerSettings.m_nGradeSelectionNum = 3;
				m_bSelectedGrade = true;
				break;
			case "Fifth":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				m_cPlayerSettings.m_nGradeSelectionNum = 4;
				m_bSelectedGrade = true;
				break;
			case "Back":
				// The flag is cleared here, so the check after the switch skips SetGradeLevel for
				// this click; only the grade buttons reach that call.
				if(m_bSelectedGrade)
				{
					m_goSecondBackground.SetActive(false);
					m_bSelectedGrade = false;
				}
				else
				{
					m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
					m_animShine.gameObject.SetActive(true);
					StartCoroutine("WaitForSound1");
				}	
				break;
			case "SelectButton":
				if(m_bSelectedGrade)
				{
					m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, hit.transform.position.z - 0.1f);
					m_animShine.gameObject.SetActive(true);
					// ResetCount plays the sound and starts WaitForSound itself, so SetGradeLevel
					// below is skipped.
					PlayerPrefs.SetInt("Grade", m_cPlayerSettings.m_nGradeSelectionNum);
					ResetCount();					
					return;
				}
				break;
		}

		// Runs after every click while a grade is selected, including the Back case, not only the
		// grade buttons.
		if(m_bSelectedGrade)
			SetGradeLevel();
	}

	public void SetGradeLevel()
	{
		// PlayerPrefs.GetInt returns 0 for a missing key, so with nothing stored yet, grade 0 goes
		// straight to scene 7 while grades 1 to 4 open the second background.
		if(PlayerPrefs.GetInt("Grade") != m_cPlayerSettings.m_nGradeSelectionNum)	//	if grade has changed reset player prefrences
		{
			m_goSecondBackground.SetActive(true);
			m_animShine.gameObject.SetActive(false);
		}
		else
		{
			PlayerSounds();
			StartCoroutine("WaitForSound");	
		}
	}

	public void PlayerSounds()
	{
		if(m_cPlayerSettings.m_bSoundOn)
		{
			audio.PlayOneShot(m_acButtonPressed);
		}
	}

	private void ResetCount()
	{
		FileReadWrite.ResetGameData();
		PlayerSounds();
		StartCoroutine("WaitForSound");	
	}

	private IEnumerator WaitForSound()
	{
		yield return new WaitForSeconds(1f);
		
		Application.LoadLevel(7);
	}

	private IEnumerator WaitForSound1()
	{
		yield return new WaitForSeconds(1f);
		
		Application.LoadLevel(1);
	}
}
