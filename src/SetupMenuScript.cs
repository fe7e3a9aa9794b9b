/*
 * Drives a three-step pre-race menu by mouse clicks. A raycast from the main camera finds the
 * clicked object, and that object's name, read against the current step in m_nStepCounter, picks
 * the action. Step 0 chooses a grade, step 1 picks a player car and then an opponent car from a
 * wrapping carousel, and step 2 picks a track and day or night before PreRaceSetup loads a scene.
 * Back buttons undo part of the current step. Grade, track, car and day choices are kept in public
 * fields, and Instance exposes the most recently awakened menu.
 */
using UnityEngine;

public class SetupMenuScript : MonoBehaviour {
	
	/// <summary>
	/// Assigned in Awake, so it points at whichever instance woke last.
	/// </summary>
	public static SetupMenuScript 	Instance;
	private RaycastHit				m_rcHit;
	private Ray						m_rRay;
	/// <summary>
	/// 0 is grade choice, 1 is car choice and 2 is track choice; both Update and HitReturn branch
	/// on it.
	/// </summary>
	private int						m_nStepCounter;
	/// <summary>
	/// Within step 1 this is 0 before the player car is picked, 1 after it, and 2 once the opponent
	/// is picked too.
	/// </summary>
	private int						m_nCarSelectCounter;
	public GameObject				m_goCarSelect;
	public GameObject				m_goGradeSelect;
	public GameObject				m_goTrackSelect;
	public GameObject				m_goMainCarPlane;
	public GameObject				m_goPlayerPlane;
	public GameObject				m_goOppPlane;
	public GameObject				m_goVSText;
	public GameObject				m_goTrackPicPlane;
	public GameObject				m_goCarSelectButton;
	public GameObject				m_goCarReadyButton;
	public GameObject				m_goTrackSelectButton;
	public GameObject				m_goDayPlane;
	public GameObject				m_goNightPlane;
	public GameObject				m_goTrackReadyButton;
	public AudioClip				m_acButtonPressed;
	public Texture[]				m_texaCarPictures;
	public Texture[]				m_texaFirstGradeTracks;
	public Texture[]				m_texaDayNight;
	public int						m_nTrackCounter;
	public int						m_nGradeCounter;
	public bool						m_bDayRace = true;
	/// <summary>
	/// Index of the car shown in the carousel; the arrows move it and Update wraps it into 0..15
	/// before it is used as a texture index.
	/// </summary>
	public int						m_nMainCarNum;
	public int						m_nPlayerCarNum;
	public int						m_nOppCarNum;

		// Use this for initialization
	void Awake () {
		Instance = this;
		// Grade selection is the first panel shown; the other panels are expected to start
		// inactive.
		m_goGradeSelect.SetActive (true);
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetMouseButtonDown (0)) {
			// Only objects with colliders can be hit, and the hit object's name serves as the
			// button identity.
			m_rRay = Camera.main.ScreenPointToRay (Input.mousePosition);
			if(Physics.Raycast (m_rRay, out m_rcHit)){
				HitReturn (m_rcHit.transform.name, m_rcHit.transform);
			}
		}
		// Wrapping happens before the texture lookup, so an arrow press never indexes outside
		// 0..15. For example, RightArrow at 15 gives 16, which wraps to 0 in the same frame.
		if (m_nStepCounter == 1) {
			CountClipping();
			m_goMainCarPlane.renderer.material.mainTexture = m_texaCarPictures[m_nMainCarNum];
		}
	}

	/// <summary>
	/// Wraps the carousel index over a fixed range of 0..15, set independently of the length of
	/// m_texaCarPictures.
	/// </summary>
	void CountClipping()
	{
		if(m_nMainCarNum > 15)
		{
			m_nMainCarNum = 0;
		}
		else if(m_nMainCarNum < 0)
		{
			m_nMainCarNum = 15;
		}
	}

	/// <summary>
	/// Only the branch for the current step handles a click, so a name such as "LeftArrow" or
	/// "BackButton" does different things in different steps. hitTransform is not read.
	/// </summary>
	void HitReturn(string name, Transform hitTransform)
	{	
		switch (m_nStepCounter) {
		case 0:
			switch (name) {
			// The five grade buttons differ only in the grade index, 0 to 4, that they store
			// before moving on to car choice.
			case "FirstGrade":
				m_nGradeCounter = 0;
				m_goGradeSelect.SetActive (false);
				m_goCarSelect.SetActive (true);
				audio.PlayOneShot(m_acButtonPressed);
				m_nStepCounter += 1;
				break;
			case "SecondGrade":
				m_nGradeCounter = 1;
				m_goGradeSelect.SetActive (false);
				m_goCarSelect.SetActive (true);
				audio.PlayOneShot(m_acButtonPressed);
				m_nStepCounter += 1;
				break;
			case "ThirdGrade":
				m_nGradeCounter = 2;
				m_goGradeSelect.SetActive (false);
				m_goCarSelect.SetActive (true);
				audio.PlayOneShot(m_acButtonPressed);
				m_nStepCounter += 1;
				break;
			case "ForthGrade":
				m_nGradeCounter = 3;
				m_goGradeSelect.SetActive (false);
				m_goCarSelect.SetActive (true);
				audio.PlayOneShot(m_acButtonPressed);
				m_nStepCounter += 1;
				break;
			case "FifthGrade":
				m_nGradeCounter = 4;
				m_goGradeSelect.SetActive (false);
				m_goCarSelect.SetActive (true);
				audio.PlayOneShot(m_acButtonPressed);
				m_nStepCounter += 1;
				break;
			case "BackButton":
				// Leaves the menu for scene 1 without resetting any step state.
				Application.LoadLevel (1);
				break;
			}
			break;
		case 1:
			switch (name) {
			case "SelectButton":
				// The first Select fixes the player car and the second fixes the opponent. A third
				// click does nothing, because the counter stays at 2 until Back is pressed or the
				// step changes.
				if(m_nCarSelectCounter == 0){
					m_goPlayerPlane.SetActive (true);
					m_goPlayerPlane.renderer.material.mainTexture = m_texaCarPictures [m_nMainCarNum];
					m_nPlayerCarNum = m_nMainCarNum;
					m_goVSText.SetActive (true);
					audio.PlayOneShot(m_acButtonPressed);
					m_nCarSelectCounter += 1;
				}
				else if(m_nCarSelectCounter == 1){
					m_goOppPlane.SetActive (true);
					// The opponent can be the same car as the player, since the same carousel
					// index is copied again.
					m_nOppCarNum = m_nMainCarNum;
					m_goOppPlane.renderer.material.mainTexture = m_texaCarPictures [m_nMainCarNum];
					m_nCarSelectCounter += 1;
					audio.PlayOneShot(m_acButtonPressed);
					m_goCarSelectButton.SetActive (false);
					m_goCarReadyButton.SetActive(true);
				}
				break;
			case "BackButton":
				// Back unwinds one sub-step. With no car chosen it returns to grade choice;
				// otherwise it hides the last chosen car and lowers the counter by one.
				if(m_nCarSelectCounter == 0){
					m_nStepCounter = 0;
					m_goCarSelect.SetActive (false);
					m_goGradeSelect.SetActive (true);
				}
				else if(m_nCarSelectCounter == 1){
					m_goPlayerPlane.SetActive (false);
					m_goVSText.SetActive (false);
					m_nCarSelectCounter = 0;
				}
				else if(m_nCarSelectCounter == 2){
					m_goOppPlane.SetActive (false);
					m_nCarSelectCounter = 1;
					m_goCarSelectButton.SetActive (true);
					m_goCarReadyButton.SetActive(false);
				}
				break;
			case "LeftArrow":
				m_nMainCarNum -= 1;
				break;
			case "RightArrow":
				m_nMainCarNum += 1;
				break;
			// The ready button is switched on in this script only when the opponent is chosen and
			// the counter reaches 2.
			case "ReadyButton":
				m_goCarSelect.SetActive (false);
				m_goTrackSelect.SetActive (true);
				audio.PlayOneShot(m_acButtonPressed);
				m_nStepCounter += 1;
				break;
			}
			break;
		case 2:
			switch (name){
			case "LeftArrow":
				m_nTrackCounter -= 1;
				break;
			case "RightArrow":
				m_nTrackCounter += 1;
				break;
			case "TrackSelectButton":
				m_goTrackSelectButton.SetActive (false);
				m_goTrackReadyButton.SetActive (true);
				audio.PlayOneShot(m_acButtonPressed);
				break;
			case "StartButton":
				audio.PlayOneShot(m_acButtonPressed);
				PreRaceSetup();
				break;
			// Going back from track choice clears both cars and the track index and returns to the
			// start of car choice, instead of restoring the previous sub-step.
			case "BackButton":
				m_goTrackSelectButton.SetActive(true);
				m_goTrackReadyButton.SetActive(false);
				m_goTrackSelect.SetActive(false);
				m_goCarSelect.SetActive(true);
				m_nCarSelectCounter = 0;
				m_goCarSelectButton.SetActive(true);
				m_goCarReadyButton.SetActive(false);
				m_goPlayerPlane.SetActive(false);
				m_goVSText.SetActive(false);
				m_goOppPlane.SetActive(false);
				m_nTrackCounter = 0;
				m_nStepCounter -= 1;
				break;
			case "Day":
				m_bDayRace = true;
				break;
			case "Night":
				m_bDayRace = false;
				break;
			}
			// Runs after every step-2 click, including Back, which has already dropped the step to
			// 1. Only grade 0 wraps the track index and refreshes the picture. For example, with 4
			// tracks, RightArrow at 3 gives 4, which wraps to 0.
			if(m_nGradeCounter == 0){
				if(m_nTrackCounter > m_texaFirstGradeTracks.Length - 1){
					m_nTrackCounter = 0;
				}
				else if(m_nTrackCounter < 0){
					m_nTrackCounter = m_texaFirstGradeTracks.Length - 1;
				}
				m_goTrackPicPlane.renderer.material.mainTexture = m_texaFirstGradeTracks [m_nTrackCounter];
			}

			// Day and night select different pairs of textures, 1 and 2 or 0 and 3, so
			// m_texaDayNight needs at least four entries.
			if(m_bDayRace){
				m_goDayPlane.renderer.material.mainTexture = m_texaDayNight[1];
				m_goNightPlane.renderer.material.mainTexture = m_texaDayNight[2];
			}
			else{
				m_goDayPlane.renderer.material.mainTexture = m_texaDayNight[0];
				m_goNightPlane.renderer.material.mainTexture = m_texaDayNight[3];
			}
			break;
		}
	}
	
	/// <summary>
	/// Maps grade-0 track indices 0 to 3 to scenes 7 to 10; any other index loads nothing.
	/// </summary>
	void FirstGradeTracks(){
		switch (m_nTrackCounter) {
		case 0:
			Application.LoadLevel(7);
			break;
		case 1:
			Application.LoadLevel(8);
			break;
		case 2:
			Application.LoadLevel(9);
			break;
		case 3:
			Application.LoadLevel(10);
			break;
		}
	}
	/// <summary>
	/// Tracks 0 and 1 of grade 1 load scenes 11 and 12; the rest only log the grade and track,
	/// counted from 1.
	/// </summary>
	void SecondGradeTracks(){
		switch (m_nTrackCounter) {
		case 0:
			Application.LoadLevel(11);
			break;
		case 1:
			Application.LoadLevel(12);
			break;
		case 2:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 3:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 4:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		}
	}
	/// <summary>
	/// Every track index 0 to 4 here only logs the request and loads no scene; the same holds for
	/// the grade-3 and grade-4 methods below.
	/// </summary>
	void ThirdGradeTracks(){
		switch (m_nTrackCounter) {
		case 0:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 1:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 2:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 3:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 4:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		}
	}
	void ForthGradeTracks(){
		switch (m_nTrackCounter) {
		case 0:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 1:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 2:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 3:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 4:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		}
	}
	void FifthGradeTracks(){
		switch (m_nTrackCounter) {
		case 0:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 1:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 2:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 3:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		case 4:
			print ("We want grade level " + (m_nGradeCounter + 1) + " track " + (m_nTrackCounter + 1));
			break;
		}
	}

	/// <summary>
	/// Dispatches on grade index 0 to 4; any other grade does nothing. It runs on StartButton
	/// whatever the state of the track select button.
	/// </summary>
	void PreRaceSetup()
	{
		switch (m_nGradeCounter) {
		case 0:
			FirstGradeTracks ();
			break;
		case 1:
			SecondGradeTracks ();
			break;
		case 2:
			ThirdGradeTracks ();
			break;
		case 3:
			ForthGradeTracks ();
			break;
		case 4:
			FifthGradeTracks ();
			break;
		}
	}
}
