/*
 * Drives the chapter-select popup for chapters 14 to 18 and the epilogue, which takes the place of
 * chapter 19. It works like the other part controllers: it reads the difficulty and the furthest
 * reached chapter from the Singleton, reveals the unlocked buttons and keeps a single highlighted
 * slot in iBeforeSelected. Awake takes the Singleton before OnEnable uses it, and Start builds the
 * buttons, texts and first selection. Start, Close and Escape share a 0.4-second shrink-and-fade
 * whose callback clears this popup's flag, hides the window and loads the chosen scene only when
 * Start was pressed.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Part3Controller.
/// </summary>
public class Part3Controller : MonoBehaviour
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
    /// Ch14.
    /// </summary>
    public Text Txt_Ch14;

    /// <summary>
    /// Ch15.
    /// </summary>
    public Text Txt_Ch15;

    /// <summary>
    /// Ch16.
    /// </summary>
    public Text Txt_Ch16;

    /// <summary>
    /// Ch17.
    /// </summary>
    public Text Txt_Ch17;

    /// <summary>
    /// Ch18.
    /// </summary>
    public Text Txt_Ch18;

    /// <summary>
    /// Epilogue
    /// </summary>
    public Text Txt_Epilogue;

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
        // Taken in Awake because OnEnable, which runs before Start, already reads the mode through
        // it.
        S_Singleton = Singleton.instance;
    }

    /// <summary>
    /// Start
    /// </summary>
    private void Start()
    {
        // Modes 0, 1 and 2 light the first, second and third marks; any other value lights none.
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

        // The epilogue counts as chapter 19, the last slot here, so any higher reached chapter is
        // treated as 19.
        if (iMaxChapter > 19)
        {
            iMaxChapter = 19;
        }

        // Maps the reached chapter to a slot inside this part: 14 gives 0 and 19 gives 5. For
        // example, 16 % 14 = 2 reveals buttons 0 to 2, and a stored 25 becomes 19 and reveals all
        // six.
        int iMaxSlot = iMaxChapter % 14;

        // The bound is inclusive, so the slot of the reached chapter is shown too. GO_Button needs
        // at least iMaxSlot + 1 entries.
        for (int i = 0; i <= iMaxSlot; i++)
        {
            GO_Button[i].SetActive(true);
        }

        // Labels are filled before the first selection is applied and are not changed again while
        // the popup lives.
        InitLanguage();
        LoadMaxChapter();
    }

    /// <summary>
    /// Scene 종료
    /// </summary>
    private void OnDestroy()
    {
        // Releases every reference held by the component.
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

        // Uses the same modulo as Start, so it clears the entries Start relied on; GO_Selected
        // needs at least that many entries too.
        int iMaxSlot = iMaxChapter % 14;

        for (int i = 0; i <= iMaxSlot; i++)
        {
            GO_Selected[i] = null;
            GO_Button[i] = null;
        }

        Txt_Ch14 = null;
        Txt_Ch15 = null;
        Txt_Ch16 = null;
        Txt_Ch17 = null;
        Txt_Ch18 = null;
        Txt_Epilogue = null;
        Txt_Start = null;
        Txt_Back = null;
    }

    /// <summary>
    /// OnEnable
    /// </summary>
    private void OnEnable()
    {
        // The panel is tied to this component being enabled and is hidden again in OnDisable.
        GO_Panel.SetActive(true);

        iMode = S_Singleton.GetMode();

        // All marks are reset because the difficulty may have changed elsewhere while the popup
        // was inactive.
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
        // Escape is handled only while the Singleton marks this popup as shown. It starts the
        // close sequence without touching bStartGame.
        if(S_Singleton.GetShowListPopup3() == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SC_Sounds.PlayBack();
                // Both tweens last 0.4 seconds; the callback hangs only on the fade, so it fires
                // once per close.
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
        // The enum name of the system language is compared; only Korean gets the Korean labels,
        // and everything else gets English.
        string sLanguage = Application.systemLanguage.ToString();

        if (sLanguage.Equals("Korean"))
        {
            Txt_Easy.text = "쉬움";
            Txt_Normal.text = "보통";
            Txt_Hard.text = "어려움";

            Txt_Ch14.text = "14 장. 에릭 엘런";
            Txt_Ch15.text = "15 장. 여왕과 신하들 2";
            Txt_Ch16.text = "16 장. 서쪽의 마녀";
            Txt_Ch17.text = "17 장. 책략";
            Txt_Ch18.text = "18 장. 추적자";
            Txt_Epilogue.text = "에필로그";

            Txt_Start.text = "시작";
            Txt_Back.text = "뒤로";
        }
        else
        {
            Txt_Easy.text = "Easy";
            Txt_Normal.text = "Normal";
            Txt_Hard.text = "Hard";

            Txt_Ch14.text = "Ch 14. Eric Allen";
            Txt_Ch15.text = "Ch 15. Queen and Servants 2";
            Txt_Ch16.text = "Ch 16. The West Witch";
            Txt_Ch17.text = "Ch 17. The Strategy";
            Txt_Ch18.text = "Ch 18. The Chaser";
            Txt_Epilogue.text = "Epilogue";

            Txt_Start.text = "Start";
            Txt_Back.text = "Back";
        }
    }

    /// <summary>
    /// 현재 도달한 맥스 챕터 로드하여 적용
    /// </summary>
    private void LoadMaxChapter()
    {
        // Runs once per component because bReady is never cleared.
        if (!bReady)
        {
            // The starting highlight uses the reached chapter's slot; for example, 18 % 14 = 4.
            iBeforeSelected = iMaxChapter % 14;
            GO_Selected[iBeforeSelected].SetActive(true);

            bReady = true;

            // Chapters 14 to 19 set the same slot again and store the stage as chapter times ten
            // plus one, so 19 becomes 191 for the epilogue. Other values leave both the selection
            // and the stage untouched.
            switch (iMaxChapter)
            {
                case 14:
                    iBeforeSelected = 0;
                    S_Singleton.SetStage(141);
                    break;

                case 15:
                    iBeforeSelected = 1;
                    S_Singleton.SetStage(151);
                    break;

                case 16:
                    iBeforeSelected = 2;
                    S_Singleton.SetStage(161);
                    break;

                case 17:
                    iBeforeSelected = 3;
                    S_Singleton.SetStage(171);
                    break;

                case 18:
                    iBeforeSelected = 4;
                    S_Singleton.SetStage(181);
                    break;

                case 19:
                    iBeforeSelected = 5;
                    S_Singleton.SetStage(191);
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
        // The chosen mode goes straight into the Singleton, whether or not a chapter is started
        // afterwards.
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
        // Mirrors OnClickEasy with mode 1.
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
        // Mirrors OnClickEasy with mode 2.
        SC_Sounds.PlayClick();

        iMode = 2;
        S_Singleton.SetMode(iMode);

        GO_Check1.SetActive(false);
        GO_Check2.SetActive(false);
        GO_Check3.SetActive(true);
    }

    /// <summary>
    /// GO_Ch14 버튼 클릭 행위
    /// </summary>
    public void OnClickCh14()
    {
        // The previous slot is unlit before the index changes, which keeps exactly one highlight.
        // Slot 0 is chapter 14, and the sibling handlers change only the index.
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 0;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch15 버튼 클릭 행위
    /// </summary>
    public void OnClickCh15()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 1;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch16 버튼 클릭 행위
    /// </summary>
    public void OnClickCh16()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 2;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch17 버튼 클릭 행위
    /// </summary>
    public void OnClickCh17()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 3;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Ch18 버튼 클릭 행위
    /// </summary>
    public void OnClickCh18()
    {
        SC_Sounds.PlayClick();

        GO_Selected[iBeforeSelected].SetActive(false);
        iBeforeSelected = 4;
        GO_Selected[iBeforeSelected].SetActive(true);
    }

    /// <summary>
    /// GO_Epilogue 버튼 클릭 행위
    /// </summary>
    public void OnClickEpilogue()
    {
        // Slot 5 is the epilogue, which the start switch maps to stage 191.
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
        // Music stops before the close tween, which ends in a scene load.
        SC_Sounds.PlayPlay();

        S_Singleton.StopMusic();

        // Maps the slot to a scene and a stage; for example, slot 5 gives "19.Epilogue" and stage
        // 191. An unexpected index leaves sChapter at its earlier value.
        switch (iBeforeSelected)
        {
            case 0:
                sChapter = "14.Ch14";
                S_Singleton.SetStage(141);
                break;

            case 1:
                sChapter = "15.Ch15";
                S_Singleton.SetStage(151);
                break;

            case 2:
                sChapter = "16.Ch16";
                S_Singleton.SetStage(161);
                break;

            case 3:
                sChapter = "17.Ch17";
                S_Singleton.SetStage(171);
                break;

            case 4:
                sChapter = "18.Ch18";
                S_Singleton.SetStage(181);
                break;

            case 5:
                sChapter = "19.Epilogue";
                S_Singleton.SetStage(191);
                break;

            default:
                break;
        }

        // The scene is loaded in CallbackShowOff, after the fade completes, not here.
        bStartGame = true;

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff);
    }

    /// <summary>
    /// GO_Close 버튼 클릭 행위
    /// </summary>
    public void OnClickClose()
    {
        // bStartGame stays as it was, so this close only hides the window.
        SC_Sounds.PlayBack();

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff);
    }

    /// <summary>
    /// DOTween 종료시 콜백
    /// </summary>
    public void CallbackShowOff()
    {
        // Resets the flag Update checks, so Escape is ignored after the popup closes.
        S_Singleton.SetShowListPopup3(false);

        GO_Window.SetActive(false);

        if (bStartGame == true)
        {
            // sChapter comes from the OnClickStart call that also set bStartGame.
            SceneManager.LoadScene(sChapter);
        }
    }
}
