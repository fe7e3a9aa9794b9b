/*
 * Toggles the shared sound and music flags from clickable on and off buttons, keeping local copies
 * in step with PlayerSettingsScript and repainting the buttons through CheckButtons in Start and
 * after every click. Back plays its clip, shows the shine and leaves for scene 1 after a delay.
 */
using UnityEngine;
using System.Collections;

public class OptionsMenu : MonoBehaviour 
{
	private PlayerSettingsScript m_cPsScript;

	private RaycastHit m_rcHit;
	private Ray m_rRay;

	private bool m_bMusicOn = true;
	private bool m_bSoundOn = true;

	public GameObject[] m_goSoundButtons;
	public GameObject[] m_goMusicButtons;
	public Animator m_animShine;
	public AudioClip[] m_acSFXS;
	public Material[] m_MatTextures;

	// Use this for initialization
	void Start () 
	{
		m_cPsScript = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();

		m_bSoundOn = m_cPsScript.m_bSoundOn;
		m_bMusicOn = m_cPsScript.m_bMusicOn;
		CheckButtons();
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(Input.GetMouseButtonDown(0))
		{
			m_rRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			
			if(Physics.Raycast(m_rRay, out m_rcHit))
			{
				switch(m_rcHit.transform.name)
				{
					case "Back":
						if(m_bSoundOn)
						{
							audio.PlayOneShot(m_acSFXS[1]);
						}
						
						m_animShine.gameObject.SetActive(true);
						StartCoroutine("WaitForSound", 1);	
						break;
					case "MusicOn":
						m_bMusicOn = true;
						
						if(m_bSoundOn)
							audio.PlayOneShot(m_acSFXS[0]);
						
						m_cPsScript.m_bMusicOn = true;
						break;
					case "MusicOff":
						m_bMusicOn = false;

						if(m_bSoundOn)
							audio.PlayOneShot(m_acSFXS[0]);
						
						m_cPsScript.m_bMusicOn = false;
						break;
					case "SoundOff":
						// Turning sound off plays no click, while turning it on plays one with no
						// check, since sound is on by then.
						m_bSoundOn = false;
						m_cPsScript.m_bSoundOn = false;
						break;
					case "SoundOns":	
						m_bSoundOn = true;
						audio.PlayOneShot(m_acSFXS[0]);
						m_cPsScript.m_bSoundOn = true;
						break;
				}
			}
			
			// Runs on every click, hit or miss, as well as once in Start.
			CheckButtons();
		}
	}

	/// <summary>
	/// Each flag picks one of two material pairs: sound buttons use entries 0 to 3 and music
	/// buttons 4 to 7, so m_MatTextures needs eight. With sound on, button 0 gets material 0 and
	/// button 1 gets material 2.
	/// </summary>
	private void CheckButtons()
	{
		if(m_bSoundOn)
		{
			m_goSoundButtons[0].renderer.material = m_MatTextures[0];
			m_goSoundButtons[1].renderer.material = m_MatTextures[2];
		}
		else
		{
			m_goSoundButtons[0].renderer.material = m_MatTextures[1];
			m_goSoundButtons[1].renderer.material = m_MatTextures[3];
		}
		
		if(m_bMusicOn)
		{
			m_goMusicButtons[0].renderer.material = m_MatTextures[4];
			m_goMusicButtons[1].renderer.material = m_MatTextures[6];
		}
		else
		{
			m_goMusicButtons[0].renderer.material = m_MatTextures[5];
			m_goMusicButtons[1].renderer.material = m_MatTextures[7];
		}
	}

	private IEnumerator WaitForSound(float time)
	{
		yield return new WaitForSeconds(time);
		
		Application.LoadLevel(1);
	}
}
