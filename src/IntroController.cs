/*
 * Starts the music on the intro scene. When the intro calls CallbackShowLoading, a coroutine shows
 * a loading label and loads the menu scene asynchronously. The label is hidden at start so it
 * appears only once loading begins.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroController : MonoBehaviour
{
    private Singleton S_Singleton;

    public GameObject GO_LoadingText;

    private void Start()
    {
        S_Singleton = Singleton.instance;

        S_Singleton.PlayMusic();

        if (GO_LoadingText.activeSelf)
        {
            GO_LoadingText.SetActive(false);
        }
    }

    private void OnDestroy()
    {
        S_Singleton = null;

        GO_LoadingText = null;
    }

    public void CallbackShowLoading()
    {
        StartCoroutine("ShowLoading");
    }

    private IEnumerator ShowLoading()
    {
        GO_LoadingText.SetActive(true);

        yield return SceneManager.LoadSceneAsync("02.Menu");
    }
}
