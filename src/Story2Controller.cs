/*
 * Plays one part of a chapter's dialogue scene. On Start it reads the stage number from the shared
 * Singleton, loads the Korean or English StoryData asset, finds the rows between that part's
 * "[start]" and "[end]" markers, and hides or preloads the scene's characters. Each tap goes
 * through OnClickScreen, which advances iCurrentIndex, draws the row through ProcessText and fires
 * staging keyed to the row number. Tweens lock input by clearing bLoadEnd and hiding GO_Next, and
 * CallbackEnd, MoveCharacter and CallbackMoveEnd hand control back. Past the last row, or on skip,
 * the Singleton's stage is updated and the next scene loads.
 */
using System.Collections;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Every dialogue row for chapters 8 to 13 sits in one list, searched for the sections ch8_1 to
/// ch13_1. So the row numbers tested in the switches below, such as 29, 427 or 574, are absolute
/// positions in that list, not offsets within a part. Inserting or removing rows in the data asset
/// moves them all.
/// </summary>
public class Story2Controller : MonoBehaviour
{
    // 싱글톤
    private Singleton S_Singleton;

    // 스크립츠
    public SoundsController SC_Sounds;
    public SettingController SC_Setting;

    private string sLanguage;
    /// <summary>
    /// Stage number read once in Start. InitLanguage shows that 81 is chapter 8, and the last digit
    /// is the part: 1 opens with the chapter cover, and 2 hides the cover at once in InitStage.
    /// </summary>
    private int iStage;

    /// <summary>
    /// Settings and review popups both start hidden in InitStage; the review popup is hidden only
    /// in stages 111 and 112. OnClickSettings and the last row of stage 112 open them.
    /// </summary>
    public GameObject GO_Setting;
    public GameObject GO_Review;

    // 챕터 갈라짐
    public GameObject GO_CoverBackground;
    /// <summary>
    /// With GO_CoverBackground, these eight cover elements lose alpha together in ShowCoverOff.
    /// Second parts deactivate the background and the four patterns immediately instead.
    /// </summary>
    public GameObject GO_CoverLine;
    public GameObject GO_CoverChapter;
    public GameObject GO_CoverChapterName;
    public GameObject GO_Pattern1;
    public GameObject GO_Pattern2;
    public GameObject GO_Pattern3;
    public GameObject GO_Pattern4;
    public Text Txt_Chapter;
    public Text Txt_ChapterName;

    // 대화 화면
    public GameObject GO_Talker;
    public Text Txt_Talker;
    public Text Txt_Talk;

    // 대화 파일
    StoryData SD_Data;
    /// <summary>
    /// Row range for this part. iStartIndex is the row after the "[start]" marker, iEndIndex the
    /// row before "[end]", and iCurrentIndex the row on screen. If no marker matches, all three
    /// stay at 0 on a fresh component.
    /// </summary>
    private int iStartIndex;
    private int iEndIndex;
    private int iCurrentIndex;

    // 다음 버튼
    public GameObject GO_Next;

    // 마지막 버튼
    public GameObject GO_End;

    // 로그
    private bool bLog;
    /// <summary>
    /// bLog, declared above, is true while the log panel is open and makes OnClickScreen ignore
    /// taps. This reused vector sets the scroll's x to 2000 when it is parked and to 0 when it is
    /// shown, with y fixed at 210.
    /// </summary>
    private Vector3 V_LogPosition;
    public GameObject GO_LogBackground;
    public GameObject GO_LogScroll;
    public GameObject GO_Content;
    public Scrollbar Sbar_Log;

    // 로딩
    public GameObject GO_Loading;
    public GameObject GO_PopupBackground;
    /// <summary>
    /// False while a staging tween runs; OnClickScreen and OnClickLog return early until
    /// CallbackMoveEnd or the default branch of MoveCharacter sets it back. It starts true so that
    /// taps work as soon as a row is shown.
    /// </summary>
    private bool bLoadEnd = true;

    // 캐릭터
    private Vector3 V_CharPosition;
    /// <summary>
    /// Scratch vectors for ChangePosition, ChangeLook and ChangeCenter. Their values between calls
    /// do not matter, because each call first reads the target's transform.
    /// </summary>
    private Vector3 V_CharLook;

    // 배경
    public GameObject GO_Background1;
    public GameObject GO_Background2;
    public GameObject GO_BlackBackground;

    // 일러스트
    public GameObject GO_Illur1;
    public GameObject GO_Illur2;

    // 연출용 이미지
    public GameObject GO_KnifeEvade;
    public GameObject GO_Shuriken;

    // 에바
    public GameObject GO_Eva;
    public Image Img_Eva;

    // 조개
    public GameObject GO_Clam;
    public Image Img_Clam;

    // 복어
    public GameObject GO_Blowfish;
    public Image Img_Blowfish;

    // 돼지
    public GameObject GO_Pig;
    public Image Img_Pig;

    // 오리
    public GameObject GO_Duck;
    public Image Img_Duck;

    // 마커
    public GameObject GO_Mark;
    public Image Img_Mark;

    // 진
    public GameObject GO_Jin;
    public Image Img_Jin;

    // 젖소
    public GameObject GO_Cow;
    public Image Img_Cow;

    // 토끼
    public GameObject GO_Rabbit;
    public Image Img_Rabbit;

    // 레이첼
    public GameObject GO_Rachel;
    public Image Img_Rachel;

    // 에릭
    public GameObject GO_Eric;
    public Image Img_Eric;

    // 참치
    public GameObject GO_Tuna;
    public Image Img_Tuna;

    // 린다
    public GameObject GO_Linda;
    public Image Img_Linda;

    /// <summary>
    /// Call order matters here. InitLanguage fills sLanguage before the asset choice, SetupIndex
    /// needs SD_Data, and InitStage can already call ProcessText for second parts, which reads the
    /// indexes set by SetupIndex.
    /// </summary>
    private void Start()
    {
        S_Singleton = Singleton.instance;

        iStage = S_Singleton.GetStage();

        // 언어 설정
        InitLanguage();

        // 파일 읽기
        if (sLanguage.Equals("Korean"))
        {
            // Any system language other than Korean gets the English asset.
            SD_Data = Resources.Load<StoryData>("Data/Part2DataK");
        }
        else
        {
            SD_Data = Resources.Load<StoryData>("Data/Part2DataE");
        }

        // 인덱스 셋팅
        SetupIndex();

        // 스테이지 셋팅
        InitStage();

        // 캐릭터 셋팅
        V_CharPosition = new Vector3(0f, 0f);
        V_CharLook = new Vector3(1f, 1f);
    }

    /// <summary>
    /// Clears the cached and inspector references when this component is destroyed. It does nothing
    /// else: tweens, coroutines and the Singleton's state are not touched here.
    /// </summary>
    private void OnDestroy()
    {
        // 참조 해제
        S_Singleton = null;
        SC_Sounds = null;
        SC_Setting = null;
        GO_Setting = null;
        GO_Review = null;
        GO_CoverBackground = null;
        GO_CoverLine = null;
        GO_CoverChapter = null;
        GO_CoverChapterName = null;
        GO_Pattern1 = null;
        GO_Pattern2 = null;
        GO_Pattern3 = null;
        GO_Pattern4 = null;
        Txt_Chapter = null;
        Txt_ChapterName = null;
        GO_Talker = null;
        Txt_Talker = null;
        Txt_Talk = null;
        GO_Next = null;
        GO_End = null;
        GO_LogBackground = null;
        GO_LogScroll = null;
        GO_Content = null;
        Sbar_Log = null;
        GO_Loading = null;
        GO_PopupBackground = null;
        GO_Background1 = null;
        GO_Background2 = null;
        GO_BlackBackground = null;
        GO_Illur1 = null;
        GO_Illur2 = null;
        GO_KnifeEvade = null;
        GO_Shuriken = null;
        GO_Eva = null;
        GO_Clam = null;
        GO_Blowfish = null;
        GO_Pig = null;
        Img_Eva = null;
        Img_Clam = null;
        Img_Blowfish = null;
        Img_Pig = null;
        GO_Duck = null;
        Img_Duck = null;
        GO_Mark = null;
        GO_Jin = null;
        Img_Mark = null;
        Img_Jin = null;
        GO_Cow = null;
        GO_Rabbit = null;
        Img_Rabbit = null;
        Img_Cow = null;
        GO_Rachel = null;
        GO_Eric = null;
        GO_Linda = null;
        Img_Rachel = null;
        Img_Eric = null;
        Img_Tuna = null;
        Img_Linda = null;
    }

    private void InitLanguage()
    {
        // ToString on the SystemLanguage enum yields the member name, so a Korean device gives
        // "Korean". Every other language takes the English branches here and in Start.
        sLanguage = Application.systemLanguage.ToString();
        // Only first parts, whose stage ends in 1, set cover titles, since second parts remove the
        // cover in InitStage. Any other stage leaves both Text values as the scene has them.
        switch (iStage)
        {
            case 81:
                if (sLanguage.Equals("Korean"))
                {
                    Txt_Chapter.text = "8 장";
                    Txt_ChapterName.text = "단검 마스터";
                }
                else
                {
                    Txt_Chapter.text = "Chapter 8";
                    Txt_ChapterName.text = "The Dagger Master";
                }
                break;
            case 91:
                if (sLanguage.Equals("Korean"))
                {
                    Txt_Chapter.text = "9 장";
                    Txt_ChapterName.text = "폭탄의 여자";
                }
                else
                {
                    Txt_Chapter.text = "Chapter 9";
                    Txt_ChapterName.text = "The Woman of Bomb";
                }
                break;
            case 101:
                if (sLanguage.Equals("Korean"))
                {
                    Txt_Chapter.text = "10 장";
                    Txt_ChapterName.text = "별이 떨어지다 2";
                }
                else
                {
                    Txt_Chapter.text = "Chapter 10";
                    Txt_ChapterName.text = "The Star Falls 2";
                }
                break;
            case 111:
                if (sLanguage.Equals("Korean"))
                {
                    Txt_Chapter.text = "11 장";
                    Txt_ChapterName.text = "스파이";
                }
                else
                {
                    Txt_Chapter.text = "Chapter 11";
                    Txt_ChapterName.text = "The Spy";
                }
                break;
            case 121:
                if (sLanguage.Equals("Korean"))
                {
                    Txt_Chapter.text = "12 장";
                    Txt_ChapterName.text = "근육공주 vs 근육공주";
                }
                else
                {
                    Txt_Chapter.text = "Chapter 12";
                    Txt_ChapterName.text = "Muscle Princesses";
                }
                break;
            case 131:
                if (sLanguage.Equals("Korean"))
                {
                    Txt_Chapter.text = "13 장";
                    Txt_ChapterName.text = "피의 역사";
                }
                else
                {
                    Txt_Chapter.text = "Chapter 13";
                    Txt_ChapterName.text = "History of Blood";
                }
                break;
        }
    }

    private void InitStage()
    {
        // 로그
        V_LogPosition = new Vector3(2000f, 210f);
        GO_LogScroll.transform.localPosition = V_LogPosition;
        GO_LogScroll.SetActive(false);
        GO_LogBackground.SetActive(false);

        // 설정
        GO_Setting.SetActive(false);

        // 리뷰
        if ((S_Singleton.GetStage() == 111) || (S_Singleton.GetStage() == 112))
        {
            GO_Review.SetActive(false);
        }

        // 다음 버튼
        GO_Next.SetActive(false);

        // 마지막 버튼
        GO_End.SetActive(false);

        // 로딩
        GO_Loading.SetActive(false);

        // 일러스트
        switch (iStage)
        {
            case 81:
            case 82:
                GO_Illur1.SetActive(false);
                // 연출용 이미지
                GO_KnifeEvade.SetActive(false);
                // 캐릭터
                GO_Eva.SetActive(false);
                GO_Clam.SetActive(false);
                GO_Blowfish.SetActive(false);
                GO_Pig.SetActive(false);

                // DoTweenCharacter leaves bLoadEnd false. Taps in part 82 are therefore dropped
                // until CallbackMoveEnd, or MoveCharacter's default branch, sets it back.
                if (iStage == 82)
                {
                    DoTweenCharacter(GO_Pig);

                    Img_Pig.color = Color.white;
                    Img_Pig.sprite = Resources.Load<Sprite>("Img_Character/39");
                }
                break;
            case 91:
            case 92:
                GO_Eva.SetActive(false);
                GO_Clam.SetActive(false);
                GO_Blowfish.SetActive(false);
                GO_Duck.SetActive(false);

                if (iStage == 92)
                {
                    DoTweenCharacter(GO_Duck);

                    Img_Duck.color = Color.white;
                    Img_Duck.sprite = Resources.Load<Sprite>("Img_Character/41");
                }
                break;
            case 101:
                GO_BlackBackground.SetActive(false);
                // 일러스트
                GO_Illur1.SetActive(false);
                GO_Illur2.SetActive(false);
                // 캐릭터
                GO_Eva.SetActive(false);
                GO_Mark.SetActive(false);
                GO_Jin.SetActive(false);
                break;
            case 111:
            case 112:
                // 연출용 이미지
                GO_Shuriken.SetActive(false);
                // 캐릭터
                GO_Eva.SetActive(false);
                GO_Clam.SetActive(false);
                GO_Blowfish.SetActive(false);
                GO_Cow.SetActive(false);
                GO_Rabbit.SetActive(false);

                if (iStage == 112)
                {
                    DoTweenCharacter(GO_Cow);

                    Img_Cow.color = Color.white;
                    Img_Cow.sprite = Resources.Load<Sprite>("Img_Character/43");
                }
                break;
            case 121:
            case 122:
                // 배경
                GO_Background2.SetActive(false);
                // 캐릭터
                GO_Eva.SetActive(false);
                GO_Blowfish.SetActive(false);
                GO_Clam.SetActive(false);
                GO_Tuna.SetActive(false);
                GO_Rachel.SetActive(false);
                GO_Eric.SetActive(false);
                GO_Linda.SetActive(false);

                if (iStage == 122)
                {
                    DoTweenCharacter(GO_Rachel);

                    Img_Rachel.color = Color.white;
                    Img_Rachel.sprite = Resources.Load<Sprite>("Img_Character/46");
                }
                break;
            case 131:
                // 일러스트
                GO_Illur1.SetActive(false);
                // 캐릭터
                GO_Eva.SetActive(false);
                GO_Linda.SetActive(false);
                break;
        }

        // 두 번째 파트는 커버 없이 바로 시작
        if ((iStage % 10) == 2)
        {
            GO_CoverBackground.SetActive(false);
            GO_Pattern1.SetActive(false);
            GO_Pattern2.SetActive(false);
            GO_Pattern3.SetActive(false);
            GO_Pattern4.SetActive(false);

            if (!S_Singleton.IsPlayMusic())
            {
                S_Singleton.PlayMusic();
            }

            // ProcessText on the first row shows GO_Next again, even though DoTweenCharacter just
            // hid it. Its gray and white highlighting also replaces the white color set in the
            // cases above.
            ProcessText();
        }
    }

    /// <summary>
    /// Maps the stage to a section tag, for example 82 to "ch8_2". It then scans SD_Data.Llist for
    /// rows whose sTalker is that tag and whose sTalk is "[start]" or "[end]". Example: markers at
    /// rows 3 and 60 give iStartIndex = iCurrentIndex = 4 and iEndIndex = 59, so neither marker row
    /// is ever shown.
    /// </summary>
    private void SetupIndex()
    {
        string sName = string.Empty;

        string sStart = "[start]";
        string sEnd = "[end]";

        switch (iStage)
        {
            case 81:
                sName = "ch8_1";
                break;
            case 82:
                sName = "ch8_2";
                break;
            case 91:
                sName = "ch9_1";
                break;
            case 92:
                sName = "ch9_2";
                break;
            case 101:
                sName = "ch10_1";
                break;
            case 111:
                sName = "ch11_1";
                break;
            case 112:
                sName = "ch11_2";
                break;
            case 121:
                sName = "ch12_1";
                break;
            case 122:
                sName = "ch12_2";
                break;
            case 131:
                sName = "ch13_1";
                break;
        }

        // The scan stops at the first matching "[end]", so any later "[start]" for the same tag is
        // never seen. If nothing matches, the three indexes keep the values they already had.
        for (int i = 0; i < SD_Data.Llist.Count; i++)
        {
            if (SD_Data.Llist[i].sTalker.Equals(sName) && SD_Data.Llist[i].sTalk.Equals(sStart))
            {
                iStartIndex = iCurrentIndex = i + 1;
            }

            if (SD_Data.Llist[i].sTalker.Equals(sName) && SD_Data.Llist[i].sTalk.Equals(sEnd))
            {
                iEndIndex = i - 1;
                break;
            }
        }
    }

    void Update()
    {
        // Escape opens settings only while the Singleton reports no option popup. OnClickSettings
        // sets that flag, so another press while the popup is up does nothing here.
        if (!S_Singleton.GetShowOptionPopup())
        {
            // 안드로이드 뒤로 가기 버튼
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                // 설정 창 띄우기
                OnClickSettings();
            }
        }
    }

    /// <summary>
    /// Starts the cover fade. The coroutine is looked up by its string name, so renaming
    /// ShowCoverOff requires changing this string as well.
    /// </summary>
    public void CallbackCoverOff()
    {
        StartCoroutine("ShowCoverOff");
    }

    /// <summary>
    /// Finishes opening the log. Only while bLog is true does it slide the scroll from x 2000 to x
    /// 0 and set the scrollbar value to 0. OnClickLog only activates the panels, so until this runs
    /// the scroll stays at x 2000.
    /// </summary>
    public void CallbackLogOn()
    {
        if (bLog)
        {
            V_LogPosition.x = 0f;
            GO_LogScroll.transform.localPosition = V_LogPosition;
            Sbar_Log.value = 0f;
        }
    }

    /// <summary>
    /// Mirrors a character across the vertical center line: local x 200 becomes -200, while y and z
    /// are kept.
    /// </summary>
    private void ChangePosition(GameObject GO_Object)
    {
        V_CharPosition = GO_Object.transform.localPosition;
        V_CharPosition.x = V_CharPosition.x * -1f;
        GO_Object.transform.localPosition = V_CharPosition;
    }

    /// <summary>
    /// Flips the sign of the horizontal scale so the image faces the other way. Scale x 1 becomes
    /// -1, and a second call restores it.
    /// </summary>
    private void ChangeLook(GameObject GO_Object)
    {
        V_CharLook = GO_Object.transform.localScale;
        V_CharLook.x = V_CharLook.x * -1f;
        GO_Object.transform.localScale = V_CharLook;
    }

    /// <summary>
    /// Snaps the character to local x 0 at once, keeping y and z. MoveCenter is the animated
    /// counterpart.
    /// </summary>
    private void ChangeCenter(GameObject GO_Object)
    {
        V_CharPosition = GO_Object.transform.localPosition;
        V_CharPosition.x = 0;
        GO_Object.transform.localPosition = V_CharPosition;
    }

    /// <summary>
    /// Animates local x to 0 over one second. Input stays locked, with bLoadEnd false and GO_Next
    /// hidden, until the tween's OnComplete runs CallbackMoveEnd.
    /// </summary>
    private void MoveCenter(GameObject GO_Object)
    {
        bLoadEnd = false;
        GO_Next.SetActive(false);
        GO_Object.transform.DOLocalMoveX(0, 1f).OnComplete(CallbackMoveEnd);
    }

    /// <summary>
    /// Completion handler for the four fade helpers. It first clears what the finished fade covers,
    /// chosen by row, then hands over to MoveCharacter, which either starts a follow-up motion or
    /// unlocks input.
    /// </summary>
    public void CallbackEnd()
    {
        // Row 574 starts DoTweenBackground on GO_Background2. Once that fade is opaque, the old
        // background under it is switched off.
        if (iCurrentIndex == 574)
        {
            GO_Background1.SetActive(false);
        }
        /************※ 8장 ※************/
        if (iCurrentIndex == 29)
        {
            // Row 29 fades GO_Illur1 in (stage 81 in OnClickScreen). Only after the 2-second fade
            // completes is GO_Eva hidden and the knife sound played.
            GO_Eva.SetActive(false);
            // 사운드 재생
            SC_Sounds.PlayKnife();
        }
        // Row 32 fades GO_Illur1 out, and row 364 fades GO_Illur2 in over it. In both cases
        // GO_Illur1 is deactivated only after its tween has ended.
        if ((iCurrentIndex == 32) || (iCurrentIndex == 364))
        {
            GO_Illur1.SetActive(false);
        }
        /************※ 10장 ※************/
        if (iCurrentIndex == 362)
        {
            // Row 362 fades GO_Illur1 in. When it is fully shown, the two characters behind it are
            // turned off.
            GO_Mark.SetActive(false);
            GO_Jin.SetActive(false);
        }

        // Rows 29, 32, 362, 364, 365 and 574 have no MoveCharacter case, so they reach its default
        // branch and input is unlocked right away.
        MoveCharacter();
    }

    /// <summary>
    /// Plays the follow-up motion for the current row. Case labels mix rows from every chapter,
    /// which works because row numbers are absolute positions in the shared list. In paired moves
    /// only the first tween gets OnComplete(CallbackMoveEnd); both last one second, so they end
    /// together. GO_Eva always goes to x -230, and partners go to between 180 and 210, or to -200.
    /// </summary>
    private void MoveCharacter()
    {
        switch (iCurrentIndex)
        {
            case 126:
            case 5:
            case 371:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                GO_Clam.transform.DOLocalMoveX(200, 1f);
                break;
            case 128:
            case 8:
            case 372:
            case 79:
                GO_Blowfish.transform.DOLocalMoveX(200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 14:
            case 66:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                GO_Pig.transform.DOLocalMoveX(210, 1f);
                break;
            case 40:
            case 49:
                // Shakes Img_Pig's transform for one second with strength 5, vibrato 20,
                // randomness 90, no snapping and no fade-out. CallbackMoveEnd unlocks input when
                // the shake ends.
                Img_Pig.transform.DOShakePosition(1f, 5, 20, 90, false, false).OnComplete(CallbackMoveEnd);
                break;
            case 97:
                GO_Clam.transform.DOLocalMoveX(-200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 129:
                GO_Duck.transform.DOLocalMoveX(200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 174:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                GO_Duck.transform.DOLocalMoveX(200, 1f);
                break;
            case 196:
            case 572:
                GO_Clam.transform.DOLocalMoveX(200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 389:
            case 417:
            case 562:
            case 226:
            case 381:
            case 498:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                GO_Blowfish.transform.DOLocalMoveX(200, 1f);
                break;
            case 242:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                GO_Mark.transform.DOLocalMoveX(200, 1f);
                break;
            case 287:
                GO_Mark.transform.DOLocalMoveX(200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 390:
            case 419:
                GO_Cow.transform.DOLocalMoveX(200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 427:
                // Row 427 arrives here only through CallbackEnd. The shuriken image that
                // OnClickScreen showed for this row is removed and the cow image shakes;
                // CallbackMoveEnd then deactivates GO_Cow for this row.
                GO_Shuriken.SetActive(false);
                Img_Cow.transform.DOShakePosition(1f, 5, 20, 90, false, false).OnComplete(CallbackMoveEnd);
                break;
            case 433:
                GO_Rabbit.transform.DOLocalMoveX(200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 506:
                GO_Eric.transform.DOLocalMoveX(-200, 1f).OnComplete(CallbackMoveEnd);
                GO_Rachel.transform.DOLocalMoveX(190, 1f);
                break;
            case 509:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 515:
                Img_Rachel.transform.DOShakePosition(1f, 5, 20, 90, false, false).OnComplete(CallbackMoveEnd);
                break;
            case 544:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                GO_Rachel.transform.DOLocalMoveX(190, 1f);
                break;
            case 549:
                GO_Eric.transform.DOLocalMoveX(200, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 564:
                GO_Tuna.transform.DOLocalMoveX(180, 1f).OnComplete(CallbackMoveEnd);
                break;
            case 582:
            case 625:
                GO_Eva.transform.DOLocalMoveX(-230, 1f).OnComplete(CallbackMoveEnd);
                GO_Linda.transform.DOLocalMoveX(200, 1f);
                break;
            case 656:
                Img_Eva.transform.DOShakePosition(1f, 5, 20, 90, false, false).OnComplete(CallbackMoveEnd);
                break;
            // This row has no motion, so input is unlocked now. On the last row GO_Next stays
            // hidden, because OnClickScreen has shown GO_End in its place.
            default:
                bLoadEnd = true;
                // 다음 버튼
                if (iCurrentIndex != iEndIndex)
                {
                    GO_Next.SetActive(true);
                }
                break;
                
        }
    }

    /// <summary>
    /// Shared completion handler for moves and shakes. It does the same unlocking as
    /// MoveCharacter's default branch, plus one cleanup tied to a row.
    /// </summary>
    public void CallbackMoveEnd()
    {
        bLoadEnd = true;
        // 다음 버튼
        if (iCurrentIndex != iEndIndex)
        {
            GO_Next.SetActive(true);
        }

        // After the row 427 shake, the shaken character leaves the stage.
        if (iCurrentIndex == 427)
        {
            GO_Cow.SetActive(false);
        }
    }

    /// <summary>
    /// Fades the chapter cover out, then starts the dialogue. Alpha drops by 0.02 per frame on all
    /// eight cover elements, so from alpha 1 the loop takes about 50 frames. The loop tests only
    /// the background's alpha; the others fall in step only if they start at the same alpha.
    /// </summary>
    private IEnumerator ShowCoverOff()
    {
        float fSpeed = 0.02f;

        // If the first row is narration ("설명"), the name plate is hidden before the cover starts
        // fading. ProcessText would hide it too, but only after the fade ends.
        if (SD_Data.Llist[iCurrentIndex].sTalker.Equals("설명"))
        {
            GO_Talker.SetActive(false);
        }

        // 시작하기 전 1초간 기다리기
        yield return new WaitForSeconds(1f);

        // Color is a struct, so these are copies. Each changed copy has to be written back to its
        // component on every frame for the change to show.
        Color Color1 = GO_CoverBackground.GetComponent<Image>().color;
        Color Color2 = GO_CoverLine.GetComponent<Image>().color;
        Color Color3 = GO_CoverChapter.GetComponent<Text>().color;
        Color Color4 = GO_CoverChapterName.GetComponent<Text>().color;
        Color Color5 = GO_Pattern1.GetComponent<Image>().color;
        Color Color6 = GO_Pattern2.GetComponent<Image>().color;
        Color Color7 = GO_Pattern3.GetComponent<Image>().color;
        Color Color8 = GO_Pattern4.GetComponent<Image>().color;

        while (Color1.a > 0.0f)
        {
            Color1.a -= fSpeed;
            GO_CoverBackground.GetComponent<Image>().color = Color1;
            Color2.a -= fSpeed;
            GO_CoverLine.GetComponent<Image>().color = Color2;
            Color3.a -= fSpeed;
            GO_CoverChapter.GetComponent<Text>().color = Color3;
            Color4.a -= fSpeed;
            GO_CoverChapterName.GetComponent<Text>().color = Color4;
            Color5.a -= fSpeed;
            GO_Pattern1.GetComponent<Image>().color = Color5;
            Color6.a -= fSpeed;
            GO_Pattern2.GetComponent<Image>().color = Color6;
            Color7.a -= fSpeed;
            GO_Pattern3.GetComponent<Image>().color = Color7;
            Color8.a -= fSpeed;
            GO_Pattern4.GetComponent<Image>().color = Color8;

            yield return new WaitForEndOfFrame();
        }

        GO_CoverBackground.SetActive(false);
        GO_Pattern1.SetActive(false);
        GO_Pattern2.SetActive(false);
        GO_Pattern3.SetActive(false);
        GO_Pattern4.SetActive(false);

        // BGM이 실행 중이 아니라면 실행하기
        if (!S_Singleton.IsPlayMusic())
        {
            // Music starts only when the Singleton reports it is not playing, so a track that is
            // already playing is not restarted.
            S_Singleton.PlayMusic();
        }

        // The first row appears only after the one-second wait and the fade, and ProcessText also
        // shows GO_Next for it.
        ProcessText();
    }

    /// <summary>
    /// 대화 진행 함수
    /// </summary>
    private void ProcessText()
    {
        // Draws row iCurrentIndex: name plate, text, log entry, then speaker highlight. The row
        // must exist in the list; OnClickScreen calls this only while iCurrentIndex <= iEndIndex.
        string sTalker = SD_Data.Llist[iCurrentIndex].sTalker;

        // GO_Next is switched on for the first row of the part. Later rows leave it as it is, and
        // the tween helpers hide and restore it.
        if (iCurrentIndex == iStartIndex)
        {
            // 다음 버튼 활성화
            GO_Next.SetActive(true);
        }

        // Narration rows ("설명") hide the name plate instead of showing the tag as a name.
        if (sTalker.Equals("설명"))
        {
            // 화자명 비활성화
            GO_Talker.SetActive(false);
        }
        else
        {
            // 화자명 표시
            GO_Talker.SetActive(true);
            Txt_Talker.text = sTalker;
        }

        // 대화문 표시
        Txt_Talk.text = SD_Data.Llist[iCurrentIndex].sTalk;

        // 로그에 저장하기
        WriteLog(sTalker, SD_Data.Llist[iCurrentIndex].sTalk);

        // The whole cast of the chapter turns gray first. The switch below then turns at most one
        // of them white and draws it on top with SetAsLastSibling.
        GrayCharacter();

        // 캐릭터 색 돌리기
        switch (iStage)
        {
            /************※ 8장 ※************/
            case 81:
            case 82:
                // The else-if chain takes the first match and checks both the Korean and the
                // English talker name. Some rows, here 10, 11 and 12, force a highlight by row
                // number whatever the talker field holds.
                if (sTalker.Equals("에바") || sTalker.Equals("Eva") || (iCurrentIndex == 10) || (iCurrentIndex == 11) || (iCurrentIndex == 12))
                {
                    Img_Eva.color = Color.white;
                    GO_Eva.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("조개") || sTalker.Equals("Clam"))
                {
                    Img_Clam.color = Color.white;
                    GO_Clam.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("복어") || sTalker.Equals("Blowfish"))
                {
                    Img_Blowfish.color = Color.white;
                    GO_Blowfish.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("돼지") || sTalker.Equals("Pig") || (iCurrentIndex == 14) || (iCurrentIndex == 17) || (iCurrentIndex == 40))
                {
                    Img_Pig.color = Color.white;
                    GO_Pig.transform.SetAsLastSibling();
                }
                break;
            /************※ 9장 ※************/
            case 91:
            case 92:
                if (sTalker.Equals("에바") || sTalker.Equals("Eva"))
                {
                    Img_Eva.color = Color.white;
                    GO_Eva.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("조개") || sTalker.Equals("Clam"))
                {
                    Img_Clam.color = Color.white;
                    GO_Clam.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("복어") || sTalker.Equals("Blowfish"))
                {
                    Img_Blowfish.color = Color.white;
                    GO_Blowfish.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("오리") || sTalker.Equals("Duck") || (iCurrentIndex == 129) || (iCurrentIndex == 132))
                {
                    Img_Duck.color = Color.white;
                    GO_Duck.transform.SetAsLastSibling();
                }
                break;
            /************※ 10장 ※************/
            case 101:
                if (sTalker.Equals("에바") || sTalker.Equals("Eva"))
                {
                    Img_Eva.color = Color.white;
                    GO_Eva.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("마커") || sTalker.Equals("Mark"))
                {
                    Img_Mark.color = Color.white;
                    GO_Mark.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("진") || sTalker.Equals("Jin"))
                {
                    Img_Jin.color = Color.white;
                    GO_Jin.transform.SetAsLastSibling();
                }
                break;
            /************※ 11장 ※************/
            case 111:
            case 112:
                if (sTalker.Equals("에바") || sTalker.Equals("Eva"))
                {
                    Img_Eva.color = Color.white;
                    GO_Eva.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("조개") || sTalker.Equals("Clam"))
                {
                    Img_Clam.color = Color.white;
                    GO_Clam.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("복어") || sTalker.Equals("Blowfish"))
                {
                    Img_Blowfish.color = Color.white;
                    GO_Blowfish.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("젖소") || sTalker.Equals("Milk Cow") || (iCurrentIndex == 390) || (iCurrentIndex == 393))
                {
                    Img_Cow.color = Color.white;
                    GO_Cow.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("토끼") || sTalker.Equals("제니퍼") || sTalker.Equals("Rabbit") || sTalker.Equals("Jennifer"))
                {
                    // Two different talker names in each language light up this same Img_Rabbit.
                    Img_Rabbit.color = Color.white;
                    GO_Rabbit.transform.SetAsLastSibling();
                }
                break;
            /************※ 12장 ※************/
            case 121:
            case 122:
                if (sTalker.Equals("에바") || sTalker.Equals("Eva"))
                {
                    Img_Eva.color = Color.white;
                    GO_Eva.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("조개") || sTalker.Equals("Clam"))
                {
                    Img_Clam.color = Color.white;
                    GO_Clam.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("복어") || sTalker.Equals("Blowfish"))
                {
                    Img_Blowfish.color = Color.white;
                    GO_Blowfish.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("참치") || sTalker.Equals("Tuna"))
                {
                    Img_Tuna.color = Color.white;
                    GO_Tuna.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("레이첼") || sTalker.Equals("Rachel"))
                {
                    Img_Rachel.color = Color.white;
                    GO_Rachel.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("에릭") || sTalker.Equals("Eric"))
                {
                    Img_Eric.color = Color.white;
                    GO_Eric.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("린다") || sTalker.Equals("Linda") || (iCurrentIndex == 582) || (iCurrentIndex == 584))
                {
                    Img_Linda.color = Color.white;
                    GO_Linda.transform.SetAsLastSibling();
                }
                break;
            /************※ 13장 ※************/
            case 131:
                if (sTalker.Equals("에바") || sTalker.Equals("Eva") || (iCurrentIndex == 656))
                {
                    Img_Eva.color = Color.white;
                    GO_Eva.transform.SetAsLastSibling();
                }
                else if (sTalker.Equals("린다") || sTalker.Equals("Linda"))
                {
                    Img_Linda.color = Color.white;
                    GO_Linda.transform.SetAsLastSibling();
                }
                break;
        }
    }

    /// <summary>
    /// Resets the chapter's character images to gray; a stage with no case leaves all colors as
    /// they are. For each stage it has to list every image that ProcessText can turn white, or a
    /// former speaker stays white.
    /// </summary>
    private void GrayCharacter()
    {
        switch (iStage)
        {
            /************※ 8장 ※************/
            case 81:
            case 82:
                Img_Eva.color = Color.gray;
                Img_Clam.color = Color.gray;
                Img_Blowfish.color = Color.gray;
                Img_Pig.color = Color.gray;
                break;
            /************※ 9장 ※************/
            case 91:
            case 92:
                Img_Eva.color = Color.gray;
                Img_Clam.color = Color.gray;
                Img_Blowfish.color = Color.gray;
                Img_Duck.color = Color.gray;
                break;
            /************※ 10장 ※************/
            case 101:
                Img_Eva.color = Color.gray;
                Img_Mark.color = Color.gray;
                Img_Jin.color = Color.gray;
                break;
            /************※ 11장 ※************/
            case 111:
            case 112:
                Img_Eva.color = Color.gray;
                Img_Clam.color = Color.gray;
                Img_Blowfish.color = Color.gray;
                Img_Cow.color = Color.gray;
                Img_Rabbit.color = Color.gray;
                break;
            /************※ 12장 ※************/
            case 121:
            case 122:
                Img_Eva.color = Color.gray;
                Img_Blowfish.color = Color.gray;
                Img_Clam.color = Color.gray;
                Img_Tuna.color = Color.gray;
                Img_Rachel.color = Color.gray;
                Img_Eric.color = Color.gray;
                Img_Linda.color = Color.gray;
                break;
            /************※ 13장 ※************/
            case 131:
                Img_Eva.color = Color.gray;
                Img_Linda.color = Color.gray;
                break;
        }
    }

    /// <summary>
    /// 로그에 저장하기
    /// </summary>
    /// <param name="sTalker"></param>
    /// <param name="sTalk"></param>
    private void WriteLog(string sTalker, string sTalk)
    {
        // Instantiates the log entry prefab and parents it under GO_Content with
        // worldPositionStays false, so the entry takes local layout under the content. Entries are
        // only ever added, one per shown row, for as long as the scene lives.
        GameObject GO_Prefab = (GameObject)Instantiate(Resources.Load("Prefab/Panel_LogText"), Vector3.zero, Quaternion.identity);
        GO_Prefab.transform.SetParent(GO_Content.transform, false);

        // GetComponentsInChildren returns Text components in hierarchy order; the first gets the
        // name and the second the line, so the prefab needs at least two Text children. Narration
        // rows leave the name Text with the prefab's default content.
        Text Txt_Prefab1 = GO_Prefab.GetComponentsInChildren<Text>()[0];
        Text Txt_Prefab2 = GO_Prefab.GetComponentsInChildren<Text>()[1];

        if (!sTalker.Equals("설명"))
        {
            Txt_Prefab1.text = sTalker;
        }
        Txt_Prefab2.text = sTalk;
    }

    /// <summary>
    /// 설정 버튼 클릭
    /// </summary>
    public void OnClickSettings()
    {
        // 시간 멈춤
        Time.timeScale = 0f;

        // With timeScale 0, scaled-time work stops, such as the WaitForSeconds in ShowCoverOff and
        // tweens on the default update. This method does not restore timeScale, so whatever closes
        // the popup has to.
        SC_Sounds.PlayClick();

        // While this flag is set, Update ignores Escape.
        S_Singleton.SetShowOptionPopup(true);
        GO_Setting.SetActive(true);
    }

    /// <summary>
    /// 로그 버튼 클릭
    /// </summary>
    public void OnClickLog()
    {
        // Ignored while a tween has input locked, so the log cannot open or close during an
        // animation.
        if (!bLoadEnd) { return; }

        SC_Sounds.PlayClick();

        if (bLog)
        {
            bLog = false;
            // Closing: the scroll is parked at x 2000 again and both panels are hidden.
            V_LogPosition.x = 2000f;
            GO_LogScroll.transform.localPosition = V_LogPosition;
            GO_LogScroll.SetActive(false);
            GO_LogBackground.SetActive(false);
        }
        else
        {
            // Opening: both panels appear and the background's DOTweenAnimation restarts. The
            // scroll stays at x 2000 until CallbackLogOn moves it to x 0.
            bLog = true;
            GO_LogScroll.SetActive(true);
            GO_LogBackground.SetActive(true);
            GO_LogBackground.GetComponent<DOTweenAnimation>().DORestart();
        }
    }

    /// <summary>
    /// 스킵 버튼 클릭
    /// </summary>
    public void OnClickSkip()
    {
        // Skips the rest of the current part, and music stops first on every path. Stages 81, 91,
        // 111 and 121 load an act scene through ShowLoading. Stages 82, 92, 101, 112 and 122 set
        // the next chapter's first stage and load its scene directly. Stage 131 goes to the end
        // scene.
        SC_Sounds.PlayClick();
        S_Singleton.StopMusic();

        switch (iStage)
        {
            case 81:
                StartCoroutine("ShowLoading");
                break;
            case 82:
                S_Singleton.SetStage(91);
                SceneManager.LoadScene("09.Ch9");
                break;
            case 91:
                StartCoroutine("ShowLoading");
                break;
            case 92:
                S_Singleton.SetStage(101);
                SceneManager.LoadScene("10.Ch10");
                break;
            case 101:
                // The maximum chapter rises from 10 to 11 only when it is exactly 10, so a value
                // of 12 stays 12. The same rule raises 13 to 14 below.
                if (S_Singleton.GetMaxChapter() == 10)
                {
                    S_Singleton.SetMaxChapter(11);
                }

                S_Singleton.SetStage(111);
                SceneManager.LoadScene("11.Ch11");
                break;
            case 111:
                StartCoroutine("ShowLoading");
                break;
            case 112:
                S_Singleton.SetStage(121);
                SceneManager.LoadScene("12.Ch12");
                break;
            case 121:
                StartCoroutine("ShowLoading");
                break;
            case 122:
                S_Singleton.SetStage(131);
                SceneManager.LoadScene("13.Ch13");
                break;
            case 131:
                if (S_Singleton.GetMaxChapter() == 13)
                {
                    S_Singleton.SetMaxChapter(14);
                }

                // SetEnd(1) is stored in the Singleton before the end scene loads; this class
                // never reads it back.
                S_Singleton.SetEnd(1);
                SceneManager.LoadScene("03.End");
                break;
        }
    }

    /// <summary>
    /// 대화창 누르기
    /// </summary>
    public void OnClickScreen()
    {
        // Taps are dropped while a tween has input locked or the log is open.
        if (!bLoadEnd || bLog) { return; }

        // iCurrentIndex를 +1 해주십시오.
        iCurrentIndex += 1;
        // The text is drawn first, then the staging for the new row runs. A tap past iEndIndex
        // skips ProcessText and only reaches the stage's transition check. Example: with iEndIndex
        // 59, a tap on row 59 gives 60 > 59, so row 60 is never read and the next scene starts.
        if (iCurrentIndex <= iEndIndex)
        {
            ProcessText();
        }

        // Each stage's case reacts to absolute row numbers. DoTweenCharacter, MoveCenter and the
        // fade helpers lock input, and the matching callback releases it.
        switch (iStage)
        {
            /************※ 8장 ※************/
            case 81:
                if (iCurrentIndex == 4) // 조개
                {
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 5) // 에바
                {
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 8) // 복어
                {
                    GO_Clam.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 10) // 에바
                {
                    GO_Blowfish.SetActive(false);
                    // Row 10 hides GO_Blowfish and slides GO_Eva to x 0; the OnComplete of
                    // MoveCenter runs CallbackMoveEnd to unlock input.
                    MoveCenter(GO_Eva);
                }
                if (iCurrentIndex == 11) // 연출용
                {
                    // 연출 이미지 재생
                    GO_KnifeEvade.SetActive(true);
                    GO_KnifeEvade.transform.SetAsLastSibling();
                }
                if (iCurrentIndex == 12) // 사운드 연출
                {
                    SC_Sounds.PlayBomb();
                }
                if (iCurrentIndex == 14) // 돼지
                {
                    DoTweenCharacter(GO_Pig);
                }
                if (iCurrentIndex == 29) // 에바 나타남
                {
                    // When this fade-in ends, CallbackEnd hides GO_Eva and plays the knife sound
                    // for row 29.
                    DoTweenIllurFadeIn(GO_Illur1);
                }
                if (iCurrentIndex == 32) // 에바 사라짐
                {
                    // The fade-out and a new entrance start together, and CallbackEnd deactivates
                    // GO_Illur1 after 0.5 seconds. ChangePosition first mirrors GO_Clam to the
                    // opposite side.
                    DoTweenIllurFadeOut(GO_Illur1);
                    ChangePosition(GO_Clam);
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 38) // 에바 비명
                {
                    GO_Clam.SetActive(false);
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 40) // 연출용
                {
                    // Row 40 locks input itself and calls MoveCharacter directly, whose case 40
                    // shakes Img_Pig; CallbackMoveEnd unlocks afterwards. The sprite swap and the
                    // sound happen on the same tap.
                    bLoadEnd = false;
                    GO_Next.SetActive(false);

                    // 칼을 표창으로 막는 에바
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                    // 사운드 재생
                    SC_Sounds.PlayKnife();

                    MoveCharacter();
                }
                if (iCurrentIndex == 48) // "타다닥!"
                {
                    SC_Sounds.PlayPunch1();
                }
                if (iCurrentIndex == 49) // 돼지 비명
                {
                    bLoadEnd = false;
                    GO_Next.SetActive(false);

                    MoveCharacter();
                }
                // On the last row GO_End replaces GO_Next. The next tap goes past iEndIndex and
                // triggers the transition below.
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    // Stage 81 goes on to its act scene through ShowLoading, while stage 82 below
                    // loads chapter 9 directly.
                    StartCoroutine("ShowLoading");
                }
                break;
            case 82:
                if (iCurrentIndex == 66)
                {
                    DoTweenCharacter(GO_Eva);
                }
                if ((iCurrentIndex == 72) || (iCurrentIndex == 80))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                }
                if (iCurrentIndex == 76)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
                }
                if (iCurrentIndex == 79)
                {
                    GO_Pig.SetActive(false);
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 82)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                    GO_Eva.SetActive(false);
                    GO_Blowfish.SetActive(false);
                    // ChangeCenter snaps GO_Pig to x 0 before its entrance animation restarts.
                    ChangeCenter(GO_Pig);
                    DoTweenCharacter(GO_Pig);
                }
                if (iCurrentIndex == 85)
                {
                    GO_Pig.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 97)
                {
                    GO_Eva.SetActive(false);
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 99)
                {
                    GO_Clam.SetActive(false);
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 109)
                {
                    GO_Blowfish.SetActive(false);
                    ChangePosition(GO_Clam);
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 112)
                {
                    GO_Clam.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);
                }
                if(iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    // Music stops and the Singleton's stage becomes 91 before the chapter 9 scene
                    // loads.
                    S_Singleton.StopMusic();

                    S_Singleton.SetStage(91);
                    SceneManager.LoadScene("09.Ch9");
                }
                break;
            /************※ 9장 ※************/
            case 91:
                if (iCurrentIndex == 125)
                {
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 126)
                {
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 128)
                {
                    GO_Clam.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 129)
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Duck);
                }
                if ((iCurrentIndex == 135) || (iCurrentIndex == 146) || (iCurrentIndex == 150) || (iCurrentIndex == 158))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                }
                if ((iCurrentIndex == 137) || (iCurrentIndex == 148) || (iCurrentIndex == 160))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                }
                if (iCurrentIndex == 144)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
                }
                if (iCurrentIndex == 154)
                {
                    GO_Duck.SetActive(false);
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 156)
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Duck);
                }
                if (iCurrentIndex == 160)
                {
                    GO_Duck.SetActive(false);
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 162) // 사운드 재생
                {
                    SC_Sounds.PlayGroggyFinish();
                }
                if (iCurrentIndex == 163)
                {
                    GO_Eva.SetActive(false);
                    ChangePosition(GO_Duck);
                    DoTweenCharacter(GO_Duck);
                }
                if (iCurrentIndex == 167)
                {
                    GO_Duck.SetActive(false);
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 169)
                {
                    GO_Clam.SetActive(false);
                    ChangePosition(GO_Duck);
                    DoTweenCharacter(GO_Duck);
                    // DoTweenCharacter has just moved GO_Duck to the end of the sibling list;
                    // moving GO_Eva there afterwards keeps GO_Eva drawn on top.
                    GO_Eva.transform.SetAsLastSibling();
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    StartCoroutine("ShowLoading");
                }
                break;
            case 92:
                if (iCurrentIndex == 174)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                    DoTweenCharacter(GO_Eva);
                }
                if ((iCurrentIndex == 195) || (iCurrentIndex == 182) || (iCurrentIndex == 206))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                }
                if ((iCurrentIndex == 176) || (iCurrentIndex == 184) || (iCurrentIndex == 197) || (iCurrentIndex == 204) || (iCurrentIndex == 210) || (iCurrentIndex == 216))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                }
                if (iCurrentIndex == 196)
                {
                    GO_Duck.SetActive(false);
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 198)
                {
                    GO_Clam.SetActive(false);
                    DoTweenCharacter(GO_Duck);
                    GO_Eva.transform.SetAsLastSibling();
                }
                if ((iCurrentIndex == 202) || (iCurrentIndex == 214))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
                }
                if (iCurrentIndex == 216)
                {
                    GO_Duck.SetActive(false);

                    // GO_Blowfish gets a fixed local position of (200, 110) before its entrance.
                    GO_Blowfish.transform.localPosition = new Vector3(200f, 110f);
                    DoTweenCharacter(GO_Blowfish);

                    GO_Eva.transform.SetAsLastSibling();
                }
                if ((iCurrentIndex == 221) || (iCurrentIndex == 231))
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Duck);
                    GO_Eva.transform.SetAsLastSibling();
                }
                if ((iCurrentIndex == 224) || (iCurrentIndex == 233))
                {
                    GO_Duck.SetActive(false);
                    // Rows 224 and 233 both hide GO_Duck and slide GO_Eva to the center; only row
                    // 233 adds the punch sound.
                    MoveCenter(GO_Eva);

                    // 사운드 연출
                    if (iCurrentIndex == 233)
                    {
                        SC_Sounds.PlayPunch1();
                    }
                }
                if (iCurrentIndex == 226)
                {
                    ChangeCenter(GO_Blowfish);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    S_Singleton.StopMusic();

                    S_Singleton.SetStage(101);
                    SceneManager.LoadScene("10.Ch10");
                }
                break;
            /************※ 10장 ※************/
            case 101:
                if (iCurrentIndex == 241)
                {
                    DoTweenCharacter(GO_Mark);
                }
                if (iCurrentIndex == 242)
                {
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 248)
                {
                    GO_Mark.SetActive(false);
                    DoTweenCharacter(GO_Jin);
                }
                if (iCurrentIndex == 249)
                {
                    GO_Jin.SetActive(false);
                    DoTweenCharacter(GO_Mark);
                }
                if (iCurrentIndex == 284)
                {
                    GO_Eva.SetActive(false);

                    // 사운드 재생
                    SC_Sounds.PlayCloseDoor();

                    MoveCenter(GO_Mark);
                }
                if (iCurrentIndex == 287)
                {
                    // ChangeLook flips GO_Jin's facing and ChangePosition mirrors its x, so it
                    // enters on the opposite side facing the other way.
                    ChangeLook(GO_Jin);
                    ChangePosition(GO_Jin);
                    DoTweenCharacter(GO_Jin);
                }
                if (iCurrentIndex == 362)
                {
                    // BGM을 조용하게 바꿉니다.
                    S_Singleton.FadeoutMusic();

                    // The music is faded out before the illustration fades in. CallbackEnd then
                    // hides GO_Mark and GO_Jin for row 362.
                    DoTweenIllurFadeIn(GO_Illur1);
                }
                if (iCurrentIndex == 364)
                {
                    // BGM을 바꿉니다.
                    S_Singleton.PlaySorrowMusic();

                    // GO_Illur2 fades in over GO_Illur1, and CallbackEnd on row 364 then turns
                    // GO_Illur1 off.
                    DoTweenIllurFadeIn(GO_Illur2);
                }
                if (iCurrentIndex == 365)
                {
                    // The black overlay fades up. Row 365 has no step in CallbackEnd or
                    // MoveCharacter, so input unlocks as soon as the fade ends.
                    DoTweenFadeInBlack();
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    S_Singleton.StopMusic();

                    if (S_Singleton.GetMaxChapter() == 10)
                    {
                        S_Singleton.SetMaxChapter(11);
                    }

                    S_Singleton.SetStage(111);
                    SceneManager.LoadScene("11.Ch11");

                }
                break;
            /************※ 11장 ※************/
            case 111:
                if (iCurrentIndex == 370)
                {
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 371)
                {
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 372)
                {
                    GO_Clam.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 374)
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 378)
                {
                    GO_Clam.SetActive(false);
                    MoveCenter(GO_Eva);
                }
                if ((iCurrentIndex == 381) || (iCurrentIndex == 389)) // 복어
                {
                    ChangeCenter(GO_Blowfish);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 382)
                {
                    // 사운드 연출
                    SC_Sounds.PlayBomb();

                    GO_Eva.SetActive(false);
                    MoveCenter(GO_Blowfish);
                }
                if (iCurrentIndex == 386)
                {
                    GO_Blowfish.SetActive(false);
                }
                if (iCurrentIndex == 387)
                {
                    // 사운드 연출
                    SC_Sounds.PlaySwing();
                }
                if (iCurrentIndex == 388)
                {
                    ChangeCenter(GO_Eva);
                    DoTweenCharacter(GO_Eva);
                }
                if ((iCurrentIndex == 390) || (iCurrentIndex == 398) || (iCurrentIndex == 410)) // 젖소
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Cow);
                }
                if (iCurrentIndex == 399)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
                }
                if (iCurrentIndex == 401)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                }
                if ((iCurrentIndex == 396) || (iCurrentIndex == 406))
                {
                    GO_Cow.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);

                    if (iCurrentIndex == 406)
                    {
                        // On row 406 GO_Eva is drawn over the blowfish that was just brought in.
                        GO_Eva.transform.SetAsLastSibling();
                    }
                }
                if (iCurrentIndex == 411)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    StartCoroutine("ShowLoading");
                }
                break;
            case 112:
                if (iCurrentIndex == 416)
                {
                    GO_Cow.SetActive(false);
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                    DoTweenCharacter(GO_Eva);
                }
                if ((iCurrentIndex == 417) || (iCurrentIndex == 429))
                {
                    DoTweenCharacter(GO_Blowfish);
                }
                if ((iCurrentIndex == 418) || (iCurrentIndex == 460) || (iCurrentIndex == 470))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                }
                if ((iCurrentIndex == 419) || (iCurrentIndex == 426)) // 젖소
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Cow);
                }
                if (iCurrentIndex == 422)
                {
                    GO_Cow.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 423)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                }
                if ((iCurrentIndex == 425) || (iCurrentIndex == 458) || (iCurrentIndex == 468))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
                }
                if (iCurrentIndex == 427) // 표창
                {
                    // Row 427 locks input and shows the shuriken image on top. Nothing in this
                    // case unlocks input; that happens only after CallbackEnd runs MoveCharacter's
                    // case 427 and then CallbackMoveEnd.
                    bLoadEnd = false;
                    GO_Next.SetActive(false);

                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                    // 사운드 재생
                    SC_Sounds.PlayShuriken();
                    GO_Shuriken.SetActive(true);
                    GO_Shuriken.transform.SetAsLastSibling();
                }
                if ((iCurrentIndex == 433) || (iCurrentIndex == 450))
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Rabbit);
                }
                if ((iCurrentIndex == 448) || (iCurrentIndex == 451))
                {
                    GO_Rabbit.SetActive(false);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 456)
                {
                    SC_Sounds.PlayWhistle();
                }
                if (iCurrentIndex == 488)
                {
                    GO_Blowfish.SetActive(false);
                    MoveCenter(GO_Eva);
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                    // The review popup shows at most once, because SetReview(true) is stored as it
                    // opens, and only when GetMarket() is below 3. Time is paused with timeScale 0
                    // while it is up.
                    if ((S_Singleton.GetMarket() < 3) && !S_Singleton.GetReview())
                    {
                        // 사운드 재생
                        SC_Sounds.PlayClick();

                        S_Singleton.SetReview(true);
                        Time.timeScale = 0f;
                        S_Singleton.SetShowReview(true);
                        GO_Review.SetActive(true);
                    }
                }

                if (iCurrentIndex > iEndIndex)
                {
                    S_Singleton.StopMusic();

                    S_Singleton.SetStage(121);
                    SceneManager.LoadScene("12.Ch12");
                }
                break;
            /************※ 12장 ※************/
            case 121:
                if (iCurrentIndex == 497)
                {
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 498)
                {
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 502)
                {
                    GO_Blowfish.SetActive(false);
                    MoveCenter(GO_Eva);
                }
                if (iCurrentIndex == 503)
                {
                    GO_Eva.SetActive(false);
                }
                if (iCurrentIndex == 504)
                {
                    // 사운드 연출
                    SC_Sounds.PlayArrows();
                }
                if (iCurrentIndex == 505)
                {
                    DoTweenCharacter(GO_Rachel);
                }
                if (iCurrentIndex == 506)
                {
                    GO_Eric.SetActive(true);
                    DoTweenCharacter(GO_Eric);
                }
                if (iCurrentIndex == 509)
                {
                    GO_Eric.SetActive(false);
                    DoTweenCharacter(GO_Eva);
                }
                if ((iCurrentIndex == 511) || (iCurrentIndex == 524) || (iCurrentIndex == 536))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                }
                if (iCurrentIndex == 515)
                {
                    bLoadEnd = false;
                    GO_Next.SetActive(false);

                    // Row 515 locks input and calls MoveCharacter, whose case 515 shakes
                    // Img_Rachel; CallbackMoveEnd unlocks afterwards.
                    MoveCharacter();
                }
                if ((iCurrentIndex == 516) || (iCurrentIndex == 526))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                }
                if (iCurrentIndex == 535)
                {
                    SC_Sounds.PlayShield();
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    StartCoroutine("ShowLoading");
                }
                break;
            case 122:
                // Rows 544, 572 and 575 bring GO_Eva in; only row 575 first snaps it to x 0.
                if ((iCurrentIndex == 544) || (iCurrentIndex == 572) || (iCurrentIndex == 575))
                {
                    if (iCurrentIndex == 575)
                    {
                        ChangeCenter(GO_Eva);
                    }
                    DoTweenCharacter(GO_Eva);
                }
                if (iCurrentIndex == 549)
                {
                    GO_Rachel.SetActive(false);
                    DoTweenCharacter(GO_Eric);
                }
                if ((iCurrentIndex == 559) || (iCurrentIndex == 614))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
                }
                if (iCurrentIndex == 560)
                {
                    GO_Eric.SetActive(false);
                    MoveCenter(GO_Eva);
                }
                if ((iCurrentIndex == 561) || (iCurrentIndex == 570) || (iCurrentIndex == 599) || (iCurrentIndex == 616))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                }
                if (iCurrentIndex == 562)
                {
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 564)
                {
                    GO_Blowfish.SetActive(false);
                    DoTweenCharacter(GO_Tuna);
                }
                if (iCurrentIndex == 568)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/03");
                }
                if (iCurrentIndex == 569)
                {
                    GO_Eva.SetActive(false);
                    ChangePosition(GO_Blowfish);
                    DoTweenCharacter(GO_Blowfish);
                }
                if (iCurrentIndex == 571)
                {
                    GO_Blowfish.SetActive(false);
                    GO_Tuna.SetActive(false);
                    DoTweenCharacter(GO_Clam);
                }
                if (iCurrentIndex == 574)
                {
                    GO_Clam.SetActive(false);
                    GO_Eva.SetActive(false);
                    // Both characters leave and GO_Background2 fades in over two seconds.
                    // CallbackEnd on row 574 then deactivates GO_Background1.
                    DoTweenBackground(GO_Background2);
                }
                if (iCurrentIndex == 580)
                {
                    SC_Sounds.PlayKnock(); // 사운드 연출
                }
                if (iCurrentIndex == 582)
                {
                    SC_Sounds.PlayOpenDoor(); // 사운드 연출
                    DoTweenCharacter(GO_Linda);
                }
                if (iCurrentIndex == 597)
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    S_Singleton.StopMusic();

                    S_Singleton.SetStage(131);
                    SceneManager.LoadScene("13.Ch13");
                }
                break;
            /************※ 13장 ※************/
            case 131:
                if (iCurrentIndex == 624)
                {
                    DoTweenCharacter(GO_Linda);
                }
                if (iCurrentIndex == 625)
                {
                    DoTweenCharacter(GO_Eva);
                }
                if ((iCurrentIndex == 639) || (iCurrentIndex == 652) || (iCurrentIndex == 655) || (iCurrentIndex == 682))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
                }
                if ((iCurrentIndex == 641) || (iCurrentIndex == 654) || (iCurrentIndex == 657) || (iCurrentIndex == 684))
                {
                    Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
                }
                if (iCurrentIndex == 656)
                {
                    bLoadEnd = false;
                    GO_Next.SetActive(false);
                    // Row 656 locks input and MoveCharacter shakes Img_Eva. ProcessText has
                    // already highlighted GO_Eva for this row by its number.
                    MoveCharacter();
                }

                if (iCurrentIndex == 714)
                {
                    // 사운드 연출
                    SC_Sounds.PlayOpenDoor();

                    GO_Linda.SetActive(false);
                    MoveCenter(GO_Eva);
                }
                if (iCurrentIndex == 716)
                {
                    DoTweenIllurFadeIn(GO_Illur1);
                }
                if (iCurrentIndex == iEndIndex)
                {
                    GO_Next.SetActive(false);
                    GO_End.SetActive(true);
                }

                if (iCurrentIndex > iEndIndex)
                {
                    S_Singleton.StopMusic();

                    if (S_Singleton.GetMaxChapter() == 13)
                    {
                        S_Singleton.SetMaxChapter(14);
                    }

                    S_Singleton.SetEnd(1);
                    SceneManager.LoadScene("03.End");
                }
                break;
        }
    }

    /// <summary>
    /// 로딩
    /// </summary>
    /// <returns></returns>
    private IEnumerator ShowLoading()
    {
        // Shows the loading panel, restarts its animation and stops music. It then loads an act
        // scene asynchronously for stages 81, 91, 111 and 121; yielding the AsyncOperation keeps
        // the coroutine running until the load is done. Any other stage only gets the panel. It is
        // started by name from OnClickSkip and OnClickScreen.
        GO_Loading.SetActive(true);
        GO_Loading.GetComponent<DOTweenAnimation>().DORestart();

        S_Singleton.StopMusic();

        switch (iStage)
        {
            case 81:
                yield return SceneManager.LoadSceneAsync("05.Act5");
                break;
            case 91:
                yield return SceneManager.LoadSceneAsync("06.Act6");
                break;
            case 111:
                yield return SceneManager.LoadSceneAsync("07.Act7");
                break;
            case 121:
                yield return SceneManager.LoadSceneAsync("08.Act8");
                break;
        }
    }

    /************※ 연출------------------------------------------------------------------------------------------------ 연출 ※************/

    private void DoTweenCharacter(GameObject GO_Object)
    {
        // Entrance helper: it locks input, activates the object, draws it on top and restarts its
        // DOTweenAnimation, which the object must have. Nothing here unlocks input. bLoadEnd
        // becomes true again only through CallbackMoveEnd or MoveCharacter's default branch, both
        // reachable from public callbacks.
        bLoadEnd = false;
        GO_Next.SetActive(false);

        GO_Object.SetActive(true);
        GO_Object.transform.SetAsLastSibling();
        GO_Object.GetComponent<DOTweenAnimation>().DORestart();
    }

    private void DoTweenBackground(GameObject GO_Object)
    {
        bLoadEnd = false;
        GO_Next.SetActive(false);

        GO_Object.SetActive(true);
        // Alpha is reset to 0 before DOFade, so the background always fades from transparent to
        // opaque over 2 seconds with a linear ease, ending in CallbackEnd.
        GO_Object.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        GO_Object.GetComponent<Image>().DOFade(1f, 2f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
    }

    private void DoTweenIllurFadeIn(GameObject GO_Object)
    {
        bLoadEnd = false;
        GO_Next.SetActive(false);

        GO_Object.SetActive(true);
        GO_Object.transform.SetAsLastSibling();
        // Same as the background fade, but the illustration is also drawn on top; CallbackEnd runs
        // once alpha reaches 1.
        GO_Object.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
        GO_Object.GetComponent<Image>().DOFade(1f, 2f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
    }

    private void DoTweenIllurFadeOut(GameObject GO_Object)
    {
        bLoadEnd = false;
        GO_Next.SetActive(false);

        GO_Object.SetActive(true);
        // Fades from the current alpha to 0 over 0.5 seconds. The object stays active until
        // CallbackEnd deactivates it for the given row.
        GO_Object.GetComponent<Image>().DOFade(0f, 0.5f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
    }

    private void DoTweenFadeInBlack()
    {
        bLoadEnd = false;
        GO_Next.SetActive(false);

        GO_BlackBackground.SetActive(true);
        GO_BlackBackground.transform.SetAsLastSibling();
        // Unlike the other fade helpers, alpha is not reset first, so the fade starts from the
        // overlay's current alpha. Even from alpha 1 the tween still runs its 2 seconds before
        // calling CallbackEnd.
        GO_BlackBackground.GetComponent<Image>().DOFade(1f, 2f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
    }
}
