/*
 * Fades in a splash graphic for about 4.3 seconds, then swaps it for a title graphic and loads
 * scene 1 after a further 5 seconds. The fade raises grey and alpha together by 0.2 per second, so
 * after 4.3 s they reach about 0.86, not 1.
 */
using UnityEngine;

public class SplashScreenScript : MonoBehaviour {

	public GameObject	m_goSplashScreenGraphic;
	public GameObject 	m_goTitleScreenGraphin;

	private float		m_fTimeRemaining = 4.3f;

	private float		m_fColorValue;
	/// <summary>
	/// False during the splash phase and true during the title phase; m_fTimeRemaining is reused as
	/// the timer for both.
	/// </summary>
	private bool		m_bSecondSecne;


	// Use this for initialization
	void Awake () {
		m_goSplashScreenGraphic.renderer.material.color = new Color (m_fColorValue, m_fColorValue, m_fColorValue, m_fColorValue);
		m_goTitleScreenGraphin.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
		if (!m_bSecondSecne) {
			if (m_fTimeRemaining > 0f) {
				m_fTimeRemaining -= Time.deltaTime;
				if (m_fColorValue < 1f) {
					m_fColorValue += 0.2f * Time.deltaTime;
				}
			} else {
				m_bSecondSecne = true;
				m_fTimeRemaining = 5f;
				m_goSplashScreenGraphic.SetActive (false);
				m_goTitleScreenGraphin.SetActive (true);
			}
			m_goSplashScreenGraphic.renderer.material.color = new Color (m_fColorValue, m_fColorValue, m_fColorValue, m_fColorValue);
		} else {
			if (m_fTimeRemaining > 0) {
				m_fTimeRemaining -= Time.deltaTime;
			} else {
				Application.LoadLevel(1);
			}
		}
	}
}
