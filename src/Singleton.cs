using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.SceneManagement;


//심글턴 클래스
//(주요기능) 스테이지 정보 등 게임에는 중요하지만 보여지지 않는 정보들을 담는 스크립트
public class Singleton : MonoBehaviour
{
    //심글턴 생성
    public static Singleton instance;

    private int iDisplayRate;
    private ObscuredInt iMarket = 0;


    private ObscuredBool bLVL = false;
    private ObscuredBool bReview = false;

    private ObscuredBool bFirstGame;

    private ObscuredFloat fSoundVolume;
    private ObscuredFloat fMusicVolume;
    private ObscuredBool bVibration;
    AudioSource AS_Music;

    //게임 모드(0: 초급, 1: 중급, 2: 고급)
    private ObscuredInt iMode;

    //해당 스테이지 정보
    private ObscuredInt iStage;
    private ObscuredInt iMaxChapter;
    


    //해당 게임 상태 정보
    //옵션
    private ObscuredBool bShowOptionPopup;

    //게임 방법 슬라이드 패널
    private ObscuredBool bShowListPopup1;

    //게임 방법 슬라이드 패널
    private ObscuredBool bShowListPopup2;

    //게임 방법 슬라이드 패널
    private ObscuredBool bShowListPopup3;

    //첫방문 튜토리얼 설명
    private ObscuredBool bShowTutorial;

    //리뷰 실행 패널
    private ObscuredBool bShowReview;

    //엔딩 단계
    private ObscuredInt iEnd;


    private void Awake()
    {
        // The first instance becomes the shared one and any later copy destroys itself. The early
        // return keeps a duplicate from calling DontDestroyOnLoad.
        if (object.ReferenceEquals(instance, null))
            instance = this;
        else if (!object.ReferenceEquals(instance, this))
        {
            Destroy(gameObject);
            return;
        }

        DontDestroyOnLoad(gameObject);
    }


    // Use this for initialization
    void Start()
    {        
        fInit();
    }  


    //전체 초기화
    public void fInit()
    {
        QualitySettings.vSyncCount = 0;
        Application.targetFrameRate = 60;


        //마켓 분기 (0 : 게임스토어, 1 : 원스토어, 2 : TenTap, 3 : 아시아, 4 : Amazon, 5 : AppStore)
        iMarket = 0;


        //16:9 해상도 = 0.56(세로/가로) 4:3 해상도 = 0.75(세로/가로) 
        //16:10 해상도 = 0.63(세로/가로), 5:4 해상도 = 0.8(세로/가로)
        //18.7:9 해상도 0.48(세로/가로)
        //19.5:9 해상도 0.46(세로/가로)
        //21:9 해상도 0.43(세로/가로)

        float fResolution = (float)Screen.width / (float)Screen.height;
        // The width/height ratio is rounded up to two decimals and compared as text. For example,
        // 1080/1920 = 0.5625 becomes "0.57". Any ratio other than "0.63" or "0.67" leaves
        // iDisplayRate at 0.
        string sResolution = (Mathf.Ceil(fResolution * 100) / 100f).ToString(System.Globalization.CultureInfo.InvariantCulture);

        if(sResolution.Equals("0.63"))
        {
            iDisplayRate = 1;
        }
        else if(sResolution.Equals("0.67"))
        {
            iDisplayRate = 2;
        }


        //볼륨(0 ~ 1), 진동(false / true)
        fSoundVolume = ObscuredPrefs.GetFloat("SoundVolume", 1f);

        fMusicVolume = ObscuredPrefs.GetFloat("MusicVolume", 1f);
        bVibration = ObscuredPrefs.GetBool("Vibration", true);

        //게임 진행 중 모드
        iMode = ObscuredPrefs.GetInt("Mode", 1);


        //해당 게임 상태 정보
        iMaxChapter = ObscuredPrefs.GetInt("MaxChapter", 0);

        bLVL = ObscuredPrefs.GetBool("LVL", false);
        bReview = ObscuredPrefs.GetBool("Review", false);

        bFirstGame = ObscuredPrefs.GetBool("First", true);


        //엔딩 단계
        iEnd = 0;


        //해당 게임 상태 정보
        bShowOptionPopup = false;
        bShowListPopup1 = false;
        bShowListPopup2 = false;
        bShowListPopup3 = false;
        bShowTutorial = false;
        bShowReview = false;


        // The first AudioSource on this object is used for music, so this object must have at
        // least one.
        AS_Music = GetComponents<AudioSource>()[0];
        // The music source ignores the listener volume. This lets AudioListener.volume act as the
        // sound-effect level while music uses its own volume.
        AS_Music.ignoreListenerVolume = true;
        AudioListener.volume = fSoundVolume;
        if (AS_Music.ignoreListenerVolume)
        {
            AS_Music.volume = fMusicVolume;
        }
    }


    //해당 장소의 배경음악 플레이
    public void PlayMusic()
    {
        if (SceneManager.GetActiveScene().name == "01.Intro" || SceneManager.GetActiveScene().name == "02.Menu")
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Menu");
        }
        else if (SceneManager.GetActiveScene().name == "00.Prologue")
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Prologue");
        }

        else if(SceneManager.GetActiveScene().name == "19.Epilogue")
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Epilogue");
        }
        else if (SceneManager.GetActiveScene().name == "03.End")
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/End");
        }
        else if (SceneManager.GetActiveScene().name == "02.Ch2"
            || SceneManager.GetActiveScene().name == "05.Ch5"
            || SceneManager.GetActiveScene().name == "09.Ch9"
            || SceneManager.GetActiveScene().name == "11.Ch11"
            || SceneManager.GetActiveScene().name == "18.Ch18")
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Mystery");
        }
        else if (iStage == 31 || iStage == 61
            || SceneManager.GetActiveScene().name == "12.Ch12"
            || SceneManager.GetActiveScene().name == "14.Ch14"
            || SceneManager.GetActiveScene().name == "16.Ch16")
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Story2");
        }
        else if (SceneManager.GetActiveScene().name == "07.Ch7"
            || SceneManager.GetActiveScene().name == "10.Ch10"
            || SceneManager.GetActiveScene().name == "13.Ch13"
            || SceneManager.GetActiveScene().name == "17.Ch17")
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Story3");
        }
        else
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Story");
        }


        StopCoroutine("FadeMusic");
        AS_Music.volume = fMusicVolume;
        AS_Music.Play();
    }


    //서서히 사라지면서 배경음악 플레이를 종료한다.
    public void FadeoutMusic()
    {
        // The coroutine is started by name, so renaming FadeMusic breaks this call without any
        // compile error.
        StartCoroutine("FadeMusic", 0);
    }


    //서서히 나타나면서 슬픈 배경음악 플레이
    public void PlaySorrowMusic()
    {
        // The new clip is set before the fade-in starts. FadeMusic restarts playback from the
        // source's current volume.
        AS_Music.clip = Resources.Load<AudioClip>("Music/Sorrow");

        StartCoroutine("FadeMusic", 1);
    }


    //서서히 사라지거나 나타나는 효과
    IEnumerator FadeMusic(int iFlag)
    {
        if(iFlag == 0)
        {
            // Volume drops by 0.1 every 0.1 s, so full volume fades out in about 1 s. After that
            // it is clamped to 0 and stopped.
            while (AS_Music.volume > 0)
            {
                AS_Music.volume = AS_Music.volume - 0.1f;

                yield return new WaitForSeconds(0.1f);
            }

            AS_Music.volume = 0;
            AS_Music.Stop();
        }
        else
        {
            AS_Music.Play();

            // Volume rises by 0.1 every 0.1 s up to the saved music volume, then is clamped to
            // that value. For example, from 0 to 0.75 takes 8 steps before the clamp.
            while(AS_Music.volume < fMusicVolume)
            {
                AS_Music.volume = AS_Music.volume + 0.1f;

                yield return new WaitForSeconds(0.1f);
            }

            AS_Music.volume = fMusicVolume;
        }
    }


    //해당 상황의 배경음악 플레이
    public void PlayMusicAction()
    {
        // A stage not listed here keeps the current clip and just restarts it.
        if(iStage == 11 || iStage == 41)
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Battle1");
        }
        else if(iStage == 21 || iStage == 81)
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Battle2");
        }
        else if(iStage == 91 || iStage == 111)
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Battle3");
        }
        else if(iStage == 71 || iStage == 121 || iStage == 151)
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Battle4");
        }
        else if(iStage == 161)
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Battle5");
        }

        StopCoroutine("FadeMusic");
        AS_Music.volume = fMusicVolume;
        AS_Music.Play();
    }


    //게임 종료 결과에 따른 배경음악 플레이
    public void PlayMusicGameStatus(int iParam)
    {
        // 0 selects the game-over track, and any other value selects the clear track.
        if(iParam == 0)
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Gameover");
        }
        else
        {
            AS_Music.clip = Resources.Load<AudioClip>("Music/Clear");
        }

        StopCoroutine("FadeMusic");
        AS_Music.volume = fMusicVolume;
        AS_Music.Play();
    }


    //배경음악 종료
    public void StopMusic()
    {
        AS_Music.Stop();
    }


    //배경음악 재생중인지 확인
    public bool IsPlayMusic()
    {
        return AS_Music.isPlaying;
    }


    //재생 멈추면 데이터 저장
    void OnApplicationPause(bool pauseStatus)
    {
        if (pauseStatus)
        {
            // PlayerPrefs is flushed to disk when the app is paused.
            PlayerPrefs.Save();
        }
    }


    
    //LVL 인증 결과
    public void SetLVL(ObscuredBool bParam)
    {
        bLVL = bParam;

        ObscuredPrefs.SetBool("LVL", bLVL);
    }


    //리뷰 인증 결과
    public void SetReview(ObscuredBool bParam)
    {
        bReview = bParam;

        ObscuredPrefs.SetBool("Review", bReview);
    }


    //게임 첫 실행 여부
    public void SetFirstGame(ObscuredBool bParam)
    {
        bFirstGame = bParam;

        ObscuredPrefs.SetBool("First", bFirstGame);
    }


    //음악 볼륨 조절
    public void SetSoundVolume(ObscuredFloat fParam)
    {
        fSoundVolume = fParam;
        AudioListener.volume = fSoundVolume;

        ObscuredPrefs.SetFloat("SoundVolume", fSoundVolume);
    }


    //배경음악 볼륨 조절
    public void SetMusicVolume(ObscuredFloat fParam)
    {
        fMusicVolume = fParam;
        // This is always true after fInit, so the music volume applies to the source directly.
        if (AS_Music.ignoreListenerVolume)
        {
            AS_Music.volume = fMusicVolume;
        }

        ObscuredPrefs.SetFloat("MusicVolume", fMusicVolume);
    }


    //진동 여부
    public void SetVibration(ObscuredBool bParam)
    {
        bVibration = bParam;

        ObscuredPrefs.SetBool("Vibration", bVibration);
    }


    //게임 스테이지 지정
    public void SetStage(ObscuredInt iParam)
    {
        iStage = iParam;
    }


    //게임 난이도 모드
    public void SetMode(ObscuredInt iParam)
    {
        iMode = iParam;

        ObscuredPrefs.SetInt("Mode", iMode);
    }


    //각 챕터 별 최고치 기록 저장
    public void SetMaxChapter(ObscuredInt iParam)
    {
        iMaxChapter = iParam;

        ObscuredPrefs.SetInt("MaxChapter", iMaxChapter);
    }


    //옵션 컨트롤러 보이기 여부
    public void SetShowOptionPopup(ObscuredBool bParam)
    {
        bShowOptionPopup = bParam;
    }


    //게임 방법 리스트1 컨트롤러 보이기 여부
    public void SetShowListPopup1(ObscuredBool bParam)
    {
        bShowListPopup1 = bParam;
    }


    //게임 방법 리스트2 컨트롤러 보이기 여부
    public void SetShowListPopup2(ObscuredBool bParam)
    {
        bShowListPopup2 = bParam;
    }


    //게임 방법 리스트3 컨트롤러 보이기 여부
    public void SetShowListPopup3(ObscuredBool bParam)
    {
        bShowListPopup3 = bParam;
    }


        //첫방문 튜토리얼 설명
    public void SetShowTutorial(ObscuredBool bParam)
    {
        bShowTutorial = bParam;
    }


    //리뷰 실행 여부
    public void SetShowReview(ObscuredBool bParam)
    {
        bShowReview = bParam;
    }


    //엔딩 단계
    public void SetEnd(ObscuredInt iParam)
    {
        iEnd = iParam;
    }



    //게임 마켓
    public ObscuredFloat GetMarket()
    {
        // The int market code is returned widened to ObscuredFloat.
        return (int)iMarket;
    }

    public int GetDisplayRate()
    {
        return iDisplayRate;
    }


    //LVL 인증 결과 받기
    public ObscuredBool GetLVL()
    {
        return bLVL;
    }

    //리뷰 인증 결과 받기
    public ObscuredBool GetReview()
    {
        return bReview;
    }


    //게임 첫 실행 여부
    public ObscuredBool GetFirstGame()
    {
        return bFirstGame;
    }


    //음악 볼륨 조절 받기
    public ObscuredFloat GetSoundVolume()
    {
        return fSoundVolume;
    }


    //배경음악 볼륨 조절 받기
    public ObscuredFloat GetMusicVolume()
    {
        return fMusicVolume;
    }


    //진동 여부 받기
    public ObscuredBool GetVibration()
    {
        return bVibration;
    }


    //게임 스테이지 정보 받기
    public ObscuredInt GetStage()
    {
        return iStage;
    }


    //게임 난이도 모드
    public ObscuredInt GetMode()
    {
        return iMode;
    }

    //각 챕터 별 최고치 기록 받기
    public ObscuredInt GetMaxChapter()
    {
        return iMaxChapter;
    }

    
    //옵션 컨트롤러 보이기 여부 받기
    public ObscuredBool GetShowOptionPopup()
    {
        return bShowOptionPopup;
    }


    //게임 방법 리스트1 컨트롤러 보이기 여부 받기
    public ObscuredBool GetShowListPopup1()
    {
        return bShowListPopup1;
    }


    //게임 방법 리스트2 컨트롤러 보이기 여부 받기
    public ObscuredBool GetShowListPopup2()
    {
        return bShowListPopup2;
    }


    //게임 방법 리스트3 컨트롤러 보이기 여부 받기
    public ObscuredBool GetShowListPopup3()
    {
        return bShowListPopup3;
    }


    //첫방문 튜토리얼 설명
    public ObscuredBool GetShowTutorial()
    {
        return bShowTutorial;
    }


    //리뷰 실행 여부
    public ObscuredBool GetShowReview()
    {
        return bShowReview;
    }


    //엔딩 단계
    public ObscuredInt GetEnd()
    {
        return iEnd;
    }
}
