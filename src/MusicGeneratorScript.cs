using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Picks one of the first two tracks at random and loops it, starting and stopping with the music
/// setting and the pause state.
/// </summary>
public class MusicGeneratorScript : MonoBehaviour
{
    //Script Tagging
    PlayerSettingsScript m_cPsScript;
    GameManagerScript m_cGameManager;

    public List<AudioClip> m_acSoundTracks;

    private bool soundStop, resetSound;
    // Use this for initialization

    void Start()
    {
        // The upper bound of Random.Range(int, int) is exclusive, so m_acSoundTracks needs at
        // least two entries.
        int nRand = Random.Range(0, 2);
        audio.loop = true;
        audio.clip = m_acSoundTracks[nRand];
        m_cPsScript = GameObject.FindGameObjectWithTag("PlayerSettings").GetComponent<PlayerSettingsScript>();
        m_cGameManager = GameManagerScript.Instance;
    }

    // Update is called once per frame
    void Update()
    {
        if (m_cPsScript.m_bMusicOn && !m_cGameManager.m_bGamePaused)
        {
            // resetSound makes Play and Stop fire only on a state change. Calling Play every frame
            // would restart the track.
            if(!resetSound)
            {
                audio.Play();
                resetSound = true;
            }
        }
        else
        {
            if (resetSound)
            {
                audio.Stop();
                resetSound = false;
            }
        }

    }
}
