/*
 * Shows one of three ending sequences, chosen by the ending index read from the shared Singleton,
 * then returns to the menu scene. Start hides every piece, turns on the matching background and
 * part, and restarts that part's DOTween animation. Animation events are expected to call
 * CallbackShowEnd and CallbackComplete. OnClickTouch leaves only after CallbackComplete has set
 * the touch flag, while Escape leaves at any time. Both paths stop the music before loading the
 * menu.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.SceneManagement;

public class EndController : MonoBehaviour
{
    private Singleton S_Singleton;

    public GameObject GO_Background;
    public GameObject GO_Background2;
    public GameObject GO_Part1;
    public GameObject GO_Part2;
    public GameObject GO_Part3;
    public GameObject GO_Continued;

    private int iEnd;
    private bool bTouch;

    private void Start()
    {
        S_Singleton = Singleton.instance;

        iEnd = S_Singleton.GetEnd();

        // Everything starts hidden so that only the switch below decides what is visible. An index
        // outside 0 to 2 leaves every piece off.
        GO_Background.SetActive(false);
        GO_Background2.SetActive(false);
        GO_Part1.SetActive(false);
        GO_Part2.SetActive(false);
        GO_Part3.SetActive(false);
        GO_Continued.SetActive(false);

        switch (iEnd)
        {
            case 0:
                GO_Background.SetActive(true);
                GO_Part1.SetActive(true);
                GO_Part1.GetComponent<DOTweenAnimation>().DORestart();
                break;
            case 1:
                GO_Background.SetActive(true);
                GO_Part2.SetActive(true);
                GO_Part2.GetComponent<DOTweenAnimation>().DORestart();
                break;
            case 2:
                GO_Background2.SetActive(true);
                GO_Part3.SetActive(true);
                GO_Part3.GetComponent<DOTweenAnimation>().DORestart();
                break;
        }

        if (!S_Singleton.IsPlayMusic()) // 음악 재생 중이 아니면
        {
            S_Singleton.PlayMusic();
        }
    }

    private void OnDestroy()
    {
        S_Singleton = null;

        GO_Background = null;
        GO_Background2 = null;
        GO_Part1 = null;
        GO_Part2 = null;
        GO_Part3 = null;
        GO_Continued = null;
    }

    public void CallbackComplete() // 종료 애니메이션이 완료되면 호출
    {
        bTouch = true;
    }

    public void CallbackShowEnd()
    {
        GO_Continued.SetActive(true);
        GO_Continued.GetComponent<DOTweenAnimation>().DORestart();
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            S_Singleton.StopMusic();

            SceneManager.LoadScene("02.Menu");
        }
    }

    public void OnClickTouch()
    {
        // Taps that come before the ending animation reports completion are ignored, so touch
        // cannot skip the sequence.
        if (bTouch)
        {
            S_Singleton.StopMusic();

            SceneManager.LoadScene("02.Menu");
        }
    }
}
