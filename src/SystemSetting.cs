/*
 * Keeps three quality settings, plus music and sound switches, in PlayerPrefs. Load reads them
 * into the static fields and into AudioMgr. The window's Start shows the current values. Music and
 * sound clicks are saved at once, while the popup choices are written back only in OnDestroy when
 * the window closes.
 */
using UnityEngine;
using LitJson;

public class SystemSetting : MonoBehaviour
{
    /// <summary>
    /// Saved as ints: Height is 0 and Normal is 1, so a missing key reads as Height.
    /// </summary>
    public enum Set
    {
        Height,
        Normal,
    }
    public UILabel lblPlayerId;
    public UILabel areaname;
    public UIPopupList sceneSet;
    public UIPopupList modelSet;
    public UIPopupList effectSet;
    public  UIButton musicBtn;
    public  UIButton musicOffBtn;
    public  UIButton soundBtn;
    public  UIButton soundOffBtn;

    public static Set scene;
    public static Set model;
    public static Set effect;
    public static void Load()
    {
        scene = (Set)PlayerPrefs.GetInt("sceneset", 0);
        model = (Set)PlayerPrefs.GetInt("modelset", 0);
        effect = (Set)PlayerPrefs.GetInt("effset", 0);
        // Music and sound default to on (1) when nothing has been saved.
        AudioMgr.Inst.EnableMusic = PlayerPrefs.GetInt("openmusic", 1) == 1;
        AudioMgr.Inst.EnableSound = PlayerPrefs.GetInt("opensound", 1) == 1;
    }
    
    public static void Create()
    {
        TalsaRiaMgr.CreateWindow("UIs/SystemSetting/SystemSettingWin");
    }

    void Start()
    {
        EventDelegate.Add(musicBtn.onClick, OnClickMusic);
        EventDelegate.Add(musicOffBtn.onClick, OnClickMusic);
        EventDelegate.Add(soundBtn.onClick, OnClickSound);
        EventDelegate.Add(soundOffBtn.onClick, OnClickSound);
        musicBtn.gameObject.SetActive(AudioMgr.Inst.EnableMusic);
        musicOffBtn.gameObject.SetActive(!AudioMgr.Inst.EnableMusic);
        soundBtn.gameObject.SetActive(AudioMgr.Inst.EnableSound);
        soundOffBtn.gameObject.SetActive(!AudioMgr.Inst.EnableSound);
        // Popup entries are matched by localized text: string -55 for Height and -56 for Normal.
        // OnDestroy compares against the same strings.
        switch (scene)
        {
            case Set.Normal:
                sceneSet.value = DataMgr.GetString(-56);
                break;
            case Set.Height:
                sceneSet.value = DataMgr.GetString(-55);
                break;
        }
        switch (model)
        {
            case Set.Normal:
                modelSet.value = DataMgr.GetString(-56);
                break;
            case Set.Height:
                modelSet.value = DataMgr.GetString(-55);
                break;
        }
        switch (effect)
        {
            case Set.Normal:
                effectSet.value = DataMgr.GetString(-56);
                break;
            case Set.Height:
                effectSet.value = DataMgr.GetString(-55);
                break;
        }
        lblPlayerId.text = GameMgr.GamePlayer.UID.ToString();
        areaname.text = Message.areaName;
    }

    /// <summary>
    /// Flips music, saves the new value, swaps the on/off buttons, and plays or pauses the music to
    /// match.
    /// </summary>
    void OnClickMusic()
    {
        AudioMgr.Inst.EnableMusic = !AudioMgr.Inst.EnableMusic;
        PlayerPrefs.SetInt("openmusic", AudioMgr.Inst.EnableMusic ? 1 : 0);
        musicBtn.gameObject.SetActive(AudioMgr.Inst.EnableMusic);
        musicOffBtn.gameObject.SetActive(!AudioMgr.Inst.EnableMusic);
        if (AudioMgr.Inst.EnableMusic)
        {
            GameMusic.Play();
        }
        else
        {
            GameMusic.Pause();
        }
    }

    void OnClickSound()
    {
        AudioMgr.Inst.EnableSound = !AudioMgr.Inst.EnableSound; 
        PlayerPrefs.SetInt("opensound", AudioMgr.Inst.EnableSound ? 1 : 0);
        soundBtn.gameObject.SetActive(AudioMgr.Inst.EnableSound);
        soundOffBtn.gameObject.SetActive(!AudioMgr.Inst.EnableSound);
    }

    /// <summary>
    /// If a popup value matches neither string, the static keeps its previous value and that value
    /// is saved again.
    /// </summary>
    void OnDestroy()
    {
        if (sceneSet.value == DataMgr.GetString(-55))
            scene = Set.Height;
        else if (sceneSet.value == DataMgr.GetString(-56))
            scene = Set.Normal;
        PlayerPrefs.SetInt("sceneset", (int)scene);

        if (modelSet.value == DataMgr.GetString(-55))
            model = Set.Height;
        else if (modelSet.value == DataMgr.GetString(-56))
            model = Set.Normal;
        PlayerPrefs.SetInt("modelset", (int)model);

        if (effectSet.value == DataMgr.GetString(-55))
            effect = Set.Height;
        else if (effectSet.value == DataMgr.GetString(-56))
            effect = Set.Normal;
        PlayerPrefs.SetInt("effset", (int)effect);
    }
}
