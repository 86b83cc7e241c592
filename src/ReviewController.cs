/*
 * Shows a review-request popup with its texts in Korean, Japanese or English. Its close tweens use
 * SetUpdate(true), so they run on unscaled time and still play while Time.timeScale is 0. The
 * completion callback sets the time scale back to 1, clears the Singleton's review flag and hides
 * the window. The Review button opens a store page chosen by the Singleton's market code, then
 * closes the popup the same way as Close and Escape.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// ReviewController.
/// </summary>
public class ReviewController : MonoBehaviour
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
    /// Name of the system language, filled in by InitLanguage.
    /// </summary>
    private string sLanguage;

    /// <summary>
    /// "Txt_ReviewText".
    /// </summary>
    public Text Txt_ReviewText;

    /// <summary>
    /// Txt_Review.
    /// </summary>
    public Text Txt_Review;

    /// <summary>
    /// Txt_Close.
    /// </summary>
    public Text Txt_Close;

    /// <summary>
    /// Start
    /// </summary>
    private void Start()
    {
        // The Singleton is taken in Start; OnEnable and OnDisable only touch the panel and never
        // use it.
        S_Singleton = Singleton.instance;

        InitLanguage();
    }

    /// <summary>
    /// OnEnable
    /// </summary>
    private void OnEnable()
    {
        GO_Panel.SetActive(true);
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
        // Escape closes the popup only while the Singleton's review flag is set.
        if (S_Singleton.GetShowReview() == true)
        {
            if (Input.GetKeyDown(KeyCode.Escape))
            {
                SC_Sounds.PlayBack();

                // SetUpdate(true) drives the tween with unscaled time, so it completes even when
                // the game runs with a time scale of 0.
                GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
                GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
            }
        }
    }

    /// <summary>
    /// 게임언어별 텍스트 설정
    /// </summary>
    private void InitLanguage()
    {
        sLanguage = Application.systemLanguage.ToString();

        // Korean and Japanese each get their own texts; every other system language gets English.
        if (sLanguage.Equals("Korean"))
        {
            Txt_ReviewText.text = "근육공주를 즐겨 주셔서 감사합니다.\n\n게임 리뷰를 해 주시면 여러분 의견을 반영하여 더욱 재미있는 게임을 만들 수 있습니다.";
            Txt_Review.text = "리뷰";
            Txt_Close.text = "닫기";
        }
        else if (sLanguage.Equals("Japanese"))
        {
            Txt_ReviewText.text = "筋肉姫をお楽しみ頂き、ありがとうございます。\n皆様のご意見を反映してより良いゲーム作りに努めてまいりますので、お手数ですがレビューして頂けますと幸いです。";
            Txt_Review.text = "レビュー";
            Txt_Close.text = "閉じる";
        }
        else
        {
            Txt_ReviewText.text = "Thank you for enjoying 'Muscle Princess'.\nPlease create your own review and we will be reflected your precious opinions in developing better games.";
            Txt_Review.text = "Review";
            Txt_Close.text = "Close";
        }
    }

    /// <summary>
    /// DOTween 종료시 콜백
    /// </summary>
    public void CallbackShowOff()
    {
        // Restores normal game speed, whichever of Review, Close or Escape closed the popup.
        Time.timeScale = 1;

        S_Singleton.SetShowReview(false);

        GO_Window.SetActive(false);
    }

    /// <summary>
    /// GO_Review 버튼 클릭 행위
    /// </summary>
    public void OnClickReview()
    {
        SC_Sounds.PlayBack();

        // Market codes 0, 1 and 2 each open a different store link; any other code opens nothing,
        // but the window still closes below.
        if (S_Singleton.GetMarket() == 0)
        {
            Application.OpenURL("market://details?id=com.example.app");
        }
        else if (S_Singleton.GetMarket() == 1)
        {
            Application.OpenURL("onestore://common/product/YOUR_ONESTORE_PRODUCT_ID?view_type=1");
        }
        else if (S_Singleton.GetMarket() == 2)
        {
            Application.OpenURL("itms-apps://itunes.apple.com/app/idYOUR_APP_STORE_ID");
        }

        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
    }

    /// <summary>
    /// GO_Close 버튼 클릭 행위
    /// </summary>
    public void OnClickClose()
    {
        SC_Sounds.PlayBack();

        // Same unscaled close as Escape and Review, with no store link opened.
        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
    }
}
