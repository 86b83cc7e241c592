using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class MenuController : MonoBehaviour
{
    private Singleton S_Singleton;
    private Sprite[] Spr_Images;

    public SoundsController SC_Sounds;

    public GameObject GO_TitleK;
    public GameObject GO_SubjectK;
    public GameObject GO_TitleJ;
    public GameObject GO_SubjectJ;
    public GameObject GO_TitleE;
    public GameObject GO_SubjectE;
    public GameObject GO_2;
    public GameObject GO_Copyright;
    public GameObject GO_Setting;
    public GameObject GO_ListPart1;
    public GameObject GO_ListPart2;
    public GameObject GO_ListPart3;

    public Button Btn_Part2;
    public Button Btn_Part3;

    public Image Img_Part2;
    public Image Img_Part3;
    public GameObject GO_Lock2;
    public GameObject GO_Lock3;

    public Text Txt_Part1;
    public Text Txt_Part2;
    public Text Txt_Part3;

    private string sLanguage;

    private void Start()
    {
        S_Singleton = Singleton.instance;

        if (!S_Singleton.IsPlayMusic())
        {
            S_Singleton.PlayMusic();
        }

        GO_Setting.SetActive(false);
        GO_ListPart1.SetActive(false);
        GO_ListPart2.SetActive(false);
        GO_ListPart3.SetActive(false);

        // All sprites of the sheet are loaded into one array. Indices 7 and 8 are swapped in when
        // the part 2 and part 3 locks are hidden, so the sheet's sprite order must match.
        Spr_Images = Resources.LoadAll<Sprite>("Img_Main/UIMain");

        int iMaxChapter = S_Singleton.GetMaxChapter();

        // Below 8, both later buttons stay disabled. From 8 to 13 only part 2 unlocks, and from 14
        // both unlock. For example, a max chapter of 10 hides lock 2 and keeps part 3 disabled.
        if (iMaxChapter < 8) // 파트 1 미만
        {
            // Only the Button components are disabled here; the lock objects and images are left
            // as the scene set them.
            Btn_Part2.enabled = false;
            Btn_Part3.enabled = false;
        }
        else if (iMaxChapter >= 8 && iMaxChapter < 14) // 파트 1
        {
            GO_Lock2.SetActive(false);
            Img_Part2.sprite = Spr_Images[7];

            Btn_Part3.enabled = false;
        }
        else if (iMaxChapter >= 14) // 파트 2 이상
        {
            GO_Lock2.SetActive(false);
            Img_Part2.sprite = Spr_Images[7];
            GO_Lock3.SetActive(false);
            Img_Part3.sprite = Spr_Images[8];
        }

        GO_2.SetActive(false);
        GO_Copyright.SetActive(false);

        InitLanguage();
    }

    private void OnDestroy()
    {
        S_Singleton = null;

        SC_Sounds = null;

        GO_TitleK = null;
        GO_SubjectK = null;
        GO_TitleJ = null;
        GO_SubjectJ = null;
        GO_TitleE = null;
        GO_SubjectE = null;
        GO_2 = null;
        GO_Copyright = null;
        GO_Setting = null;
        GO_ListPart1 = null;
        GO_ListPart2 = null;
        GO_ListPart3 = null;

        Btn_Part2 = null;
        Btn_Part3 = null;

        Img_Part2 = null;
        Img_Part3 = null;
        GO_Lock2 = null;
        GO_Lock3 = null;

        Txt_Part1 = null;
        Txt_Part2 = null;
        Txt_Part3 = null;
}

    private void Update()
    {
        // Escape is handled here only when every popup and tutorial flag is false. That leaves
        // Escape inside a popup to the popup's own handler, as Part1Controller does for list 1.
        if (!S_Singleton.GetShowOptionPopup() && !S_Singleton.GetShowListPopup1()
            && !S_Singleton.GetShowListPopup2() && !S_Singleton.GetShowListPopup3()
            && !S_Singleton.GetShowTutorial() && Input.GetKeyDown(KeyCode.Escape))
        {
            Application.Quit();
        }
    }

    private void InitLanguage()
    {
        // The enum name is compared as a string, and any language other than Korean or Japanese
        // falls through to the English texts. Each branch hides the other two titles and all
        // subtitles, so only its own title shows until CallbackShowOnSubTitle.
        sLanguage = Application.systemLanguage.ToString();

        if (sLanguage.Equals("Korean"))
        {
            GO_SubjectK.SetActive(false);
            GO_TitleJ.SetActive(false);
            GO_SubjectJ.SetActive(false);
            GO_TitleE.SetActive(false);
            GO_SubjectE.SetActive(false);

            Txt_Part1.text = "파트 1";
            Txt_Part2.text = "파트 2";
            Txt_Part3.text = "파트 3";
        }
        else if (sLanguage.Equals("Japanese"))
        {
            GO_SubjectJ.SetActive(false);
            GO_TitleK.SetActive(false);
            GO_SubjectK.SetActive(false);
            GO_TitleE.SetActive(false);
            GO_SubjectE.SetActive(false);

            Txt_Part1.text = "パート 1";
            Txt_Part2.text = "パート 2";
            Txt_Part3.text = "パート 3";
        }
        else
        {
            GO_SubjectE.SetActive(false);
            GO_TitleK.SetActive(false);
            GO_SubjectK.SetActive(false);
            GO_TitleJ.SetActive(false);
            GO_SubjectJ.SetActive(false);

            Txt_Part1.text = "Part 1";
            Txt_Part2.text = "Part 2";
            Txt_Part3.text = "Part 3";
        }
    }

    public void OnClickPart1()
    {
        // The flag is set before the popup opens, so Update stops treating Escape as quit while
        // the list is up.
        S_Singleton.SetShowListPopup1(true);

        SC_Sounds.PlayClick();

        GO_ListPart1.SetActive(true);
    }

    public void OnClickPart2()
    {
        S_Singleton.SetShowListPopup2(true);

        SC_Sounds.PlayClick();

        GO_ListPart2.SetActive(true);
    }

    public void OnClickPart3()
    {
        S_Singleton.SetShowListPopup3(true);

        SC_Sounds.PlayClick();

        GO_ListPart3.SetActive(true);
    }

    public void OnClickSettings()
    {
        S_Singleton.SetShowOptionPopup(true);

        SC_Sounds.PlayClick();

        GO_Setting.SetActive(true);
    }

    public void OnClickAdsList()
    {
        SC_Sounds.PlayClick();

        // The market code picks which store's developer page opens; a code outside 0 to 2 opens
        // nothing.
        if (S_Singleton.GetMarket() == 0)
        {
            Application.OpenURL("https://play.google.com/store/apps/dev?id=DEVELOPER_ID");
        }
        else if (S_Singleton.GetMarket() == 1)
        {
            Application.OpenURL("onestore://common/search/examplesoft");
        }

        else if (S_Singleton.GetMarket() == 2)
        {
            Application.OpenURL("itms-apps://itunes.apple.com/developer/example-developer/idDEVELOPER_ID");
        }
    }

    public void OnClickExit()
    {
        SC_Sounds.PlayClick();

        Application.Quit();
    }

    public void CallbackShowOnSubTitle()
    {
        SC_Sounds.PlaySwing();

        if (sLanguage.Equals("Korean"))
        {
            GO_SubjectK.SetActive(true);
        }
        else if (sLanguage.Equals("Japanese"))
        {
            GO_SubjectJ.SetActive(true);
        }
        else
        {
            GO_SubjectE.SetActive(true);
        }
    }

    public void CallbackShowCopryright()
    {
        GO_2.SetActive(true);

        GO_Copyright.SetActive(true);
    }
}
