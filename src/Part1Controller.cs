/*
 * Runs the part 1 chapter-list popup: it shows the saved difficulty, reveals chapter buttons up to
 * the furthest chapter reached (capped at 7), preselects that chapter and starts the chosen
 * chapter scene. iBeforeSelected is the shared selection index. The chapter handlers move the
 * highlight with it, and OnClickStart maps it to a scene name and a stage number on the Singleton.
 * Back, Escape and Start all close with the same shrink-and-fade tween. Its completion callback
 * clears the popup flag, hides the window, and loads a scene only when Start has set bStartGame.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Part1Controller : MonoBehaviour
{
    private Singleton S_Singleton;

    public SoundsController SC_Sounds;

    public GameObject GO_Panel;
    public GameObject GO_Window;
    public GameObject GO_Check1;
    public GameObject GO_Check2;
    public GameObject GO_Check3;
    public Text Txt_Easy;
    public Text Txt_Normal;
    public Text Txt_Hard;
    /// <summary>
    /// Indexed by chapter, from 0 for the prologue through 7. The Start loop indexes up to the
    /// capped max chapter, so both arrays need eight entries once progress reaches 7.
    /// </summary>
    public GameObject[] GO_Button;
    public GameObject[] GO_Selected;

    /// <summary>
    /// Difficulty: 0 easy, 1 normal, 2 hard, mirrored to the Singleton on each change.
    /// </summary>
    private int iMode;
    private int iMaxChapter;
    /// <summary>
    /// Index of the highlighted chapter, used both to clear the old highlight and to pick the scene
    /// on Start.
    /// </summary>
    private int iBeforeSelected;
    private bool bStartGame;
    /// <summary>
    /// Set after the first LoadMaxChapter call so the initial preselection runs only once per
    /// instance.
    /// </summary>
    private bool bReady;
    private string sChapter = string.Empty;

    public Text Txt_Prologue;
    public Text Txt_Ch1;
    public Text Txt_Ch2;
    public Text Txt_Ch3;
    public Text Txt_Ch4;
    public Text Txt_Ch5;
    public Text Txt_Ch6;
    public Text Txt_Ch7;
    public Text Txt_Start;
    public Text Txt_Back;

    /// <summary>
    /// The Singleton is fetched in Awake because OnEnable, which also reads it, runs before Start.
    /// </summary>
    private void Awake()
    {
        S_Singleton = Singleton.instance;
    }

    private void Start()
    {
        // OnEnable has already cleared all three checks and set this same one, so Start only turns
        // the matching check on.
        iMode = S_Singleton.GetMode();

        if (iMode == 0) // Easy
        {
            GO_Check1.SetActive(true);
        }
        else if (iMode == 1) // Normal
        {
            GO_Check2.SetActive(true);
        }
        else if (iMode == 2) // Hard
        {
            GO_Check3.SetActive(true);
        }

        iMaxChapter = S_Singleton.GetMaxChapter();

        // The button range is clamped to this list's last index; for example, a max chapter of 12
        // still shows buttons 0 through 7.
        if (iMaxChapter > 7) // Chapter 7 초과일 경우
        {
            iMaxChapter = 7; // 최대 버튼으로 지정
        }

        // The loop is inclusive, so a max chapter of 3 enables buttons 0, 1, 2 and 3; later
        // buttons are left as the scene set them.
        for (int i = 0; i <= iMaxChapter; ++i) // Active 버튼 지정
        {
            GO_Button[i].SetActive(true);
        }

        InitLanguage();

        LoadMaxChapter();
    }

    private void OnDestroy()
    {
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

        // This uses the same capped iMaxChapter bound as Start, so the entries Start indexed are
        // the ones cleared.
        for (int i = 0; i <= iMaxChapter; ++i)
        {
            GO_Selected[i] = null;
            GO_Button[i] = null;
        }

        Txt_Prologue = null;
        Txt_Ch1 = null;
        Txt_Ch2 = null;
        Txt_Ch3 = null;
        Txt_Ch4 = null;
        Txt_Ch5 = null;
        Txt_Ch6 = null;
        Txt_Start = null;
        Txt_Back = null;
    }

    /// <summary>
    /// Runs each time the popup object is enabled, so reopening the list re-reads the difficulty
    /// and shows GO_Panel. OnDisable hides GO_Panel again.
    /// </summary>
    private void OnEnable()
    {
        GO_Panel.SetActive(true);

        iMode = S_Singleton.GetMode();

        GO_Check1.SetActive(false);
        GO_Check2.SetActive(false);
        GO_Check3.SetActive(false);

        if (iMode == 0) // Easy
        {
            GO_Check1.SetActive(true);
        }
        else if (iMode == 1) // Normal
        {
            GO_Check2.SetActive(true);
        }
        else if (iMode == 2) // Hard
        {
            GO_Check3.SetActive(true);
        }
    }

    private void OnDisable()
    {
        GO_Panel.SetActive(false);
    }

    private void Update()
    {
        // Escape is acted on only while list popup 1 is flagged open; MenuController sets that
        // flag when it opens this list.
        if (S_Singleton.GetShowListPopup1() && Input.GetKeyDown(KeyCode.Escape))
        {
            SC_Sounds.PlayBack();

            // Scale to zero and fade run together over 0.4 seconds. Only the fade carries the
            // completion callback, so CallbackShowOff fires once.
            GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
            GO_Window.GetComponent<Image>().DOFade(0f, 0.4f).SetEase(Ease.InSine).OnComplete(CallbackShowOff);
        }
    }

    private void InitLanguage()
    {
        string sLanguage = Application.systemLanguage.ToString();

        if (sLanguage.Equals("Korean"))
        {
            Txt_Easy.text = "쉬움";
            Txt_Normal.text = "보통";
            Txt_Hard.text = "어려움";

            Txt_Prologue.text = "프롤로그";
            Txt_Ch1.text = "1 장. 여행";
            Txt_Ch2.text = "2 장. 침묵의 여인";
            Txt_Ch3.text = "3 장. 별이 떨어지다 1";
            Txt_Ch4.text = "4 장. 짐승 기사단";
            Txt_Ch5.text = "5 장. 여왕과 신하들 1";
            Txt_Ch6.text = "6 장. 함정 1";
            Txt_Ch7.text = "7 장. 함정 2";
            Txt_Start.text = "시작";
            Txt_Back.text = "뒤로";
        }
        else
        {
            Txt_Easy.text = "Easy";
            Txt_Normal.text = "Normal";
            Txt_Hard.text = "Hard";

            Txt_Prologue.text = "Prologue";
            Txt_Ch1.text = "Ch 1. The Journey";
            Txt_Ch2.text = "Ch 2. The Lady of Silence";
            Txt_Ch3.text = "Ch 3. The Star Falls 1";
            Txt_Ch4.text = "Ch 4. The Knights Beast";
            Txt_Ch5.text = "Ch 5. Queen and Servants 1";
            Txt_Ch6.text = "Ch 6. The Trap 1";
            Txt_Ch7.text = "Ch 7. The Trap 2";
            Txt_Start.text = "Start";
            Txt_Back.text = "Back";
        }
    }

    private void LoadMaxChapter()
    {
        // Preselects the furthest reached chapter and sets the Singleton stage for it. Chapter n
        // from 1 to 6 maps to stage n*10+1 (chapter 4 gives 41), and the prologue maps to 0.
        if (!bReady)
        {
            iBeforeSelected = iMaxChapter;

            GO_Selected[iBeforeSelected].SetActive(true); // 처음 도달한 스테이지 활성화

            bReady = true;

            switch (iMaxChapter)
            {
                case 0:
                    iBeforeSelected = 0;
                    S_Singleton.SetStage(0);
                    break;
                case 1:
                    iBeforeSelected = 1;
                    S_Singleton.SetStage(11);
                    break;
                case 2:
                    iBeforeSelected = 2;
                    S_Singleton.SetStage(21);
                    break;
                case 3:
                    iBeforeSelected = 3;
                    S_Singleton.SetStage(31);
                    break;
                case 4:
                    iBeforeSelected = 4;
                    S_Singleton.SetStage(41);
                    break;
                case 5:
                    iBeforeSelected = 5;
                    S_Singleton.SetStage(51);
                    break;
                case 6:
                    iBeforeSelected = 6;
                    S_Singleton.SetStage(61);
                    break;
            }
        }
    }

    public void OnClickEasy()
    {
        SC_Sounds.PlayClick();

        iMode = 0;
        S_Singleton.SetMode(iMode);

        GO_Check1.SetActive(true);
        GO_Check2.SetActive(false);
        GO_Check3.SetActive(false);
    }

    public void OnClickNormal()
    {
        SC_Sounds.PlayClick();

        iMode = 1;
        S_Singleton.SetMode(iMode);

        GO_Check1.SetActive(false);
        GO_Check2.SetActive(true);
        GO_Check3.SetActive(false);
    }

    public void OnClickHard()
    {
        SC_Sounds.PlayClick();

        iMode = 2;
        S_Singleton.SetMode(iMode);

        GO_Check1.SetActive(false);
        GO_Check2.SetActive(false);
        GO_Check3.SetActive(true);
    }

    /// <summary>
    /// Each chapter handler clears the previous highlight before setting its own index, so only one
    /// highlight is on at a time.
    /// </summary>
    public void OnClickPrologue()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 0;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickCh1()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 1;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickCh2()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 2;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickCh3()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 3;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickCh4()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 4;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickCh5()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 5;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickCh6()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 6;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickCh7()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);

        iBeforeSelected = 7;

        GO_Selected[iBeforeSelected].SetActive(true);
    }

    public void OnClickStart()
    {
        SC_Sounds.PlayPlay();

        S_Singleton.StopMusic();

        // Maps the selection to a scene name and a stage number with the same n*10+1 rule; 7 gives
        // scene 07.Ch7 and stage 71. The scene itself is loaded later, in CallbackShowOff.
        switch (iBeforeSelected)
        {
            case 0:
                sChapter = "00.Prologue";
                S_Singleton.SetStage(0);
                break;
            case 1:
                sChapter = "01.Ch1";
                S_Singleton.SetStage(11);
                break;
            case 2:
                sChapter = "02.Ch2";
                S_Singleton.SetStage(21);
                break;
            case 3:
                sChapter = "03.Ch3";
                S_Singleton.SetStage(31);
                break;
            case 4:
                sChapter = "04.Ch4";
                S_Singleton.SetStage(41);
                break;
            case 5:
                sChapter = "05.Ch5";
                S_Singleton.SetStage(51);
                break;
            case 6:
                sChapter = "06.Ch6";
                S_Singleton.SetStage(61);
                break;
            case 7:
                sChapter = "07.Ch7";
                S_Singleton.SetStage(71);
                break;
        }

        // Marks that the close should end in a scene load rather than only hiding the popup.
        bStartGame = true;

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
        GO_Window.GetComponent<Image>().DOFade(0f, 0.4f).SetEase(Ease.InSine).OnComplete(CallbackShowOff);
    }

    public void OnClickClose()
    {
        SC_Sounds.PlayBack();

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
        GO_Window.GetComponent<Image>().DOFade(0f, 0.4f).SetEase(Ease.InSine).OnComplete(CallbackShowOff);
    }

    /// <summary>
    /// Shared completion handler for every close path. It clears the popup flag so MenuController's
    /// Escape-to-quit works again.
    /// </summary>
    public void CallbackShowOff()
    {
        S_Singleton.SetShowListPopup1(false);

        GO_Window.SetActive(false);

        if (bStartGame)
        {
            SceneManager.LoadScene(sChapter);
        }
    }
}
