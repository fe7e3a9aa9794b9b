/*
 * Scrolls a set of text objects upward in a loop, and when Back is clicked, shows the shine, plays
 * the engine sound if sound is on, and returns to scene 1 one second later.
 */
using UnityEngine;
using System.Collections;

public class PitcrewScript : MonoBehaviour 
{
	private PlayerSettingsScript m_cPsScript;

	private RaycastHit m_rcHit;
	private Ray m_rRay;

	public GameObject[] m_goTextObjects;
	public Animator m_animShine;
	public AudioClip m_engineSound;

	// Use this for initialization
	void Awake () 
	{
		m_cPsScript = GameObject.Find("PlayerSettingsObject").GetComponent<PlayerSettingsScript>();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			m_rRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(m_rRay, out m_rcHit))
			{
				if(m_rcHit.transform.name == "BackButton")
				{
					m_animShine.gameObject.transform.position =  new Vector3(m_rcHit.transform.position.x , m_rcHit.transform.position.y , -2.3f);
					m_animShine.gameObject.SetActive(true);
					PlaySounds(0);
				}		
			}
		}

		//	move text up, wrapping back to the bottom
		foreach(GameObject obj in m_goTextObjects)
		{
			// Objects rise 0.75 units per second until y reaches 10, then jump to -10; the 20-unit
			// climb takes about 27 seconds per loop.
			if(obj.transform.position.y < 10)
			{
				obj.transform.position += Vector3.up * 0.75f * Time.deltaTime;
			}
			else 
			{
				obj.transform.position = new Vector3(obj.transform.position.x, -10, obj.transform.position.z);
			}
		}		
	}

	/// <summary>
	/// The delayed return always starts, whatever the sound setting.
	/// </summary>
	void PlaySounds(int num)
	{
		if(m_cPsScript.m_bSoundOn)
		{
			audio.PlayOneShot(m_engineSound);
		}
		StartCoroutine("Back");
	}

	private IEnumerator Back()
	{
		yield return new WaitForSeconds(1f);
		
		Application.LoadLevel(1);
	}
}
