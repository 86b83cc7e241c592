/*
 * Runs an eight-page tutorial window in which each page swaps a background sprite, shows or hides
 * three text blocks and a skill block, moves them, and fills them with Korean, Japanese or English
 * text chosen from the system language. Start localizes the buttons and shows page 1, and the Prev
 * and Next handlers step a page counter and call the matching page method. Closing by button or
 * Escape shrinks and fades the window, then CallbackShowOff restores the time scale and clears the
 * tutorial flag held in the Singleton. Pages set only the elements they change, so each relies on
 * the state left by the page before it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class TutorialController : MonoBehaviour
{
    // Singleton
    Singleton S_Singleton;

    public SoundsController SC_Sounds;
    public GameObject GO_Panel;
    public GameObject GO_Window;
    public Image Img_Background;
    public GameObject GO_Text1;
    public GameObject GO_Text2;
    public GameObject GO_Text3;
    public GameObject GO_Skill;
    public Text Txt_Prev;
    public Text Txt_Close;
    public Text Txt_Next;
    public Text Txt_Tutorial1;
    public Text Txt_Tutorial2;
    public Text Txt_Tutorial3;
    public Text Txt_Skill;

    /// <summary>
    /// Shared position buffers for the three text blocks. The x value stays at -300, and each page
    /// rewrites only the y values it needs, so an untouched y keeps whatever an earlier page set.
    /// </summary>
    Vector3 V_Position1;
    Vector3 V_Position2;
    Vector3 V_Position3;

    /// <summary>
    /// Current page, kept within 1 to 8 by the Next and Prev handlers.
    /// </summary>
    int iPage = 1;

    /// <summary>
    /// System language name, read once in InitLanguage and compared by every page method.
    /// </summary>
    string sLanguage;
    
    // Start is called before the first frame update
    void Start()
    {
        S_Singleton = Singleton.instance;

        V_Position1 = new Vector3(-300, 340);
        V_Position2 = new Vector3(-300, 215);
        V_Position3 = new Vector3(-300, 10);

        // Must run before Page1, which reads sLanguage.
        InitLanguage();

        Page1();
    }

    private void OnDestroy()
    {
        S_Singleton = null;

        SC_Sounds = null;

        GO_Panel = null;
        GO_Window = null;
        Img_Background = null;
        GO_Text1 = null;
        GO_Text2 = null;
        GO_Text3 = null;
        GO_Skill = null;

        Txt_Prev = null;
        Txt_Close = null;
        Txt_Next = null;
        Txt_Tutorial1 = null;
        Txt_Tutorial2 = null;
        Txt_Tutorial3 = null;
        Txt_Skill = null;
    }

    // Update is called once per frame
    void Update()
    {
        // Escape closes the window only while the Singleton reports the tutorial as shown;
        // CallbackShowOff clears that flag, so later presses are ignored here.
        if (S_Singleton.GetShowTutorial() && Input.GetKeyDown(KeyCode.Escape))
        {
            SC_Sounds.PlayBack();
            // SetUpdate(true) runs the tweens on unscaled time, so the close animation still plays
            // while Time.timeScale is 0, which CallbackShowOff later resets to 1.
            GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
            // Only the fade tween carries the completion callback. Both tweens last 0.4 seconds,
            // so the window is deactivated once both have finished.
            GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
        }
    }

    /// <summary>
    /// Panel visibility follows this component's enabled state.
    /// </summary>
    void OnEnable()
    {
        GO_Panel.SetActive(true);
    }

    private void OnDisable()
    {
        GO_Panel.SetActive(false);
    }

    // 언어 초기화
    private void InitLanguage()
    {
        // Enum name of the system language, such as "Korean" or "Japanese". Any other language
        // gets the English labels.
        sLanguage = Application.systemLanguage.ToString();

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Prev.text = "이전";
            Txt_Close.text = "닫기";
            Txt_Next.text = "다음";
        }
        else if(sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_Prev.text = "前へ";
            Txt_Close.text = "閉じる";
            Txt_Next.text = "次へ";
        }
        else // 영어
        {
            Txt_Prev.text = "Prev";
            Txt_Close.text = "Close";
            Txt_Next.text = "Next";
        }
    }

    // 닫기 버튼 터치
    public void OnClickClose()
    {
        // Same close sequence as the Escape path in Update.
        SC_Sounds.PlayBack();
        GO_Window.transform.DOScale(Vector3.zero, 0.4f).SetEase(Ease.InBack).SetUpdate(true);
        GO_Window.GetComponent<Image>().DOFade(0, 0.4f).SetEase(Ease.Linear).OnComplete(CallbackShowOff).SetUpdate(true);
    }

    // 다음 버튼 터치
    public void OnClickNext()
    {
        // The click sound plays even when the page is already 8 and nothing else changes.
        SC_Sounds.PlayClick();

        if (iPage == 8)
        {
            return;
        }

        iPage++;

        // The counter is raised before dispatch, so going from page 7 sets it to 8 and calls
        // Page8.
        switch(iPage)
        {
            case 2:
                {
                    Page2();
                }
                break;
            case 3:
                {
                    Page3();
                }
                break;
            case 4:
                {
                    Page4();
                }
                break;
            case 5:
                {
                    Page5();
                }
                break;
            case 6:
                {
                    Page6();
                }
                break;
            case 7:
                {
                    Page7();
                }
                break;
            case 8:
                {
                    Page8();
                }
                break;
        }
    }

    // 이전 버튼 터치
    public void OnClickPrev()
    {
        SC_Sounds.PlayClick();

        // Lower bound matching the upper cap in OnClickNext.
        if (iPage == 1)
        {
            return;
        }

        iPage--;

        // After the decrement the page is at most 7, so there is no case for 8.
        switch (iPage)
        {
            case 1:
                {
                    Page1();
                }
                break;
            case 2:
                {
                    Page2();
                }
                break;
            case 3:
                {
                    Page3();
                }
                break;
            case 4:
                {
                    Page4();
                }
                break;
            case 5:
                {
                    Page5();
                }
                break;
            case 6:
                {
                    Page6();
                }
                break;
            case 7:
                {
                    Page7();
                }
                break;
        }
    }

    // 버튼 이벤트 콜백
    public void CallbackShowOff()
    {
        // Restores the normal time scale. The window itself is left at zero scale and zero alpha
        // by the close tweens.
        Time.timeScale = 1;
        S_Singleton.SetShowTutorial(false);
        GO_Window.SetActive(false);
    }

    // 1페이지
    private void Page1()
    {
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/1");

        // GO_Text1 and GO_Text2 are not toggled here and keep their current state, which is active
        // when coming back from Page2.
        GO_Skill.SetActive(false);
        GO_Text3.SetActive(true);

        // Resets all three y values so that returning from a later page restores the first layout.
        V_Position1.y = 340;
        V_Position2.y = 215;
        V_Position3.y = 10;

        GO_Text1.transform.localPosition = V_Position1;
        GO_Text2.transform.localPosition = V_Position2;
        GO_Text3.transform.localPosition = V_Position3;

        // There is only a Korean branch here, so Japanese falls through to the English text.
        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Tutorial1.text = "체력 게이지 : 0 이 되면 게임 오버입니다.";
            Txt_Tutorial2.text = "그로기 게이지 : 적에게 맞으면 게이지가 찹니다. 모두 차면 추가 공격을 당합니다.";
            Txt_Tutorial3.text = "본 게임은 턴 기반 액션 게임입니다.\n하단에 있는 칼 아이콘이 하이라이트 되면 주인공이 공격할 수 있고 방패 모양이 하이라이트 되면 적이 공격합니다.";
        }
        else
        {
            Txt_Tutorial1.text = "Health Gauge : When it turns zero, it is game over.";
            Txt_Tutorial2.text = "Groggy Gauge : When you get hit by the enemy, the gauge fills up. When it is full, you will receive an additional attack.";
            Txt_Tutorial3.text = "This game is a turn-based action game.\nWhen a Knife-shaped icon highlights, the princess can attack and if shield-shaped icon highlights, the enemy can attack. ";
        }
    }

    // 2페이지
    private void Page2()
    {
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/2");

        GO_Text1.SetActive(true);
        GO_Text2.SetActive(true);
        GO_Text3.SetActive(false);

        // Text3 is hidden on this page, so its y keeps the value Page1 or Page3 set.
        V_Position1.y = -70;
        V_Position2.y = -200;

        GO_Text1.transform.localPosition = V_Position1;
        GO_Text2.transform.localPosition = V_Position2;

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Tutorial1.text = "오른손 펀치 : 오른쪽 버튼을 터치하세요.";
            Txt_Tutorial2.text = "왼손 펀치 : 왼쪽 버튼을 터치하세요.";
        }
        else if(sLanguage.Equals("Japanese"))
        {
            Txt_Tutorial1.text = "右パンチ : 右ボタンをタッチしてください。";
            Txt_Tutorial2.text = "左パンチ : 左ボタンをタッチしてください。";
        }
        else
        {
            Txt_Tutorial1.text = "Right Punch : Touch the right button.";
            Txt_Tutorial2.text = "Left Punch : Touch the left button.";
        }
    }

    // 3페이지
    private void Page3()
    {
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/3");

        GO_Text1.SetActive(false);
        GO_Text2.SetActive(false);
        GO_Text3.SetActive(true);

        // Only Text3 is visible, so only its y changes.
        V_Position3.y = -360;

        GO_Text3.transform.localPosition = V_Position3;

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Tutorial3.text = "공격 콤보 : 주인공 턴에서 적에게 연속 공격 시 콤보가 누적되며 더 강력한 공격을 사용합니다.\n적은 방어를 하므로 적의 방어에 주의해서 공격하세요.";
        }
        else
        {
            Txt_Tutorial3.text = "Attack Combo : During the princess’s turn, a combo will accumulate when you do sequence of attacks, and you will use a stronger attack.\nBecause the enemy defends, attack while evading the enemy’s defense.";
        }
    }

    // 4페이지
    private void Page4()
    {
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/4");

        GO_Text1.SetActive(true);
        GO_Text2.SetActive(true);
        GO_Text3.SetActive(false);

        V_Position1.y = 440;
        V_Position2.y = 310;

        GO_Text1.transform.localPosition = V_Position1;
        GO_Text2.transform.localPosition = V_Position2;

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Tutorial1.text = "오른쪽 방어 : 적이 오른쪽 공격 준비 자세를 취하면 오른쪽 버튼을 터치하세요.";
            Txt_Tutorial2.text = "왼쪽 방어 : 적이 왼쪽 공격 준비 자세를 취하면 왼쪽 버튼을 터치하세요.";
        }
        else if(sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_Tutorial1.text = "右防御 : 敵が右攻撃の準備体勢をとった時は右ボタンをタッチしてください。";
            Txt_Tutorial2.text = "左防御 : 敵が左攻撃の準備体勢をとった時は左ボタンをタッチしてください。";
        }
        else
        {
            Txt_Tutorial1.text = "Right Defense : If your enemy takes the posture of attack on the right, Touch the right button.";
            Txt_Tutorial2.text = "Left Defense : If your enemy takes the posture of attack on the left, Touch the left button.";
        }
    }

    // 5페이지
    private void Page5()
    {
        // Reuses the page 4 background with a single text block.
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/4");

        GO_Text1.SetActive(false);
        GO_Text2.SetActive(false);
        GO_Text3.SetActive(true);

        V_Position3.y = 380;

        GO_Text3.transform.localPosition = V_Position3;

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Tutorial3.text = "일부 적은 오른쪽, 왼쪽의 공격 준비 자세가 동일합니다.\n이런 경우에는 적 무기의 색깔로 구분해야 합니다.\n붉은색은 오른쪽, 푸른 색은 왼쪽 방어를 하세요.";
        }
        else if(sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_Tutorial3.text = "一部の敵は左右の攻撃準備体勢が同じなので、この場合は敵の武器の色で見分けます。\n赤色の時は右防御、青色の時は左防御してください。";
        }
        else
        {
            Txt_Tutorial3.text = "Some of the enemies’ right and left side of attack posture are same.\nIn this case, it must be separated by the color of enemies' weapons.\nDefense left side when it's blue, otherwise when it's red, defense right side.";
        }
    }

    // 6페이지
    private void Page6()
    {
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/5");

        GO_Text1.SetActive(true);
        GO_Text2.SetActive(true);
        GO_Text3.SetActive(true);

        // All three blocks are shown and repositioned, giving every y a fresh value before Page7
        // and Page8 read them.
        V_Position1.y = 455;
        V_Position2.y = 345;
        V_Position3.y = 230;

        GO_Text1.transform.localPosition = V_Position1;
        GO_Text2.transform.localPosition = V_Position2;
        GO_Text3.transform.localPosition = V_Position3;

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Tutorial1.text = "반격 아이콘";
            Txt_Tutorial2.text = "방어 중 반격 아이콘이 보였을 때 반격 버튼을 터치하세요.";
            Txt_Tutorial3.text = "반격 버튼은 타이밍에 맞춰서 한번만 눌러야 합니다. 연타 입력은 허용되지 않습니다.";
        }
        else if(sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_Tutorial1.text = "反撃アイコン";
            Txt_Tutorial2.text = "防御中に反撃アイコンが現れた時は反撃ボタンをタッチしてください。";
            Txt_Tutorial3.text = "反撃ボタンはタイミングに合わせて一度だけ押してください。連打入力はできません。";
        }
        else
        {
            Txt_Tutorial1.text = "CounterAttack Icon";
            Txt_Tutorial2.text = "If you see a counterattack icon while defending, Touch the counterattack button.";
            Txt_Tutorial3.text = "You need to press the counter button only once. Continuous input is not allowed.";
        }
    }

    // 7페이지
    private void Page7()
    {
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/5");

        // Hides the skill block that Page8 shows when the user steps back from page 8.
        GO_Skill.SetActive(false);

        GO_Text1.SetActive(false);
        GO_Text2.SetActive(false);
        GO_Text3.SetActive(true);

        V_Position3.y = 325;

        GO_Text3.transform.localPosition = V_Position3;

        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Tutorial3.text = "적 역시 반격 가능하며 이를 막은 후 다시 반격할 수 있습니다.\n이 때 반격 콤보가 발동됩니다.";
        }
        else if(sLanguage.Equals("Japanese")) // 일본어
        {
            Txt_Tutorial3.text = "敵が反撃してくることもあるため、その場合は敵の反撃を防いだ後に再び反撃することができます。\nこの時、反撃コンボが発動します。";
        }
        else
        {
            Txt_Tutorial3.text = "Enemies can fight back as well and after defense this, you can counterattack again.\nAt this moment, counterattack combo will be triggered.";
        }
    }

    // 8 페이지
    private void Page8()
    {
        // GO_Text3 is positioned and filled but not activated here; this page is only reached from
        // Page7, which leaves it active.
        Img_Background.sprite = Resources.Load<Sprite>("Img_Tutorial/6");

        // This is the only page that shows the skill block; Page7 and Page1 hide it again.
        GO_Skill.SetActive(true);

        GO_Text1.SetActive(true);
        GO_Text2.SetActive(true);

        V_Position1.y = -90;
        V_Position2.y = -240;
        V_Position3.y = -395;

        GO_Text1.transform.localPosition = V_Position1;
        GO_Text2.transform.localPosition = V_Position2;
        GO_Text3.transform.localPosition = V_Position3;

        // As in Page1 and Page3, Japanese gets the English text on this page.
        if (sLanguage.Equals("Korean")) // 한국 용어
        {
            Txt_Skill.text = "그로기는 적에게 맞으면 주인공 그로기가 차고 적을 공격하면 적 그로기가 찹니다.";
            Txt_Tutorial1.text = "그로기가 모두 차면 추가 피해를 입으므로 틈틈이 줄여야 합니다.";
            Txt_Tutorial2.text = "주인공 턴에서 주인공 공격을 적이 막으면 적의 그로기가 줄어듭니다.";
            Txt_Tutorial3.text = "적 턴에서 주인공 반격이 성공하면 주인공 그로기가 줄어듭니다.";
        }
        else
        {
            Txt_Skill.text = "For the groggy gauge, when hit by the enemy, the princess’s groggy gauge fills, and when you attack the enemy, the enemy’s groggy gauge fills.";
            Txt_Tutorial1.text = "You will receive additional damage when your groggy gauge is full, so you have to decrease it little by little.";
            Txt_Tutorial2.text = "During the princess’s turn, if the enemy blocks the princess’s attack, the enemy’s groggy gauge decreases.";
            Txt_Tutorial3.text = "During the enemy’s turn, if the princess succeeds with the counterattack, the princess’s groggy gauge decreases.";
        }
    }
}
