/*
 * Plays one-shot sound effects through audioSr and keeps an on/off setting in the PlayerPrefs key
 * "SoundOn", where a stored 1 means off and any other value means on. 사운드세팅정보확인및초기화 reads the
 * setting at startup. 버튼_사운드조절 toggles it, updates the icon and audioSr's enabled state, saves the
 * value and then plays a click. audioBGM is not touched by these methods.
 */
using UnityEngine;
using UnityEngine.UI;

public class SoundMgr : MonoBehaviour
{
    public Image imgCurSound;

    public AudioSource audioSr;
    public AudioClip clickSound;
    public AudioClip connectAddSound;
    public AudioClip connectMinusSound;
    public AudioClip connectPosAddSound;
    public AudioClip connectCompleteSuccessSound;
    public AudioClip connectCompleteFailedSound;

    public AudioSource audioBGM;

    public Sprite[] spSoundArr = new Sprite[2];

    private bool bSoundOn = true;

    /// <summary>
    /// Each sound type has its own fixed volume scale, and any type not listed plays nothing. When
    /// the setting is off, nothing plays at all.
    /// </summary>
    public void 사운드플레이(em사운드타입 emSound)
    {
        if (bSoundOn)
        {
            switch (emSound)
            {
                case em사운드타입.Click:
                    audioSr.PlayOneShot(clickSound, 0.7f);
                    break;
                case em사운드타입.영역추가:
                    audioSr.PlayOneShot(connectAddSound, 0.5f);
                    break;
                case em사운드타입.영역빼기:
                    audioSr.PlayOneShot(connectMinusSound, 0.7f);
                    break;
                case em사운드타입.거점추가:
                    audioSr.PlayOneShot(connectPosAddSound, 0.8f);
                    break;
                case em사운드타입.게임완료성공:
                    audioSr.PlayOneShot(connectCompleteSuccessSound, 0.9f);
                    break;
                case em사운드타입.게임완료실패:
                    audioSr.PlayOneShot(connectCompleteFailedSound, 1.0f);
                    break;
            }
        }
    }

    public void 사운드세팅정보확인및초기화()
    {
        // GetInt returns 0 for a missing key, so a first launch counts as sound on and writes 0
        // explicitly.
        int saveNum = PlayerPrefs.GetInt("SoundOn");

        if (saveNum == 1)
        {
            bSoundOn = false;
        }
        else if (saveNum != 1)
        {
            PlayerPrefs.SetInt("SoundOn", 0);
            bSoundOn = true;
        }

        사운드세팅(bSoundOn);
    }

    public void 사운드세팅값저장()
    {
        if (bSoundOn == true)
        {
            PlayerPrefs.SetInt("SoundOn", 0);
        }
        else
        {
            PlayerPrefs.SetInt("SoundOn", 1);
        }
    }

    public void 버튼_사운드조절()
    {
        if (bSoundOn == true)
        {
            bSoundOn = false;
        }
        else
        {
            bSoundOn = true;
        }

        사운드세팅(bSoundOn);
        사운드세팅값저장();

        // The toggle has already been applied by this point, so the click is audible only when
        // sound was just turned on.
        사운드플레이(em사운드타입.Click);
    }


    /// <summary>
    /// spSoundArr[0] is shown for on and spSoundArr[1] for off. Disabling audioSr also silences
    /// effects through the component itself, not only through the bSoundOn check.
    /// </summary>
    private void 사운드세팅(bool soundOn)
    {
        if (soundOn == true)
        {
            imgCurSound.sprite = spSoundArr[0];
        }
        else
        {
            imgCurSound.sprite = spSoundArr[1];
        }

        audioSr.enabled = soundOn;
    }
}
