/*
 * Builds a localized share subject and message at start and appends a store link. The link is
 * chosen by the market code and, for other market codes, by system language. On click it plays a
 * sound and, after a short delay, opens the Android share chooser with that text.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections;
using UnityEngine;

public class NativeShare : MonoBehaviour
{
    private Singleton S_Singleton;

    public SoundsController SC_Sounds;

    private string sSubject;
    private string sText;
    private string sUrl;

    private void Start()
    {
        S_Singleton = Singleton.instance;

        string language = Application.systemLanguage.ToString();

        if (language.Equals("Korean"))
        {
            sSubject = "공유하기";
            sText = "\"근육공주2\"";
        }
        else if (language.Equals("Japanese"))
        {
            sSubject = "共有";
            sText = "\"筋肉ひめ2\"";
        }
        else
        {
            sSubject = "Share";
            sText = "\"Muscle Princess2\"";
        }

        // Markets 0 and 1 get fixed links, while every other code, including 2, falls through to
        // the language-specific app page links.
        if (S_Singleton.GetMarket() == 0)
        {
            sUrl = "https://goo.gl/PLAY_STORE_LINK";
        }
        else if (S_Singleton.GetMarket() == 1)
        {
            sUrl = "https://goo.gl/ONE_STORE_LINK";
        }

        else if (language.Equals("Korean"))
        {
            sUrl = "https://itunes.apple.com/kr/app/idAPP_ID";
        }
        else if (language.Equals("Japanese"))
        {
            sUrl = "https://itunes.apple.com/jp/app/idAPP_ID";
        }
        else
        {
            sUrl = "https://itunes.apple.com/app/idAPP_ID";
        }

        // The link is appended once in Start, so Start must have run before OnClickShare. The text
        // then ends with the quoted title, a space and the link.
        sText += " " + sUrl;
    }

    private void OnDestroy()
    {
        S_Singleton = null;

        SC_Sounds = null;
    }

    public void OnClickShare()
    {
        StartCoroutine("Share");
    }

    private IEnumerator Share()
    {
        SC_Sounds.PlayClick();

        yield return new WaitForSeconds(0.1f);

        using AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        using AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");

        // Each Call returns the Intent as a new Java reference, which is disposed at once. The
        // using declarations release the other Java objects when the coroutine finishes.
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND")).Dispose();
        intentObject.Call<AndroidJavaObject>("setType", "text/plain").Dispose();
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), sText).Dispose();

        using AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        using AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        using AndroidJavaObject jChooser = intentClass.CallStatic<AndroidJavaObject>("createChooser", intentObject, sSubject);

        currentActivity.Call("startActivity", jChooser);
    }
}
