using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class UnityLVL : MonoBehaviour
{
    // Singleton
    Singleton S_Singleton;

    public GameObject GO_Panel;
    public GameObject GO_Window;
    public GameObject GO_Button;
    public Text Txt_LVL;
    public Text Txt_Exit;

    string sLanguage;

    // Start is called before the first frame update
    void Start()
    {
        S_Singleton = Singleton.instance;

        InitLanguage();

        GO_Panel.SetActive(false);
        GO_Window.SetActive(false);
        GO_Button.SetActive(false);

        if(S_Singleton.GetMarket() != 0 || S_Singleton.GetLVL())
        {
            return;
        }

#if UNITY_ANDROID
        string publicKey = "Placeholder";
        string salt = "Placeholder";
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaClass nativeLVL = new AndroidJavaClass("com.draritix.lvlunity.NativeLVL");
        nativeLVL.CallStatic("doCheck", currentActivity, publicKey, salt);
#endif
    }

    private void OnDestroy()
    {
        S_Singleton = null;

        GO_Panel = null;
        GO_Window = null;
        GO_Button = null;

        Txt_LVL = null;
        Txt_Exit = null;
    }

    // 언어 초기화
    private void InitLanguage()
    {
        sLanguage = Application.systemLanguage.ToString();

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_LVL.text = "라이센스 체크 중입니다.\n\n이 과정은 한 번만 실행 됩니다.";
            Txt_Exit.text = "나가기";
        }
        else if (sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_LVL.text = "ライセンスのチェック中です。\n\nこのプロセスは、一度だけ実行されます。";
            Txt_Exit.text = "終了";
        }
        else // 영어
        {
            Txt_LVL.text = "Checking the License.\n\nThis Checking runs only once.";
            Txt_Exit.text = "Exit";
        }
    }

    // Success
    public void GetLicenseSuccess(string sCode)
    {
        S_Singleton.SetLVL(true);

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
    }

    // Fail
    public void GetLicenseFail(string sCode)
    {
        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_LVL.text = "이 앱은 불법 복제 버전이거나 인터넷 연결이 안되어 있습니다.\n\n정상 구매하셨으면 인터넷 연결 후 재실행 해주세요.";
        }
        else if (sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_LVL.text = "このアプリは、違法コピーのバージョンであったり、インターネットに接続されておりません。\n\n正式購入している方はインターネットに接続してから再実行してください。";
        }
        else // 영어
        {
            Txt_LVL.text = "This app is piracy version or your device is not connected to the internet.\n\nIf you bought it legally, please try again after connecting to the internet.";
        }

        GO_Button.SetActive(true);
    }

    // Failed Permission
    public void GetPermissionFail(string sCode)
    {
        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_LVL.text = "라이센스 체킹을 위해 전화 권한을 주셔야 합니다.\n\n라이센스 체킹은 한 번만 합니다.";
        }
        else if (sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_LVL.text = "ライセンスチェックのために電話の権限を承認する必要があります。\n\nこのプロセスは、一度だけ実行されます。";
        }
        else // 영어
        {
            Txt_LVL.text = "To check the license, you need to grant the phone permission.\n\nThis Checking runs only once.";
        }

        GO_Button.SetActive(true);
    }

    // Error
    public void GetLicenseError(string sCode)
    {
        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_LVL.text = "라이센스 체크 중 오류가 발생했습니다.\n\n잠시 후 다시 실행하세요.";
        }
        else if (sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_LVL.text = "ライセンスのチェック中にエラーが発生しました。\n\nしばらくして再度実行してください。";
        }
        else // 영어
        {
            Txt_LVL.text = "Failed to check the license.\n\nPlease try again after a while";
        }

        Txt_LVL.text += "\n\nError Code : " + sCode;

        GO_Button.SetActive(true);
    }

    // 콜백
    void CallbackShowOff()
    {
        GO_Panel.SetActive(false);
        GO_Window.SetActive(false);
    }

    // 종료
    public void OnClickExit()
    {
        Application.Quit();
    }
}
