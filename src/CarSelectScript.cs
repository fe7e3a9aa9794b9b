/*
 * Runs a two-step car pick: arrow clicks cycle sixteen display cars on a turning pedestal, then
 * Select locks in the player's car and, on a second press, the opponent's, writing each index into
 * the shared PlayerSettingsScript. m_nStepCount holds the state: 0 while picking the player car, 1
 * while picking the opponent, and 2 once both are chosen and Done is shown. Each click is matched
 * by the name of the object a raycast from the mouse hits. Back steps the state down, or at step 0
 * leaves for scene 6 after one second; Done leaves for scene 8 the same way.
 */
using UnityEngine;
using System.Collections;

public class CarSelectScript : MonoBehaviour 
{
	private PlayerSettingsScript m_cPlayerSettings;

	private RaycastHit m_rcHit;
	private Ray m_rRay;

	/// <summary>
	/// Index of the car on show, kept in 0 to 15 by Update, so m_goCarsInScene and
	/// m_textCarTextures need at least 16 entries.
	/// </summary>
	private int m_nCurrentCarCount;
	/// <summary>
	/// Car shown on the last swap; Update compares it with m_nCurrentCarCount to know when to
	/// switch the active scene car.
	/// </summary>
	private int m_nLastCarCount;
	private int m_nStepCount;
	private string m_strHitName = string.Empty;

	public AudioClip[] m_acSoundClips;
	public Animator m_animShine;
	public GameObject[] m_goCarsInScene;
	public GameObject m_goPlayerCar;
	public GameObject m_goAICar;
	public GameObject m_goPedistal;
	public GameObject m_goSelectButton;
	public GameObject m_goDoneButton;
	public Texture[] m_textCarTextures;

	void Awake()
	{
		m_cPlayerSettings = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();
	}

	// Use this for initialization
	void Start () 
	{
		m_goPlayerCar.SetActive(false);
		m_goAICar.SetActive(false);
		// Both counters start at 0, so car 0 is the only one shown until the first arrow click.
		m_goCarsInScene[m_nCurrentCarCount].SetActive(true);
	}
	
	// Update is called once per frame
	void Update () 
	{
		m_goPedistal.transform.Rotate(0f, 0.3f, 0f);

		if(Input.GetMouseButtonDown(0))
		{
			m_rRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			// Cleared before each raycast so a miss matches no case below.
			m_strHitName = string.Empty;

			if(Physics.Raycast(m_rRay, out m_rcHit))
			{
				m_strHitName = m_rcHit.transform.name;
			}

			switch(m_strHitName)
			{
				case "ArrowRight":
					PlayerSounds(0);
					m_nCurrentCarCount += 1;
					break;
				case "ArrowLeft":
					PlayerSounds(0);
					m_nCurrentCarCount -= 1;
					break;
				case "BackButton":
					if(m_nStepCount == 0)
					{
						m_animShine.gameObject.transform.position =  new Vector3(m_rcHit.transform.position.x + 0.06f, m_rcHit.transform.position.y + 0.1f, -4.2f);
						m_animShine.gameObject.SetActive(true);
						PlayerSounds(1);

						StartCoroutine("WaitForExit");	
					}
					else if(m_nStepCount == 1)	//	remove player car and get scene ready to choose opponent or vice versa
					{
						PlayerSounds(0);
						m_nStepCount--;
						m_goPlayerCar.SetActive(false);
					}
					else if(m_nStepCount == 2)	//	bring back select button 
					{
						PlayerSounds(0);
						m_nStepCount--;
						m_goDoneButton.SetActive(false);
						m_goSelectButton.SetActive(true);
						m_goAICar.SetActive(false);
					}
					break;
				case "SelectButton":	//	show empty car from player angle & change obj to show done in its place
					PlayerSounds(0);
					if(m_nStepCount == 0)
					{
						m_goPlayerCar.SetActive(true);
						m_goPlayerCar.renderer.material.mainTexture = m_textCarTextures[m_nCurrentCarCount];
						m_cPlayerSettings.m_nPlayerSelectionNum = m_nCurrentCarCount;

						m_nStepCount += 1;
					}
					else if(m_nStepCount == 1)
					{
						m_goAICar.SetActive(true);
						m_goAICar.renderer.material.mainTexture = m_textCarTextures[m_nCurrentCarCount];
						m_cPlayerSettings.m_nOppSelectionNum = m_nCurrentCarCount;
						m_goSelectButton.SetActive(false);
						m_goDoneButton.SetActive(true);
						m_nStepCount += 1;
					}

					break;
				case "DoneButton":
					m_animShine.gameObject.transform.position =  new Vector3(m_rcHit.transform.position.x - 0.02f, m_rcHit.transform.position.y + 0.04f, -4.1f);
					m_animShine.gameObject.SetActive(true);
					PlayerSounds(1);

					StartCoroutine("WaitForSound");	
					break;
			}

		}

		// Wraps the index after the arrow cases: clicking right at 15 gives 16, which is reset
		// here to 0, and the swap below then hides car 15 and shows car 0.
		if(m_nCurrentCarCount > 15)
		{
			m_nCurrentCarCount = 0;
		}
		else if(m_nCurrentCarCount < 0)
		{
			m_nCurrentCarCount = 15;
		}

		if(m_nLastCarCount != m_nCurrentCarCount)
		{
			m_goCarsInScene[m_nLastCarCount].SetActive(false);
			m_goCarsInScene[m_nCurrentCarCount].SetActive(true);
			m_nLastCarCount = m_nCurrentCarCount;
		}
	}

	/// <summary>
	/// num indexes m_acSoundClips: 0 for arrows and step changes, 1 for leaving the screen; nothing
	/// plays while sound is off.
	/// </summary>
	public void PlayerSounds(int num)
	{
		if(m_cPlayerSettings.m_bSoundOn)
		{
			audio.PlayOneShot(m_acSoundClips[num]);
		}
		
	}

	private IEnumerator WaitForSound()
	{
		yield return new WaitForSeconds(1f);

		Application.LoadLevel(8);
	}

	private IEnumerator WaitForExit()
	{
		yield return new WaitForSeconds(1f);

		Application.LoadLevel(6);
	}
}
