/*
 * When a trigger is entered, matches the other collider's object name, Stop1 to Stop7, and tells
 * the TutorialMode on the main camera to halt the race and jump to a set tutorial step. Every stop
 * except Stop1 also sets its timer to 10. Stop3 turns m_bTurnCar on and Stop5 turns it off; other
 * names are ignored.
 */
using UnityEngine;

public class TutorialHelper : MonoBehaviour {

	public GameObject[]		m_goStopObjects;

	private TutorialMode	m_cTutorialMode;

	// Use this for initialization
	void Start () {
		// Needs an object tagged MainCamera that carries a TutorialMode; it is looked up once
		// here.
		m_cTutorialMode = GameObject.FindGameObjectWithTag ("MainCamera").GetComponent<TutorialMode> ();
	}

	void OnTriggerEnter(Collider other)
	{
		switch (other.transform.name) {
		case "Stop1":
			// Stop1 sets no timer, so m_fTime keeps whatever value TutorialMode already holds.
			m_cTutorialMode.m_bStopRace = true;
			m_cTutorialMode.m_nTutorialCount = 1;
			break;
		case "Stop2":
			m_cTutorialMode.m_bStopRace = true;
			m_cTutorialMode.m_nTutorialCount = 4;
			m_cTutorialMode.m_fTime = 10f;
			break;
		case "Stop3":
			m_cTutorialMode.m_bStopRace = true;
			m_cTutorialMode.m_nTutorialCount = 6;
			m_cTutorialMode.m_fTime = 10f;
			m_cTutorialMode.m_bTurnCar = true;
			break;
		case "Stop4":
			m_cTutorialMode.m_bStopRace = true;
			m_cTutorialMode.m_nTutorialCount = 7;
			m_cTutorialMode.m_fTime = 10f;
			break;
		case "Stop5":
			m_cTutorialMode.m_bStopRace = true;
			m_cTutorialMode.m_nTutorialCount = 10;
			m_cTutorialMode.m_fTime = 10f;
			m_cTutorialMode.m_bTurnCar = false;
			break;
		case "Stop6":
			m_cTutorialMode.m_bStopRace = true;
			m_cTutorialMode.m_nTutorialCount = 11;
			m_cTutorialMode.m_fTime = 10f;
			break;
		case "Stop7":
			m_cTutorialMode.m_bStopRace = true;
			m_cTutorialMode.m_nTutorialCount = 12;
			m_cTutorialMode.m_fTime = 10f;
			break;
		}

	}
}
