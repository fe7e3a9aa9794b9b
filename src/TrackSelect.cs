/*
 * Runs a picker over 15 tracks. Start reads the player's total stars, unlocks each track whose
 * star threshold is met, and shows the first track's picture, lock and earned stars. Clicks found
 * by raycast move the track index, set the day or night choice in the shared PlayerSettingsScript,
 * or start a coroutine that plays a sound and then loads the chosen track or exits. Update notices
 * a changed index and redraws the picture and stars once per change.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TrackSelect : MonoBehaviour {

	public GameObject[]		m_goTrackDayNight;
	public GameObject[]		m_goNoStars;
	public AudioClip[]		m_acMenuAudio;
	public Material[]		m_maTypeRaceTexture;
	public Texture[]		m_taTrackPics;
	public GameObject		m_goTrackPlane;
	public GameObject		m_goLock;
	public Animator			m_animShine;
	public GUIText			m_guiStarsCollected;
	public GUIText			m_guiLockNumber;
	
	private PlayerSettingsScript m_cPlayerSettings;
	
	private RaycastHit		m_rcHit;
	private Ray				m_rRay;
	private bool			m_bPlaySound = true;
	private bool			m_bChangedRaceType;
	private bool[]			m_bUnlocked;
	/// <summary>
	/// Stars needed to unlock each track; tracks 0 to 2 need none.
	/// </summary>
	private int[] 			m_nStarCountHolder;
	private int[]			m_nTrackStars;
	private int[]			m_nNumOfRightAnswers;
	private int				m_nGradeCounter;
	private int				m_nTrackselectNum;
	/// <summary>
	/// Last index drawn; Update compares against it so that a redraw happens only after a change.
	/// </summary>
	private int				m_nLastTrackNum;
	private int				m_nStarCount;
	private int				m_nTrackStarCount;

	// Use this for initialization
	void Start () {
		m_cPlayerSettings = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();
		m_bPlaySound = m_cPlayerSettings.m_bSoundOn;
		m_nGradeCounter = m_cPlayerSettings.m_nGradeSelectionNum;
		m_cPlayerSettings.m_bDayRace = true;
		FileReadWrite.SetTotalStarCount ();
		m_nStarCount = FileReadWrite.m_nTotalStars;

		m_guiStarsCollected.text = m_nStarCount.ToString ();

		m_bUnlocked = new bool[15];
		m_nNumOfRightAnswers = new int[15];
		m_nStarCountHolder = new int[15];
		m_nStarCountHolder [0] = 0;
		m_nStarCountHolder [1] = 0;
		m_nStarCountHolder [2] = 0;
		m_nStarCountHolder [3] = 5;
		m_nStarCountHolder [4] = 8;
		m_nStarCountHolder [5] = 10;
		m_nStarCountHolder [6] = 12;
		m_nStarCountHolder [7] = 15;
		m_nStarCountHolder [8] = 17;
		m_nStarCountHolder [9] = 20;
		m_nStarCountHolder [10] = 22;
		m_nStarCountHolder [11] = 24;
		m_nStarCountHolder [12] = 26;
		m_nStarCountHolder [13] = 29;
		m_nStarCountHolder [14] = 32;

		// Unlock state comes from the star total read once here, so stars earned later take effect
		// only when this scene starts again.
		for (int i = 0; i < m_taTrackPics.Length; i++) {
			if(m_nStarCount >= m_nStarCountHolder[i])
			{
				m_bUnlocked[i] = true;
			}
			else
			{
				m_bUnlocked[i] = false;
			}
		}
		float[,] inF = FileReadWrite.GetGameData ();

		GetTrackPic ();
		GetStars ();
	}
	
	// Update is called once per frame
	void Update () {
		// All three no-star markers are shown again first, because GetStars only hides markers.
		// GetTrackPic wraps the index before it is copied, so a step past 14 is recorded as 0. A
		// click handled later in the same frame is drawn on the next frame.
		if (m_nTrackselectNum != m_nLastTrackNum) {
			for(int i = 0; i < 3; i++)
			{
				m_goNoStars[i].renderer.enabled = true;
			}
			GetTrackPic ();
			m_nLastTrackNum = m_nTrackselectNum;
			GetStars ();
		}

		if (Input.GetMouseButtonDown (0)) {
			m_rRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast (m_rRay, out m_rcHit)){
				HitReturn (m_rcHit.transform.name);
			}
		}
	}

	void ChangeRaceType(int num)
	{
		if (num == 0) {
			m_goTrackDayNight[0].renderer.material = m_maTypeRaceTexture[0];
			m_goTrackDayNight[1].renderer.material = m_maTypeRaceTexture[3];
			m_cPlayerSettings.m_bDayRace = true;
		}
		else {
			m_goTrackDayNight[0].renderer.material = m_maTypeRaceTexture[1];
			m_goTrackDayNight[1].renderer.material = m_maTypeRaceTexture[2];
			m_cPlayerSettings.m_bDayRace = false;
		}
	}
	void HitReturn(string hitName)
	{
		switch (hitName) {
		case "ArrowLeft":
			m_nTrackselectNum -= 1;
			PlaySounds(0);
			break;
		case "ArrowRight":
			m_nTrackselectNum += 1;
			PlaySounds(0);
			break;
		case "Day":
			ChangeRaceType(0);
			PlaySounds(0);
			break;
		case "Night":
			ChangeRaceType(1);
			PlaySounds(0);
			break;
		case "Start":
			// A locked track ignores Start.
			if(m_bUnlocked[m_nTrackselectNum])
			{
				// The track's scene is its index plus 9; WaitToLoad loads this saved scene.
				m_cPlayerSettings.m_nTrackSelectionNum = m_nTrackselectNum + 9;
				// The shine effect is placed at the clicked button's x and y, at depth -2.1.
				m_animShine.gameObject.transform.position = new Vector3(m_rcHit.transform.position.x, m_rcHit.transform.position.y, -2.1f);
				m_animShine.gameObject.SetActive(true);
				PlaySounds(1);
				// Loading waits for the length of the confirm clip, even when sound is off.
				StartCoroutine("WaitToLoad");
			}
			break;
		case "Back":
			m_animShine.gameObject.transform.position = new Vector3(m_rcHit.transform.position.x, m_rcHit.transform.position.y, -2.1f);
			m_animShine.gameObject.SetActive(true);
			PlaySounds(1);
			StartCoroutine("WaitToExit");
			break;
		}
	}
	void GetTrackPic()
	{

		// Wraps over a fixed range of 0..14, set independently of the length of m_taTrackPics.
		if (m_nTrackselectNum > 14) {
			m_nTrackselectNum = 0;
		}
		else if (m_nTrackselectNum < 0) {
			m_nTrackselectNum = 14;
		}
		m_goTrackPlane.renderer.material.mainTexture = m_taTrackPics [m_nTrackselectNum];

		if (!m_bUnlocked [m_nTrackselectNum]) {
			m_goLock.SetActive(true);
			// A locked track shows how many stars it needs.
			m_guiLockNumber.text = m_nStarCountHolder [m_nTrackselectNum].ToString ();
		}
		else{
			m_goLock.SetActive(false);
		}
	}
	void GetStars()
	{
		// The stored float is truncated to int before being rated; Evaluate3Stars also receives
		// the track index.
		float[,] inF = FileReadWrite.GetGameData ();
		// Row 5 + grade of the saved data holds this track's correct count for the chosen grade,
		// which is converted to a 0-3 star rating.
		m_nTrackStarCount = FileReadWrite.Evaluate3Stars ((int)inF [m_nGradeCounter + 5, m_nTrackselectNum], m_nTrackselectNum);
		Debug.Log (inF [m_nGradeCounter + 5, m_nTrackselectNum]);

		// Each earned star hides one no-star marker, counting up from index 0; a rating of 0 hides
		// none.
		switch (m_nTrackStarCount) {
		case 0:
			break;
		case 1:
			m_goNoStars[0].renderer.enabled = false;
			break;
		case 2:
			for(int i = 0; i <= 1; i++)
			{
				m_goNoStars[i].renderer.enabled = false;
			}
			break;
		case 3:
			for(int i = 0; i <= 2; i++)
			{
				m_goNoStars[i].renderer.enabled = false;
			}
			break;
		}
	}

	void PlaySounds(int num)
	{
		if (m_bPlaySound) {
			// The sound setting is read once in Start.
			audio.PlayOneShot (m_acMenuAudio [num]);
		}
	}
	IEnumerator WaitToLoad()
	{
		yield return new WaitForSeconds(m_acMenuAudio[1].length);
		Application.LoadLevel(m_cPlayerSettings.m_nTrackSelectionNum);
	}

	IEnumerator WaitToExit()
	{
		yield return new WaitForSeconds (1f);
		// Back always goes to scene 7.
		Application.LoadLevel (7);
	}
}
