/*
 * Toggles game sound from a button, using whether the close sprite is enabled as the muted state.
 * Each click flips the global AudioListener volume between 0 and 1 and saves it through LocalData.
 */
using UnityEngine;
/// <summary>
/// 音效
/// </summary>
public class TalsaRiaSoundScript : MonoBehaviour
{
    public UIButton soundbtn;
    public UISprite close;

    GameObject soundObj;
    public static void Create()
    {
        TalsaRiaMgr.CreateWindow("UIs/MainScreen/Sound");
    }
    void Start()
    {
        EventDelegate.Add(soundbtn.onClick, SoundUIClick);
        // Only a volume of exactly 0 counts as muted, so a volume of 0.5 shows as on.
        if (AudioListener.volume == 0)
        {
            close.enabled = true;
        }
        else
        {
            close.enabled = false;
        }
    }

    void SoundUIClick()
    {
        if (close.enabled)
        {
            AudioListener.volume = 1;
            LocalData.SaveSoundState(1);
            OpenSoundLabel();
        }
        else
        {
            AudioListener.volume = 0;
            LocalData.SaveSoundState(0);
            CloseSoundLabel();
        }

    }

    void OpenSoundLabel()
    {
        close.enabled = false;
    }

    void CloseSoundLabel()
    {
        close.enabled = true;
    }

}
