/*
 * Drives the chapter-select popup for chapters 8 to 13. It reads the difficulty and the furthest
 * reached chapter from the shared Singleton, shows one button per unlocked chapter and highlights
 * one of them. Unity runs Awake, then OnEnable, then Start, so the Singleton reference is taken in
 * Awake before OnEnable reads the mode from it. Difficulty clicks write the mode back to the
 * Singleton, and chapter clicks move the highlight by tracking iBeforeSelected. Start, Close and
 * Escape all run the same 0.4-second shrink-and-fade tween; its completion callback clears the
 * popup flag, hides the window and, only after Start, loads the chosen chapter's scene.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Part2Controller.
/// </summary>
public class Part2Controller : MonoBehaviour
{
    /// <summary>
    /// Sinleton.
    /// </summary>
    private Singleton S_Singleton;

    /// <summary>
    /// SoundsController.
    /// </summary>
    public SoundsController SC_Sounds;

    /// <summary>
    /// Panel.
    /// </summary>
    public GameObject GO_Panel;

    /// <summary>
    /// Window.
    /// </summary>
    public GameObject GO_Window;

    /// <summary>
    /// Check1.
    /// </summary>
    public GameObject GO_Check1;

    /// <summary>
    /// Check2.
    /// </summary>
    public GameObject GO_Check2;

    /// <summary>
    /// Check3.
    /// </summary>
    public GameObject GO_Check3;

    /// <summary>
    /// Txt_Easy.
    /// </summary>
    public Text Txt_Easy;

    /// <summary>
    /// Txt_Normal.
    /// </summary>
    public Text Txt_Normal;

    /// <summary>
    /// Txt_Hard.
    /// </summary>
    public Text Txt_Hard;

    /// <summary>
    /// "GO_Button".
    /// </summary>
    public GameObject[] GO_Button;

    /// <summary>
    /// Selected.
    /// </summary>
    public GameObject[] GO_Selected;

    /// <summary>
    /// 난이도
    /// </summary>
    private int iMode;

    /// <summary>
    /// 현재 맥스 챕터
    /// </summary>
    private int iMaxChapter;

    /// <summary>
    /// 이전 선택
    /// </summary>
    private int iBeforeSelected;

    /// <summary>
    /// StartGame?
    /// </summary>
    private bool bStartGame;

    /// <summary>
    /// Ready?
    /// </summary>
    private bool bReady;

    /// <summary>
    /// Ch8.
    /// </summary>
    public Text Txt_Ch8;

    /// <summary>
    /// Ch9.
    /// </summary>
    public Text Txt_Ch9;

    /// <summary>
    /// Ch10.
    /// </summary>
    public Text Txt_Ch10;

    /// <summary>
    /// Ch11.
    /// </summary>
    public Text Txt_Ch11;

    /// <summary>
    /// Ch12.
    /// </summary>
    public Text Txt_Ch12;

    /// <summary>
    /// Ch13.
    /// </summary>
    public Text Txt_Ch13;

    /// <summary>
    /// "Txt_Start".
    /// </summary>
    public Text Txt_Start;

    /// <summary>
    /// Txt_Back.
    /// </summary>
    public Text Txt_Back;

    /// <summary>
    /// 선택 스테이지
    /// </summary>
    private string sChapter = string.Empty;

    /// <summary>
    /// Scene 설정 행위
    /// </summary>
    private void Awake()
    {
        // Must be set here rather than in Start, because OnEnable runs before Start and already
        // calls into S_Singleton.
        S_Singleton = Singleton.instance;
    }

    /// <summary>
    /// Start
    /// </summary>
    private void Start()
    {
        // Modes 0, 1 and 2 switch on the first, second and third check marks; any other value
        // leaves every mark off.
        iMode = S_Singleton.GetMode();

        if (iMode == 0)
        {
            GO_Check1.SetActive(true);
        }
        else if (iMode == 1)
        {
            GO_Check2.SetActive(true);
        }
        else if (iMode == 2)
        {
            GO_Check3.SetActive(true);
        }

        iMaxChapter = S_Singleton.GetMaxChapter();

        // Chapter 13 is the last one this popup lists, so any higher reached chapter is treated as
        // 13. This keeps the slot index at 5 or below for reached chapters of 8 and up.
        if (iMaxChapter > 13)
        {
            iMaxChapter = 13;
        }

        // Gives the slot of the reached chapter inside this part, with 8 mapping to 0 and 13 to 5.
        // For example, 10 % 8 = 2, so buttons 0, 1 and 2 are shown; a stored 20 is first clamped
        // to 13 and gives slot 5.
        int iMaxSlot = iMaxChapter % 8;

        // The bound is inclusive, so the slot of the reached chapter is shown along with every
        // earlier one. GO_Button must hold at least iMaxSlot + 1 entries.
        for (int i  = 0; i <= iMaxSlot; i++)
        {
            GO_Button[i].SetActive(true);
        }

        // Labels are filled once, from the device's system language rather than from any game
        // setting; LoadMaxChapter then sets the starting highlight and stage.
        InitLanguage();
        LoadMaxChapter();
    }

    /// <summary>
    /// Scene 종료
    /// </summary>
    private void OnDestroy()
    {
        // Drops every reference the component holds so nothing keeps the scene objects reachable
        // through this component.
        S_Singleton = null;
        SC_Sounds = null;
        GO_Panel = null;
        GO_Window = null;
        GO_Check1 = null;
        GO_Check2 = null;
        GO_Check3 = null;
        Txt_Easy = null;
        Txt_Normal = null;
        Txt_Hard = null;

        // Repeats the slot arithmetic from Start, so it walks the same entries Start used in
        // GO_Button; GO_Selected must be at least as long.
        int iMaxSlot = iMaxChapter % 8;

        for (int i = 0; i <= iMaxSlot; i++)
        {
            GO_Selected[i] = null;
            GO_Button[i] = null;
        }

        Txt_Ch8 = null;
        Txt_Ch9 = null;
        Txt_Ch10 = null;
        Txt_Ch11 = null;
        Txt_Ch12 = null;
        Txt_Ch13 = null;
        Txt_Start = null;
        Txt_Back = null;
    }

    /// <summary>
    /// OnEnable
    /// </summary>
    private void OnEnable()
    {
        // The panel follows this component's enabled state: it is switched on here and off again
        // in OnDisable.
        GO_Panel.SetActive(true);

        iMode = S_Singleton.GetMode();

        // All three marks are cleared first because the mode may have changed while the popup was
        // hidden; at most one is then switched back on.
        GO_Check1.SetActive(false);
        GO_Check2.SetActive(false);
        GO_Check3.SetActive(false);

        if (iMode == 0)
        {
            GO_Check1.SetActive(true);
        }
        else if (iMode == 1)
        {
            GO_Check2.SetActive(true);
        }
        else if (iMode == 2)
        {
            GO_Check3.SetActive(true);
        }
    }

    /// <summary>
    /// OnDisable
    /// </summary>
    private void OnDisable()
    {
        GO_Panel.SetActive(false);
    }

    /// <summary>
    /// Update
    /// </summary>
    private void Update()
    {
        // Escape only acts while the Singleton reports this popup as shown. It runs the same close
        // sequence as OnClickClose and leaves bStartGame unchanged, so no scene is loaded unless
        // Start was pressed before.
        if (S_Singleton.GetShowListPopup2() == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SC_Sounds.PlayBack();
                // Scale and fade both last 0.4 seconds, but only the fade carries the completion
                // callback, so CallbackShowOff runs once per close sequence.
                GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
                GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff);
            }
        }
    }

    /// <summary>
    /// 게임언어별 텍스트 설정
    /// </summary>
    private void InitLanguage()
    {
        // Application.systemLanguage is an enum, so its name is compared as text; every language
        // other than Korean gets the English labels.
        string sLanguage = Application.systemLanguage.ToString();

        if (sLanguage.Equals("Korean"))
        {
            Txt_Easy.text = "쉬움";
            Txt_Normal.text = "보통";
            Txt_Hard.text = "어려움";

            Txt_Ch8.text = "8 장. 단검 마스터";
            Txt_Ch9.text = "9 장. 폭탄의 여자";
            Txt_Ch10.text = "10 장. 별이 떨어지다 2";
            Txt_Ch11.text = "11 장. 스파이";
            Txt_Ch12.text = "12 장. 근육공주 vs 근육공주";
            Txt_Ch13.text = "13 장. 피의 역사";

            Txt_Start.text = "시작";
            Txt_Back.text = "뒤로";
        }
        else
        {
            Txt_Easy.text = "Easy";
            Txt_Normal.text = "Normal";
            Txt_Hard.text = "Hard";

            Txt_Ch8.text = "Ch 8. The Dagger Master";
            Txt_Ch9.text = "Ch 9. The Woman of Bomb";
            Txt_Ch10.text = "Ch 10. The Star Falls 2";
            Txt_Ch11.text = "Ch 11. The Spy";
            Txt_Ch12.text = "Ch 12. Muscle Princesses";
            Txt_Ch13.text = "Ch 13. History of Blood";

            Txt_Start.text = "Start";
            Txt_Back.text = "Back";
        }
    }

    /// <summary>
    /// 현재 도달한 맥스 챕터 로드하여 적용
    /// </summary>
    private void LoadMaxChapter()
    {
        // bReady limits this to one run per component, so a later call cannot reset the highlight
        // the player has chosen.
        if(!bReady)
        {
            // Highlights the slot computed the same way as in Start; for example, a reached
            // chapter of 12 gives 12 % 8 = 4.
            iBeforeSelected = iMaxChapter % 8;
            GO_Selected[iBeforeSelected].SetActive(true);

            bReady = true;

            // For chapters 8 to 13 this sets the same slot index again and records the stage as
            // chapter times ten plus one, so 11 becomes 111. Any other value changes neither the
            // selection nor the stage.
            switch (iMaxChapter)
            {
                case 8:
                    iBeforeSelected = 0;
                    S_Singleton.SetStage(81);
                    break;

                case 9:
                    iBeforeSelected = 1;
                    S_Singleton.SetStage(91);
                    break;

                case 10:
                    iBeforeSelected = 2;
                    S_Singleton.SetStage(101);
                    break;

                case 11:
                    iBeforeSelected = 3;
                    S_Singleton.SetStage(111);
                    break;

                case 12:
                    iBeforeSelected = 4;
                    S_Singleton.SetStage(121);
                    break;

                case 13:
                    iBeforeSelected = 5;
                    S_Singleton.SetStage(131);
                    break;

                default:
                    break;
            }
        }  
    }

    /// <summary>
    /// GO_Easy 버튼 클릭 행위
    /// </summary>
    public void OnClickEasy()
    {
        // The mode is written to the Singleton right away, so it is kept there even if the popup
        // is closed without starting.
        SC_Sounds.PlayClick();

        iMode = 0;
        S_Singleton.SetMode(iMode);

        GO_Check1.SetActive(true);
        GO_Check2.SetActive(false);
        GO_Check3.SetActive(false);
    }

    /// <summary>
    /// GO_Normal 버튼 클릭 행위
    /// </summary>
    public void OnClickNormal()
    {
        // Same steps as OnClickEasy, with mode 1 and only the second mark lit.
        SC_Sounds.PlayClick();

        iMode = 1;
        S_Singleton.SetMode(iMode);

        GO_Check1.SetActive(false);
        GO_Check2.SetActive(true);
        GO_Check3.SetActive(false);
    }

    /// <summary>
    /// GO_Hard 버튼 클릭 행위
    /// </summary>
    public void OnClickHard()
    {
        // Same steps as OnClickEasy, with mode 2 and only the third mark lit.
        SC_Sounds.PlayClick();

        iMode = 2;
        S_Singleton.SetMode(iMode);

        GO_Check1.SetActive(false);
        GO_Check2.SetActive(false);
        GO_Check3.SetActive(true);
    }

    /// <summary>
    /// GO_Ch8 버튼 클릭 행위
    /// </summary>
    public void OnClickCh8()
    {
        // The old highlight is switched off before iBeforeSelected is overwritten; otherwise two
        // slots would stay lit. Slot 0 stands for chapter 8, and the other chapter handlers differ
        // only in the index.
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 0;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch9 버튼 클릭 행위
    /// </summary>
    public void OnClickCh9()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 1;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch10 버튼 클릭 행위
    /// </summary>
    public void OnClickCh10()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 2;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch11 버튼 클릭 행위
    /// </summary>
    public void OnClickCh11()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 3;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch12 버튼 클릭 행위
    /// </summary>
    public void OnClickCh12()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 4;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch13 버튼 클릭 행위
    /// </summary>
    public void OnClickCh13()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 5;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Start 버튼 클릭 행위
    /// </summary>
    public void OnClickStart()
    {
        // Background music is stopped now, before the scene load that follows the close tween.
        SC_Sounds.PlayPlay();

        S_Singleton.StopMusic();

        // Turns the highlighted slot into a scene name and a stage number; for example, slot 3
        // gives scene "11.Ch11" and stage 111. An index outside 0 to 5 keeps whatever sChapter
        // held before.
        switch (iBeforeSelected)
        {
            case 0:
                sChapter = "08.Ch8";
                S_Singleton.SetStage(81);
                break;

            case 1:
                sChapter = "09.Ch9";
                S_Singleton.SetStage(91);
                break;

            case 2:
                sChapter = "10.Ch10";
                S_Singleton.SetStage(101);
                break;

            case 3:
                sChapter = "11.Ch11";
                S_Singleton.SetStage(111);
                break;

            case 4:
                sChapter = "12.Ch12";
                S_Singleton.SetStage(121);
                break;

            case 5:
                sChapter = "13.Ch13";
                S_Singleton.SetStage(131);
                break;

            default:
                break;
        }

        // Only CallbackShowOff reads this flag, after the fade ends, so the close animation
        // finishes before the scene changes.
        bStartGame = true;

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff);
    }

    /// <summary>
    /// GO_Close 버튼 클릭 행위
    /// </summary>
    public void OnClickClose()
    {
        // Closes without setting bStartGame, so the callback only hides the window.
        SC_Sounds.PlayBack();

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff);
    }

    /// <summary>
    /// DOTween 종료시 콜백
    /// </summary>
    public void CallbackShowOff()
    {
        // Clearing the flag stops Update from reacting to Escape once the popup is gone.
        S_Singleton.SetShowListPopup2(false);

        GO_Window.SetActive(false);

        if (bStartGame == true)
        {
            // sChapter was set by OnClickStart in the same click that set bStartGame.
            SceneManager.LoadScene(sChapter);
        }
    }
}
