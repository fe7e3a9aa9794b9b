/*
 * Turns main-menu clicks, found by raycasting from the mouse, into scene loads: each button moves
 * the shine over itself and, through PlayerSounds, loads its scene one second later, while Exit
 * quits the application after the same delay. Start leads to the practice scene until
 * FileReadWrite reports the tutorial complete.
 */
using UnityEngine;
using System.Collections;

public class MainMenu : MonoBehaviour 
{
	private PlayerSettingsScript m_cPlayerSettings;
	
	private RaycastHit m_rcHit;
	private Ray m_rRay;

	public GameObject m_goPractice;
	public AudioClip m_acButtonPressed;
	public Animator m_animShine;

	// Use this for initialization
	void Start () 
	{
		m_cPlayerSettings = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();
		
		Debug.Log(FileReadWrite.IsTutorialComplete());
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
			case "StartButton":
				// Until the tutorial is complete, Start shines over the practice button and loads
				// scene 4, the same as Practice; after that it loads scene 6.
				if(!FileReadWrite.IsTutorialComplete())
				{
					m_animShine.gameObject.transform.position =  new Vector3(m_goPractice.transform.position.x, m_goPractice.transform.position.y, -2.1f);
					m_animShine.gameObject.SetActive(true);
					PlayerSounds(4);
				}
				else
				{
					m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
					m_animShine.gameObject.SetActive(true);
					PlayerSounds(6);
				}
				break;
			case "PracticeButton":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				PlayerSounds(4);
				break;
			case "OptionsButton":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				PlayerSounds(2);
				break;
			case "PitCrewButton":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				PlayerSounds(3);
				break;
			case "ExitButton":
				m_animShine.gameObject.transform.position =  new Vector3(hit.transform.position.x, hit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				Debug.Log("Exiting program!");
				StartCoroutine("WaitForSoundsExit");	
				break;
		}
	}

	/// <summary>
	/// The sound is optional, but the delayed load always starts; num goes through StartCoroutine's
	/// one-argument string form to WaitForSound as the scene index.
	/// </summary>
	public void PlayerSounds(int num)
	{
		if(m_cPlayerSettings.m_bSoundOn)
		{
			audio.PlayOneShot(m_acButtonPressed);
		}

		StartCoroutine("WaitForSound", num);	
	}

	private IEnumerator WaitForSound(int num)
	{
		yield return new WaitForSeconds(1f);

		Application.LoadLevel(num);
	}

	private IEnumerator WaitForSoundsExit()
	{
		yield return new WaitForSeconds(1f);
		
		Application.Quit();
	}
}
