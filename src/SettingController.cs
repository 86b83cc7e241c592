/*
 * Runs the settings popup. On start it sets the labels by system language, picks which buttons
 * show based on whether the menu scene is active, and loads the stored sound, music and vibration
 * values from the shared Singleton into sliders. Slider callbacks write each change straight back
 * through the Singleton. The Escape key, the close button and the main-menu button all start the
 * same 0.4 s shrink-and-fade, and when the fade completes CallbackShowOff resets timeScale, clears
 * the Singleton's option-popup flag, hides the window and, after the main-menu button, loads the
 * menu scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

using DG.Tweening;


public class SettingController : MonoBehaviour
{
    public SoundsController SC_Sounds;

    public GameObject GO_Panel;
    public GameObject GO_Window;
    private Singleton S_Singleton;

    private float fSoundVolume;
    private float fMusicVolume;
    private bool bVibration;

    public Slider S_SoundVolume;
    public Slider S_MusicVolume;
    public Slider S_Vibration;

    public GameObject GO_Close;
    public GameObject GO_Main;
    public GameObject GO_Close2;
    
    public Text Txt_SoundVolume;
    public Text Txt_MusicVolume;
    public Text Txt_Vibration;
    public Text Txt_Close;
    public Text Txt_Main;
    public Text Txt_Close2;

    /// <summary>
    /// Set only by OnClickMainMenu and read in CallbackShowOff once the fade ends, so the scene
    /// change waits for the close animation.
    /// </summary>
    bool bMainMenu = false;


    // Use this for initialization
    void Start()
    {
        S_Singleton = Singleton.instance;

        InitLanguage();

        // In the menu scene only GO_Close stays visible; in any other scene GO_Close is hidden and
        // the main-menu and second close buttons remain.
        if (SceneManager.GetActiveScene().name == "02.Menu")
        {
            GO_Main.SetActive(false);
            GO_Close2.SetActive(false);
        }
        else
        {
            GO_Close.SetActive(false);
        }

        // Must run after S_Singleton is assigned, since LoadConfig reads every value from it.
        LoadConfig();
    }

    private void OnDestroy()
    {
        S_Singleton = null;
        SC_Sounds = null;

        GO_Panel = null;
        GO_Window = null;
        S_SoundVolume = null;
        S_MusicVolume = null;
        S_Vibration = null;

        GO_Close = null;
        GO_Main = null;
        GO_Close2 = null;

        Txt_SoundVolume = null;
        Txt_MusicVolume = null;
        Txt_Vibration = null;
        Txt_Close = null;
        Txt_Main = null;
        Txt_Close2 = null;
    }

    private void OnEnable()
    {
        GO_Panel.SetActive(true);
    }

    private void OnDisable()
    {
        GO_Panel.SetActive(false);
    }

    // Update is called once per frame
    void Update()
    {
        // Escape is only handled while the Singleton's option-popup flag is set; CallbackShowOff
        // clears that flag when the fade finishes.
        if (S_Singleton.GetShowOptionPopup())
        {
            if(Input.GetKeyDown(KeyCode.Escape))
            {
                SC_Sounds.PlayBack();
                
                // SetUpdate(true) runs both tweens on unscaled time, so they still play while
                // Time.timeScale is 0; only the fade's OnComplete calls CallbackShowOff.
                GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);          
                GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(() => CallbackShowOff()).SetUpdate(true);                
            }
        }
    }

    void InitLanguage()
    {
        string sLanguage = Application.systemLanguage.ToString();
        // Compares the SystemLanguage enum name; every language other than Korean and Japanese
        // gets the English labels.
        if (sLanguage.Equals("Korean"))
        {
            Txt_SoundVolume.text = "효과음 볼륨";
            Txt_MusicVolume.text = "음악 볼륨";
            Txt_Vibration.text = "진동";
            Txt_Close.text = "닫기";
            Txt_Close2.text = "닫기";
            Txt_Main.text = "메인화면";
        }
        else if (sLanguage.Equals("Japanese"))
        {
            Txt_SoundVolume.text = "効果音ボリューム";
            Txt_MusicVolume.text = "音楽ボリューム";
            Txt_Vibration.text = "振動";
            Txt_Close.text = "閉じる";
            Txt_Close2.text = "閉じる";
            Txt_Main.text = "メイン画面";
        }
        else
        {
            Txt_SoundVolume.text = "Sound Effect Volume";
            Txt_MusicVolume.text = "Music Volume";
            Txt_Vibration.text = "Vibration";
            Txt_Close.text = "Close";
            Txt_Close2.text = "Close";
            Txt_Main.text = "Main";
        }
    }

    void LoadConfig()
    {
        fSoundVolume = S_Singleton.GetSoundVolume();
        fMusicVolume = S_Singleton.GetMusicVolume();
        bVibration = S_Singleton.GetVibration();

        S_SoundVolume.value = fSoundVolume;
        S_MusicVolume.value = fMusicVolume;
        // The vibration slider acts as a switch: 1 means on, 0 means off.
        if (bVibration)
        {
            S_Vibration.value = 1;
        }
        else
        {
            S_Vibration.value = 0;
        }
    }

    public void Slider_SoundVolume()
    {
        fSoundVolume = S_SoundVolume.value;

        S_Singleton.SetSoundVolume(fSoundVolume);
    }

    public void Slider_MusicVolume()
    {
        fMusicVolume = S_MusicVolume.value;

        S_Singleton.SetMusicVolume(fMusicVolume);
    }

    public void Slider_Vibration()
    {
        // Only a value of exactly 1 counts as on; any other value, such as 0.5, stores false.
        if (S_Vibration.value == 1)
        {
            bVibration = true;
        }
        else
        {
            bVibration = false;
        }

        S_Singleton.SetVibration(bVibration);
    }

    /// <summary>
    /// Unlike OnClickClose, no back sound plays here, and the music stops at once while the scene
    /// load waits for the fade to complete.
    /// </summary>
    public void OnClickMainMenu()
    {
        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(()=>CallbackShowOff()).SetUpdate(true);

        S_Singleton.StopMusic();

        bMainMenu = true;
    }

    public void OnClickClose()
    {
        SC_Sounds.PlayBack();
        
        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(()=>CallbackShowOff()).SetUpdate(true);
    }

    public void CallbackShowOff()
    {
        // Restores normal game speed, since the game time may have been paused while the popup was
        // open.
        Time.timeScale = 1f;
        
        S_Singleton.SetShowOptionPopup(false);

        GO_Window.SetActive(false);

        if(bMainMenu)
        {
            SceneManager.LoadScene("02.Menu");
        }
    }  
}
