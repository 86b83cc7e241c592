/*
 * Runs a timed boxing battle between the player and a boss. Start reads mode and stage from
 * Singleton and derives difficulty, level and enemy timings; Init then resets health bars, gauges
 * and UI, and CallbackAction starts the turn timer (StartTurn) and the Idle loop. Turns alternate
 * on two draining sliders: in the player's turn Idle keeps restarting EnemyShield and button
 * presses become punches through ClickAttack and Attack, while in the enemy's turn Idle starts
 * EnemyAttack, which the player answers with Shield and an upward counter. The coroutines share
 * iAttackState as a small state machine, plus bAttack, bGroggy and bGameStatus, and they start and
 * stop each other by string name. Every hit runs through Damage, which eases the health bars and
 * feeds Groggy; a full gauge runs GroggyReady, GroggyStart and a scripted combo, and zero health
 * runs GameStatus, whose result buttons lead to Retry, the next chapter scene or the menu.
 */
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine;
using DG.Tweening;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameController : MonoBehaviour
{
	private Singleton S_Singleton;
	public SettingController SC_Setting;
	/// <summary>
	/// Stays true only when the stage's chapter is at or past the saved maximum chapter; a victory
	/// then stores the next chapter through SaveMaxChapter.
	/// </summary>
	private ObscuredBool bMaxChapter = true;
	private string sLanguage;
	/// <summary>
	/// True from Start until StartGame finishes its one-second intro; while it is set, ClickAttack
	/// and both shield handlers ignore input and CallbackMiss leaves the miss image alone.
	/// </summary>
	private ObscuredBool bReady = true;
	public SoundsController SC_Sounds;
	/// <summary>
	/// Mode from Singleton: 0 gives 400 HP, slower enemy timing and boss damage cut to 80%; 2 gives
	/// 300 HP and the fastest timing; any other value gives 350 HP, and mode 1 also sets middle
	/// timings.
	/// </summary>
	private ObscuredInt iMode;
	/// <summary>
	/// 0, 1 or 2 from the stage range; above 0 it raises boss damage by 20% in Damage, and it
	/// scales the per-hit damage in GroggyDamage.
	/// </summary>
	private ObscuredInt iLevel;
	private ObscuredInt iStage;
	/// <summary>
	/// Set in Start from a fixed list of boss stages (stage 11 gives 1, up to 161 giving 10); it
	/// sizes boss HP, hit chance, timings, sounds and hand positions, and any unlisted stage leaves
	/// it at 0.
	/// </summary>
	private ObscuredInt iDifficulty;
	/// <summary>
	/// Consecutive landed punches; Damage caps the value it reads at 10, and a blocked punch, a
	/// boss turn or a groggy resets it.
	/// </summary>
	private ObscuredInt iComboAttack = 0;
	/// <summary>
	/// Counter chain, raised by each upward counter and each boss counter-attack, capped at
	/// iComboMAX, and cleared by Damage once a counter hit by either side lands.
	/// </summary>
	private ObscuredInt iCounterAttack = 0;
	/// <summary>
	/// Set when the boss blocks a counter and answers it, so EnemyDamage applies boss-counter
	/// damage instead of a normal hit.
	/// </summary>
	private bool bCounterAttack = false;
	private int iComboMAX = 99;
	/// <summary>
	/// Health values and maximums; the boss maximum is 120 + 120 × iDifficulty, set in Init.
	/// </summary>
	private ObscuredInt iHP = 0;
	private ObscuredInt iHPMAX = 350;
	private ObscuredInt iEHPMAX = 0;
	private ObscuredInt iEHP = 0;
	/// <summary>
	/// Gauges from 0 to 100: iGroggy fills when the player takes damage and iEGroggy when the boss
	/// does; reaching 100 starts a groggy sequence.
	/// </summary>
	private ObscuredInt iGroggy = 0;
	private ObscuredInt iEGroggy = 0;
	public Enemy E_Enemy;
	public GameObject GO_Setting;
	public GameObject GO_Tutorial;
	/// <summary>
	/// True in the player's turn and false in the enemy's turn; StartTurn flips it when the active
	/// slider runs out.
	/// </summary>
	private ObscuredBool bAttack = true;
	/// <summary>
	/// Base delay: punches hold for 0.2 of it, counters 0.5, the tail of a guard 0.4 and a boss hit
	/// the full value.
	/// </summary>
	private ObscuredFloat fDelayTime = 1.0f;
	private ObscuredFloat fDelayShield = 0.3f;
	private ObscuredFloat fDelayAttackTime = 0.5f;
	/// <summary>
	/// Enemy timings in seconds for guard length, pause length, blocked-punch pause and the time
	/// allowed to guard an attack; Start replaces them per mode and shortens the last two by
	/// difficulty.
	/// </summary>
	private ObscuredFloat fDelayEnemyShieldTime = 1.0f;
	private ObscuredFloat fDelayEnemyIdleTime = 1.0f;
	private ObscuredFloat fDelayEnemyShield = 0.3f;
	private ObscuredFloat fDelayEnemyReadyTime = 0.9f;
	/// <summary>
	/// Sprite sheet loaded in Start; fixed indexes pick the up-button and combo-digit images, so
	/// the order of the sheet must stay as it is.
	/// </summary>
	private Sprite[] Spr_Images;
	public GameObject GO_Damaged;
	public GameObject GO_CounterAttack;
	public GameObject GO_Action;
	public GameObject GO_ButtonUp;
	public GameObject GO_PunchR;
	public GameObject GO_PunchL;
	public GameObject GO_ShieldR;
	public GameObject GO_ShieldL;
	public GameObject GO_PunchU;
	public GameObject GO_Miss;
	public GameObject GO_SkillE1;
	public GameObject GO_SkillE2;
	public GameObject GO_SkillE3;
	public GameObject GO_SkillE4;
	public GameObject GO_SkillFinish;
	public GameObject GO_ComboA10;
	public GameObject GO_ComboA1;
	public GameObject GO_ComboC10;
	public GameObject GO_ComboC1;
	public GameObject GO_PrincessIcon;
	public GameObject GO_PrincessTurnIcon;
	public GameObject GO_EnemyIcon;
	public GameObject GO_EnemyTurnIcon;
	public GameObject GO_PrincessTurn;
	public GameObject GO_EnemyTurn;
	public Slider Sli_PrincessTurn;
	public Slider Sli_EnemyTurn;
	public Slider Sli_HP;
	/// <summary>
	/// Boss health is shown as stacked bars of 240 each; iEHPIndex is the topmost visible bar, and
	/// both arrays need at least six entries.
	/// </summary>
	public Slider[] Sli_EHP;
	public GameObject[] GO_EHPBar;
	private int iEHPIndex;
	public Slider Sli_Groggy;
	public Slider Sli_EGroggy;
	public GameObject GO_Skip;
	/// <summary>
	/// iSkip is how many Init calls pass before GO_Skip is shown, and iSkipCount counts them.
	/// </summary>
	private int iSkip;
	private int iSkipCount;
	/// <summary>
	/// Shared hand position written by PunchPosition; effect positions are offsets from it, so
	/// PunchPosition must run before they are computed.
	/// </summary>
	private Vector3 V_HandPosition = new Vector3(0, 0);
	/// <summary>
	/// Shared scale used by both ComboEffect and GroggyEnemy; each overwrites it before use.
	/// </summary>
	private Vector3 V_ComboScale = new Vector3(2, 2);
	/// <summary>
	/// Boss anchor position; Init sets y and Shaking changes only x.
	/// </summary>
	private Vector3 V_EnemyPosition = new Vector3(0, 110);
	private Vector3 V_EnemyFacePosition = new Vector3(100, 0);
	public GameObject GO_PunchREffect;
	public GameObject GO_PunchLEffect;
	public GameObject GO_PunchUEffect;
	public GameObject GO_SkillEffect;
	public Animator A_PunchREffect;
	public Animator A_PunchLEffect;
	public Animator A_PunchUEffect;
	public ParticleSystem PS_Shield;
	public ParticleSystem PS_Uppercut;
	/// <summary>
	/// Side of the last punch button; Attack reads it to pick the sprite, sound and effect side.
	/// </summary>
	private bool bRightPunch = true;
	private bool bGroggy = false;
	/// <summary>
	/// 0 when the player's gauge filled, which leads to the boss combo; 1 when the boss's gauge
	/// filled, which leads to the player skill.
	/// </summary>
	private int iGroggyFlag;
	private Vector3 V_GroggyIconsPosition = new Vector3(0, -10);
	public GameObject GO_GroggyReady;
	public GameObject GO_GroggyEReady;
	public GameObject GO_SkillBackground;
	public GameObject GO_AniFace;
	public GameObject GO_AniFaceLight1;
	public GameObject GO_AniFaceLight2;
	public GameObject GO_FacePrincess;
	public GameObject GO_FaceEnemy;
	private Vector3 V_LightPosition = new Vector3(0, 0);
	/// <summary>
	/// Six hit spots for the boss combo, 0–2 on one side and 3–5 on the other, refilled at the
	/// start of every GroggyEnemy run.
	/// </summary>
	private Vector3[] GroggyPosition;
	Vector3 V_EffectPosition = new Vector3(0, 0);
	Vector3 V_OutPosition = new Vector3(1000, 1000);
	/// <summary>
	/// State shared by all coroutines: 0 free, 1/2 boss attack from right/left awaiting a guard, 3
	/// punch in flight, 4/5 guarded right/left, 6 punch landed, 7 player hit, 9 busy, 10 counter
	/// window open, 11 counter punch, 12 groggy, 13/14 boss guarding right/left, 15 boss pause.
	/// </summary>
	private ObscuredInt iAttackState = 0;
	private Color C_Original;
	/// <summary>
	/// Set when a battle ends; the Idle, StartTurn and groggy loops stop on it, and ClickAttack
	/// ignores input.
	/// </summary>
	private ObscuredBool bGameStatus = false;
	public GameObject GO_GameStatus;
	public GameObject GO_Victory;
	public GameObject GO_GameOver;
	public GameObject GO_BtnNext;
	public GameObject GO_BtnRetry;
	public GameObject GO_BtnMainMenu;
	public Text Txt_Next;
	public Text Txt_Retry;
	public Text Txt_MainMenu;

	void Start()
	{
		S_Singleton = Singleton.instance;
		iMode = S_Singleton.GetMode();
		iStage = S_Singleton.GetStage();
		// Stage ranges set the level and the number of Init calls before the skip button appears:
		// below 80 gives level 0 and 5, 81 to 139 gives level 1 and 6, every other stage gives
		// level 2 and 7.
		if (iStage < 80)
		{
			iLevel = 0;
			iSkip = 5;
		}
		else if (iStage > 80 && iStage < 140)
		{
			iLevel = 1;
			iSkip = 6;
		}
		else
		{
			iLevel = 2;
			iSkip = 7;
		}

		// Integer division gives the chapter, e.g. stage 41 is chapter 4; below the saved maximum
		// the chapter counts as cleared, otherwise the skip button starts hidden.
		int iChapter = iStage / 10;
		if (iChapter < S_Singleton.GetMaxChapter())
		{
			bMaxChapter = false;
		}
		else
		{
			GO_Skip.SetActive(false);
		}

		// Kept as the enum name, so BtnLanguage compares it against strings such as "Korean".
		sLanguage = Application.systemLanguage.ToString();
		Spr_Images = Resources.LoadAll<Sprite>("Img_ActionUI/UIAction");

		// Only these boss stages get a difficulty, and OnClickNext continues from each of them to
		// the next stage number.
		switch(iStage)
		{
			case 11:
				iDifficulty = 1;
				break;
			case 21:
				iDifficulty = 2;
				break;
			case 41:
				iDifficulty = 3;
				break;
			case 71:
				iDifficulty = 4;
				break;
			case 81:
				iDifficulty = 5;
				break;
			case 91:
				iDifficulty = 6;
				break;
			case 111:
				iDifficulty = 7;
				break;
			case 121:
				iDifficulty = 8;
				break;
			case 151:
				iDifficulty = 9;
				break;
			case 161:
				iDifficulty = 10;
				break;
		}

		// Mode picks the base enemy timings; a mode outside 0–2 keeps the field defaults.
		if(iMode == 0)
        {
			fDelayEnemyShieldTime = 0.9f;
			fDelayEnemyIdleTime = 0.7f;
			fDelayEnemyShield = 0.5f;
			fDelayEnemyReadyTime = 1.5f;
		}
		else if(iMode == 1)
        {
			fDelayEnemyShieldTime = 0.7f;
			fDelayEnemyIdleTime = 0.5f;
			fDelayEnemyShield = 0.35f;
			fDelayEnemyReadyTime = 1.2f;
		}
		else if (iMode == 2)
		{
			fDelayEnemyShieldTime = 0.5f;
			fDelayEnemyIdleTime = 0.3f;
			fDelayEnemyShield = 0.25f;
			fDelayEnemyReadyTime = 0.9f;
		}
		// Harder bosses block and attack faster: mode 1 at difficulty 10 gives 0.35 − 0.15 = 0.2 s
		// and 1.2 − 0.13 = 1.07 s.
		fDelayEnemyShield -= (iDifficulty * 0.015f);
		fDelayEnemyReadyTime -= (iDifficulty * 0.013f);

		// Allocated once here; GroggyEnemy fills it on every run.
		GroggyPosition = new Vector3[6];
		Vector3 V_EffectPosition = new Vector3(0, 0);
		// On a display rate above 0 the boss icons move 20 units right and the player icons take
		// the mirrored x, e.g. an x of 300 becomes 320 and −320.
		if (S_Singleton.GetDisplayRate() > 0)
		{
			V_EffectPosition = GO_EnemyIcon.transform.localPosition;
			V_EffectPosition.x += 20;
			GO_EnemyIcon.transform.localPosition = V_EffectPosition;
			GO_EnemyTurnIcon.transform.localPosition = V_EffectPosition;
			V_EffectPosition.x *= -1;
			GO_PrincessIcon.transform.localPosition = V_EffectPosition;
			GO_PrincessTurnIcon.transform.localPosition = V_EffectPosition;
		}

		// Init must run after the difficulty and timings above are set, since it builds the health
		// bars from iDifficulty.
		Init();
	}

	void OnDestroy()
	{
		S_Singleton = null;
		SC_Sounds = null;
		SC_Setting = null;
		E_Enemy = null;
		GO_Setting = null;
		GO_Tutorial = null;
		GO_Damaged = null;
		GO_CounterAttack = null;
		GO_Action = null;
		GO_ButtonUp = null;
		GO_PunchR = null;
		GO_PunchL = null;
		GO_ShieldR = null;
		GO_ShieldL = null;
		GO_PunchU = null;
		GO_Miss = null;
		GO_SkillE1 = null;
		GO_SkillE2 = null;
		GO_SkillE3 = null;
		GO_SkillE4 = null;
		GO_SkillFinish = null;
		GO_ComboA10 = null;
		GO_ComboA1 = null;
		GO_ComboC10 = null;
		GO_ComboC1 = null;
		GO_PrincessIcon = null;
		GO_PrincessTurnIcon = null;
		GO_EnemyIcon = null;
		GO_EnemyTurnIcon = null;
		GO_PrincessTurn = null;
		GO_EnemyTurn = null;
		Sli_PrincessTurn = null;
		Sli_EnemyTurn = null;
		Sli_HP = null;
		// Assumes both bar arrays hold at least six entries, as Init also does.
		for (int i = 0; i < 6; ++i)
		{
			Sli_EHP[i] = null;
			GO_EHPBar[i] = null;
		}
		Sli_Groggy = null;
		Sli_EGroggy = null;
		GO_Skip = null;
		GO_PunchREffect = null;
		GO_PunchLEffect = null;
		GO_PunchUEffect = null;
		GO_SkillEffect = null;
		A_PunchREffect = null;
		A_PunchLEffect = null;
		A_PunchUEffect = null;
		PS_Shield = null;
		PS_Uppercut = null;
		GO_GroggyReady = null;
		GO_GroggyEReady = null;
		GO_SkillBackground = null;
		GO_AniFace = null;
		GO_AniFaceLight1 = null;
		GO_AniFaceLight2 = null;
		GO_FacePrincess = null;
		GO_FaceEnemy = null;
		GO_GameStatus = null;
		GO_Victory = null;
		GO_GameOver = null;
		GO_BtnNext = null;
		GO_BtnRetry = null;
		GO_BtnMainMenu = null;
		Txt_Next = null;
		Txt_Retry = null;
		Txt_MainMenu = null;
	}

	void Update()
	{
		// 뒤로가기키 입력 확인 및 실행
		if (!S_Singleton.GetShowTutorial() && !S_Singleton.GetShowOptionPopup()) {
			// Escape, which Unity also reports for the Android back button, opens settings unless
			// the tutorial or the option popup is already up.
			if (Input.GetKeyDown(KeyCode.Escape)) {
				OnClickSettings();
			}
		}
	}

	public void OnClickRightButton()
	{
		// 오른쪽에 적 공격 방어 : 캐릭터가 적인 경우
		if (iAttackState == 1 || iAttackState == 2)    // 공격 1, 2
		{
			// While the boss attacks, a right press is a guard unless groggy; if the attack comes
			// from the other side, ClickRightShield lets the boss hit land at once.
			if (!bGroggy)
			{
				ClickRightShield();
				return;
			}
		}
		// Punches are taken only in the player's turn and outside a counter; against a boss guard
		// on this side (13) the punch is blocked through ClickEnemyShield, and any other state
		// goes to ClickAttack, which accepts only 0, 13, 14 and 15.
		if (iAttackState != 11 && bAttack && bGroggy == false)
		{
			bRightPunch = true;
			// 그로기 중 주먹으로 방어 가능
			if (iAttackState == 13)   // 그로기 오른쪽
				StartCoroutine("ClickEnemyShield");
			else
				ClickAttack();
		}
	}
	public void OnClickLeftButton()
	{
		// 왼쪽에 적 공격 방어 : 캐릭터가 적인 경우
		if (iAttackState == 1 || iAttackState == 2)    // 공격 1, 2
		{
			// Mirror of the right button: left guards a state 2 attack, and during a state 1
			// attack the press counts as the wrong side and the boss hit lands.
			if (!bGroggy) ClickLeftShield();
		}
		if (iAttackState != 11 && bAttack && bGroggy == false)
		{
			bRightPunch = false;
			// 그로기 중 주먹으로 방어 가능
			if (iAttackState == 14)   // 그로기 왼쪽
				StartCoroutine("ClickEnemyShield");
			else
				ClickAttack();
		}
	}
	public void OnClickUpButton()
	{
		if (bGroggy) return;
		// Up matters only after a guard: in state 4 or 5 the counter window is not open yet, so
		// the press is a miss that clears the counter chain; in state 10 it becomes counter punch
		// 11.
		if (iAttackState == 4 || iAttackState == 5 || iAttackState == 10)
		{
			if (iAttackState == 4 || iAttackState == 5)
			{
				iCounterAttack = 0;
				GO_ComboC10.SetActive(false);
				GO_ComboC1.SetActive(false);
				StartCoroutine("MissPunch");
			}
			else
			{
				iAttackState = 11;
				ClickAttack();
			}
		}
	}
	// 카운터 어택 실패
	IEnumerator MissPunch()
	{
		SC_Sounds.PlayMiss();
		GO_Miss.SetActive(true);
		// Locks the up button for half a second and swaps its sprite between two sheet entries, so
		// presses during the lock do nothing.
		GO_ButtonUp.GetComponent<Button>().enabled = false;
		GO_ButtonUp.GetComponent<Image>().sprite = Spr_Images[50];
		yield return new WaitForSeconds(0.5f);
		GO_ButtonUp.GetComponent<Button>().enabled = true;
		GO_ButtonUp.GetComponent<Image>().sprite = Spr_Images[49];
	}
	// 게임 초기화
	void Init()
	{
		// Init also runs on Retry, so every step below must return the battle to its starting
		// state.
		S_Singleton.StopMusic();
		S_Singleton.PlayMusicAction();
		GO_Setting.SetActive(false);
		GO_Tutorial.SetActive(false);
		GO_EnemyTurnIcon.SetActive(false);
		GO_EnemyTurn.SetActive(false);
		GO_Damaged.SetActive(false);
		GO_Action.SetActive(false);
		GO_PunchR.SetActive(false);
		GO_PunchL.SetActive(false);
		GO_PunchREffect.SetActive(false);
		GO_PunchLEffect.SetActive(false);
		GO_PunchUEffect.SetActive(false);
		GO_SkillEffect.SetActive(false);
		GO_ShieldR.SetActive(false);
		GO_ShieldL.SetActive(false);
		GO_PunchU.SetActive(false);
		GO_Miss.SetActive(false);
		GO_SkillE1.SetActive(false);
		GO_SkillE2.SetActive(false);
		GO_SkillE3.SetActive(false);
		GO_SkillE4.SetActive(false);
		GO_SkillFinish.SetActive(false);
		GO_ComboA10.SetActive(false);
		GO_ComboA1.SetActive(false);
		GO_ComboC10.SetActive(false);
		GO_ComboC1.SetActive(false);
		GO_CounterAttack.SetActive(false);
		GO_AniFace.SetActive(false);

		GO_ButtonUp.GetComponent<Button>().enabled = true;
		GO_ButtonUp.GetComponent<Image>().sprite = Spr_Images[49];

		// Boss HP is split into 240-point bars: difficulty 4 gives 120 + 480 = 600 HP and
		// iEHPIndex 2, with bars 0 and 1 holding 240 and the top bar 120 because the difficulty is
		// even; difficulty 3 gives 480 HP, index 1 and two full bars.
		if (iMode == 0)
		{
			iHPMAX = 400;
			Sli_HP.value = Sli_HP.maxValue = iHP = iHPMAX;

			iEHP = 120 + (iDifficulty * 120);
			iEHPMAX = iEHP;
			iEHPIndex = iDifficulty / 2;
			Sli_EHP[0].value = Sli_EHP[0].maxValue = 240;
			// The upper bars are hidden first, then only bars 1 to iEHPIndex are shown, so no bar
			// beyond the current layout stays visible.
			for (int i = 1; i < 6; ++i)
			{
				GO_EHPBar[i].SetActive(false);
			}
			for (int i = 1; i <= iEHPIndex; ++i)
			{
				GO_EHPBar[i].SetActive(true);
				if (i == iEHPIndex)
				{
					if (iDifficulty % 2 == 1)
						Sli_EHP[i].value = Sli_EHP[i].maxValue = 240;
					else
						Sli_EHP[i].value = Sli_EHP[i].maxValue = 120;
				}
				else
				{
					Sli_EHP[i].value = Sli_EHP[i].maxValue = 240;
				}
			}
		}
		else if (iMode == 2)
        {
			iHPMAX = 300;
			Sli_HP.value = Sli_HP.maxValue = iHP = iHPMAX;

			iEHP = 120 + (iDifficulty * 120);
			iEHPMAX = iEHP;
			iEHPIndex = iDifficulty / 2;
			Sli_EHP[0].value = Sli_EHP[0].maxValue = 240;
			for (int i = 1; i < 6; ++i)
			{
				GO_EHPBar[i].SetActive(false);
			}
			for (int i = 1; i <= iEHPIndex; ++i)
			{
				GO_EHPBar[i].SetActive(true);
				if (i == iEHPIndex)
				{
					if (iDifficulty % 2 == 1)
						Sli_EHP[i].value = Sli_EHP[i].maxValue = 240;
					else
						Sli_EHP[i].value = Sli_EHP[i].maxValue = 120;
				}
				else
				{
					Sli_EHP[i].value = Sli_EHP[i].maxValue = 240;
				}
			}
		}
		else
        {
			iHPMAX = 350;
			Sli_HP.value = Sli_HP.maxValue = iHP = iHPMAX;

			iEHP = 120 + (iDifficulty * 120);
			iEHPMAX = iEHP;
			iEHPIndex = iDifficulty / 2;
			Sli_EHP[0].value = Sli_EHP[0].maxValue = 240;
			for (int i = 1; i < 6; ++i)
			{
				GO_EHPBar[i].SetActive(false);
			}
			for (int i = 1; i <= iEHPIndex; ++i)
			{
				GO_EHPBar[i].SetActive(true);
				if (i == iEHPIndex)
				{
					if (iDifficulty % 2 == 1)
						Sli_EHP[i].value = Sli_EHP[i].maxValue = 240;
					else
						Sli_EHP[i].value = Sli_EHP[i].maxValue = 120;
				}
				else
				{
					Sli_EHP[i].value = Sli_EHP[i].maxValue = 240;
				}
			}
		}		

		// Both gauges and their sliders start empty on every Init.
		Sli_Groggy.value = Sli_EGroggy.value = iGroggy = iEGroggy = 0;
		if (GO_Victory.activeSelf)
			GO_Victory.SetActive(false);
		if (GO_GameOver.activeSelf)
			GO_GameOver.SetActive(false);
		if (GO_BtnNext.activeSelf)
			GO_BtnNext.SetActive(false);
		if (GO_BtnRetry.activeSelf)
			GO_BtnRetry.SetActive(false);
		if (GO_BtnMainMenu.activeSelf)
			GO_BtnMainMenu.SetActive(false);
		if (GO_GameStatus.activeSelf)
			GO_GameStatus.SetActive(false);

		// The boss sits higher for difficulty 10 on display rate 2.
		if(iDifficulty == 10 && S_Singleton.GetDisplayRate() == 2)
        {
			V_EnemyPosition.y = 170;
		}
		else
        {
			V_EnemyPosition.y = 150;
		}

		// Transparent black is the starting color for the GameStatus fade.
		C_Original = new Color(0, 0, 0);
		C_Original.a = 0;

		E_Enemy.transform.localPosition = V_EnemyPosition;
		GO_PrincessTurnIcon.SetActive(true);
		GO_EnemyTurnIcon.SetActive(false);
		GO_PrincessTurn.SetActive(true);
		GO_EnemyTurn.SetActive(false);
		Sli_PrincessTurn.value = 1;
		Sli_EnemyTurn.value = 1;
		bAttack = true;
		bGroggy = false;
		bGameStatus = false;
		bReady = true;
		// Punch sprites go back to the first tier, since combos restart at zero.
		GO_PunchR.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.RP1");
		GO_PunchL.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.LP1");
		GO_PunchU.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.UP1");
		iComboAttack = 0;
		iCounterAttack = 0;
		bCounterAttack = false;
		iAttackState = 0;
		E_Enemy.SetState(0);
		// The intro object is shown again; input stays blocked by bReady until StartGame clears
		// it.
		GO_Action.SetActive(true);

		// Counts Init calls, the first one from Start included; with iSkip 5 the sixth call, which
		// is the fifth retry, shows the skip button.
		if (iSkipCount < iSkip)
        {
			++iSkipCount;
		}
        else
        {
			GO_Skip.SetActive(true);
		}
	}

	// 플레이어 공격
	void ClickAttack()
	{
		// Ignores input before the intro ends, after the battle ends and during a groggy.
		if (bReady || bGameStatus || bGroggy) return;

		// 플레이어 공격 준비
		if (iAttackState == 0 || iAttackState == 13 || iAttackState == 14 || iAttackState == 15)
		{
			iAttackState = 3;
			if (bAttack)
			{
				StopCoroutine("EnemyShield");
			}
			StartCoroutine("Attack");
		}
		else if (iAttackState == 11)  // 카운터 공격
		{
			// Counter punch: Shield and EnemyAttack are stopped so their timers can neither reset
			// the state nor land a hit while the punch runs.
			StopCoroutine("Shield");
			StopCoroutine("EnemyAttack");

			GO_CounterAttack.SetActive(false);
			GO_ShieldR.SetActive(false);
			GO_ShieldL.SetActive(false);
			// The chain stops at 99, and at the cap the combo digits are no longer refreshed.
			iCounterAttack += 1;
			if (iCounterAttack > iComboMAX)
				iCounterAttack = iComboMAX;
			else
				StartCoroutine("ComboEffect", 1);

			StartCoroutine("Attack");
		}
	}
	// 공의 방어
	void ClickRightShield()
    {
		// A right guard answers only attack 1; during attack 2 the press is the wrong side and the
		// boss hit lands at once.
		if (bReady || bGameStatus) return;
		if (iAttackState == 1)
		{
			iAttackState = 4;
			StartCoroutine("Shield");
		}
		else if(iAttackState == 2)
        {
			StartCoroutine("EnemyDamage");
		}
	}
	void ClickLeftShield()
    {
		// Mirror of ClickRightShield: a left guard answers attack 2, and during attack 1 the boss
		// hit lands.
		if (bReady || bGameStatus) return;
		if (iAttackState == 2)
		{
			iAttackState = 5;
			StartCoroutine("Shield");
		}
		else if (iAttackState == 1)
		{
			StartCoroutine("EnemyDamage");
		}
	}
	// 그로기에서 플레이어 방어
	IEnumerator ClickEnemyShield()
	{
		// The boss blocks a punch thrown into its guard: the guard loop stops, the punch combo
		// resets and the boss gauge drops by 20, floored at 0.
		StopCoroutine("EnemyShield");
		SC_Sounds.PlayShield();
		iComboAttack = 0;
		GO_ComboA10.SetActive(false);
		GO_ComboA1.SetActive(false);

		iEGroggy -= 20;
		if (iEGroggy <= 0)
        {
			iEGroggy = 0;
		}
		Sli_EGroggy.value = iEGroggy;

		// The glove is drawn blocked on the guarded side, with the shield spark offset from the
		// hand position PunchPosition has just set.
		if (iAttackState == 13) // 우에서 좌
		{
			iAttackState = 9;
			GO_PunchR.SetActive(true);
			GO_PunchR.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.RP1");
			E_Enemy.SetState(5);
			GO_PunchR.transform.localPosition = PunchPosition(3);
			V_EffectPosition = V_HandPosition;
			V_EffectPosition.x -= 180;
			V_EffectPosition.y += 35;
			PS_Shield.transform.localPosition = V_EffectPosition;
			PS_Shield.Play();

			// In the player's turn the shared pause fDelayEnemyShield is set to 0.5 s, and
			// Attack's blocked-counter pause also reads that field.
			if (bAttack)
			{
				fDelayEnemyShield = 0.5f;
			}
			yield return new WaitForSeconds(fDelayEnemyShield);
			GO_PunchR.SetActive(false);
		}
		else if (iAttackState == 14) // 좌에서 우
		{
			iAttackState = 9;
			GO_PunchL.SetActive(true);
			GO_PunchL.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.LP1");
			E_Enemy.SetState(5);
			GO_PunchL.transform.localPosition = PunchPosition(4);
			V_EffectPosition = V_HandPosition;
			V_EffectPosition.x += 160;
			V_EffectPosition.y += 30;
			PS_Shield.transform.localPosition = V_EffectPosition;
			PS_Shield.Play();

			if (bAttack)
			{
				fDelayEnemyShield = 0.5f;
			}
			yield return new WaitForSeconds(fDelayEnemyShield);
			GO_PunchL.SetActive(false);
		}
		// Returning to 0 lets Idle start a new guard on its next frame.
		E_Enemy.SetState(0);
		iAttackState = 0;
	}

	// 플레이어의 턴 : 대기 상태
	IEnumerator Idle()
	{
		// Runs every frame until a groggy or the end of the battle: in the player's turn each
		// return to state 0 restarts the boss guard loop, and in the enemy's turn it claims state
		// 9 and starts one boss attack, so no second attack begins before the state is back at 0.
		while (bGroggy == false && bGameStatus == false)
		{
			if (bAttack)
			{
				if (iAttackState == 0)
				{
					iCounterAttack = 0;
					GO_ComboC10.SetActive(false);
					GO_ComboC1.SetActive(false);
					StopCoroutine("EnemyShield");
					StartCoroutine("EnemyShield");
				}
			}
			else
			{
				if (iAttackState == 0)
				{
					iAttackState = 9;
					iComboAttack = 0;
					GO_ComboA10.SetActive(false);
					GO_ComboA1.SetActive(false);
					StopCoroutine("EnemyAttack");
					StartCoroutine("EnemyAttack");
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}
	// 플레이어 공격
	IEnumerator Attack()
	{
		// Hit chance: the roll from 1 to 100 must be at or below the difficulty's rate; in the
		// player's turn the roll is forced to 0, so punches land whatever the rate.
		int iAttackRate = Random.Range(1, 101);
		int iEnemyDamageRate = 0;
		if (iDifficulty == 1)
		{
			iEnemyDamageRate = 60;
		}
		else if (iDifficulty == 2)
		{
			iEnemyDamageRate = 45;
		}
		else if (iDifficulty == 3)
		{
			iEnemyDamageRate = 40;
		}
		else if (iDifficulty == 4)
		{
			iEnemyDamageRate = 30;
		}
		else if (iDifficulty == 5)
		{
			iEnemyDamageRate = 35;
		}
		else if (iDifficulty == 6)
		{
			iEnemyDamageRate = 35;
		}
		else if (iDifficulty == 7)
		{
			iEnemyDamageRate = 30;
		}
		else if (iDifficulty == 8)
		{
			iEnemyDamageRate = 25;
		}
		else if (iDifficulty == 9)
		{
			iEnemyDamageRate = 25;
		}
		else if (iDifficulty == 10)
		{
			iEnemyDamageRate = 20;
		}

		if (bAttack)
			iAttackRate = 0;

		// At difficulty 3 (rate 40), a counter punch in the enemy's turn lands on rolls 1 to 40.
		if (iAttackRate <= iEnemyDamageRate) // 플레이어 데미지
		{
			// Normal punch: sound and sprite tiers follow the combo so far, with 0–1 in the first
			// tier, 2–3 in the second, and 4 and up in the third, which adds a shake and
			// side-specific sounds.
			if (iAttackState == 3)  // 일반 공격
			{
				iAttackState = 6;
				if (iComboAttack < 4)
				{
					SC_Sounds.PlayPunch1();
				}
				else if (bRightPunch)
				{
					SC_Sounds.PlayFireHand();
				}
				else
				{
					SC_Sounds.PlayWaterHand();
				}

				if (bRightPunch)
				{
					E_Enemy.SetState(6);
					GO_PunchR.SetActive(true);
					if (iComboAttack < 2)
						GO_PunchR.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.RP1");
					else if (iComboAttack < 4)
						GO_PunchR.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/1.RP2");
					else if (iComboAttack >= 4)
					{
						StartCoroutine("Shaking");
						GO_PunchR.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/2.RP3");
					}
					GO_PunchR.transform.localPosition = PunchPosition(0);

					V_EffectPosition = V_HandPosition;
					V_EffectPosition.x -= 190;
					V_EffectPosition.y += 55;
					
					// This waits a moment so the effect animator has entered its state before it
					// is read.
					yield return new WaitForSeconds(0.01f);
					GO_PunchREffect.SetActive(true);
					GO_PunchREffect.transform.localPosition = V_EffectPosition;
					// normalizedTime counts plays of the clip, so 1 holds the effect until the
					// animation has played through.
					while (A_PunchREffect.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
                    {
						yield return new WaitForEndOfFrame();
					}
					GO_PunchREffect.SetActive(false);
					

					// Short hold after the effect before the glove hides, 0.2 s at the default
					// delay.
					yield return new WaitForSeconds(fDelayTime * 0.2f);
					GO_PunchR.SetActive(false);
				}
				else
				{
					E_Enemy.SetState(7);
					GO_PunchL.SetActive(true);
					if (iComboAttack < 2)
						GO_PunchL.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.LP1");
					else if (iComboAttack < 4)
						GO_PunchL.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/1.LP2");
					else if (iComboAttack >= 4)
					{
						GO_PunchL.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/2.LP3");
						StartCoroutine("Shaking");
					}
					GO_PunchL.transform.localPosition = PunchPosition(1);

					V_EffectPosition = V_HandPosition;
					V_EffectPosition.x += 190;
					V_EffectPosition.y += 55;

					yield return new WaitForSeconds(0.01f);
					GO_PunchLEffect.SetActive(true);
					GO_PunchLEffect.transform.localPosition = V_EffectPosition;
					while (A_PunchLEffect.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
					{
						yield return new WaitForEndOfFrame();
					}
					GO_PunchLEffect.SetActive(false);

					yield return new WaitForSeconds(fDelayTime * 0.2f);
					GO_PunchL.SetActive(false);
				}
				// The combo is raised before Damage starts, so the first hit already counts as 1
				// in the damage formula.
				++iComboAttack;
				StartCoroutine("ComboEffect", 0);
				StartCoroutine("Damage", 0);
			}
			else  // 카운터 어택
			{
				// Counter punch: any raised shield is hidden, and the tiers follow the counter
				// chain, under 3, under 6, then 6 and up.
				if (GO_ShieldL.activeSelf)
					GO_ShieldL.SetActive(false);
				else if(GO_ShieldR.activeSelf)
					GO_ShieldR.SetActive(false);

				if (iCounterAttack < 6)
                    SC_Sounds.PlayPunch1();
                else
                    SC_Sounds.PlayWaterHand();

				E_Enemy.SetState(8);
				GO_PunchU.SetActive(true);
				if (iCounterAttack < 3)
					GO_PunchU.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.UP1");
				else if (iCounterAttack < 6)
					GO_PunchU.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/1.UP2");
				else if (iCounterAttack >= 6)
					GO_PunchU.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/2.UP3");
				GO_PunchU.transform.localPosition = PunchPosition(2);
				PS_Uppercut.Play();

				yield return new WaitForSeconds(0.01f);
				GO_PunchUEffect.SetActive(true);
				while (A_PunchUEffect.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
				{
					yield return new WaitForEndOfFrame();
				}
				GO_PunchUEffect.SetActive(false);

				// Damage reads the chain as soon as it starts; a landed counter also lowers the
				// player's gauge by 10 + difficulty, floored at 0.
				StartCoroutine("Damage", 1);
				iGroggy -= (10 + iDifficulty);
				if(iGroggy <= 0)
                {
					iGroggy = 0;
				}
				Sli_Groggy.value = iGroggy;
				yield return new WaitForSeconds(fDelayTime * 0.5f);
				GO_PunchU.SetActive(false);
			}
			// Damage lowers iEHP and updates the gauges before its first yield, so these checks
			// already see this hit; a live boss frees the state, and a full boss gauge picks pose
			// 12 instead of 0.
			if (iEHP > 0)
			{			
				if (iEGroggy == 100)
					E_Enemy.SetState(12);
				else
					E_Enemy.SetState(0);
				iAttackState = 0;
			}
		}
		else  // 보스 데미지X
		{
			// Blocked punch: the combo and glove sprites reset, and a blocked counter shows the
			// glove held against the shield for fDelayEnemyShield.
			SC_Sounds.PlayShield();
			E_Enemy.SetState(5);
            iComboAttack = 0;
			GO_PunchR.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.RP1");
			GO_PunchL.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.LP1");
			GO_ComboA10.SetActive(false);
			GO_ComboA1.SetActive(false);
			if (GO_ShieldL.activeSelf)
				GO_ShieldL.SetActive(false);
			else if(GO_ShieldR.activeSelf)
				GO_ShieldR.SetActive(false);

			if (iAttackState == 11)
			{
				GO_PunchU.SetActive(true);
				GO_PunchU.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/0.UP1");
				GO_PunchU.transform.localPosition = PunchPosition(7);

				V_EffectPosition = V_HandPosition;
				V_EffectPosition.x -= 15;
				V_EffectPosition.y += 270;
				PS_Shield.transform.localPosition = V_EffectPosition;
				PS_Shield.Play();

				yield return new WaitForSeconds(fDelayEnemyShield);
				GO_PunchU.SetActive(false);
			}

			// A second roll picks the boss's answer: above the rate it counter-attacks with
			// bCounterAttack set (60% at difficulty 3); otherwise the counter chain clears and the
			// state is freed.
			iAttackRate = Random.Range(1, 101);
			if (iAttackRate > iEnemyDamageRate)
			{
				bCounterAttack = true;
				iAttackState = 9;
				StartCoroutine("EnemyAttack");
			}
			else
			{
				iCounterAttack = 0;
				GO_ComboC10.SetActive(false);
				GO_ComboC1.SetActive(false);
				E_Enemy.SetState(0);
				iAttackState = 0;
			}
		}
	}
	// 적의 턴 : 공격 방어
	IEnumerator EnemyShield()
	{
		// A roll from 1 to 100 below 30 − difficulty − 5 × mode gives a pause instead of a guard:
		// at difficulty 3 and mode 1 the bound is 22, so rolls 1 to 21, or 21%.
		int iEnemyIdle = Random.Range(1, 101);
		if (iEnemyIdle < 30 - iDifficulty - (iMode * 5))
		{
			E_Enemy.SetState(0);
			iAttackState = 15;
			yield return new WaitForSeconds(fDelayEnemyIdleTime);
		}
		else
		{
			// Otherwise the boss guards one random side for fDelayEnemyShieldTime, and a punch on
			// that side is blocked.
			int iRandom = Random.Range(0, 2);
			if (iRandom == 0)
			{
				E_Enemy.SetState(9);
				iAttackState = 13;
			}
			else if (iRandom == 1)
			{
				E_Enemy.SetState(10);
				iAttackState = 14;
			}
			yield return new WaitForSeconds(fDelayEnemyShieldTime);
		}
		// Ends quietly if a groggy or the end of the battle came during the wait, leaving the
		// state to those sequences.
		if (bGroggy || bGameStatus)
			yield break;

		// The guard drops to a 0.1 s pause before the state is freed; if a punch changed the state
		// meanwhile, these steps are skipped.
		if (iAttackState == 13 || iAttackState == 14)
		{
			E_Enemy.SetState(0);
			iAttackState = 15;
			yield return new WaitForSeconds(0.1f);
		}

		if (bGroggy || bGameStatus)
			yield break;

		if (iAttackState == 15)
		{
			iAttackState = 0;
		}
	}
	// 플레이어의 턴 : 방어
	IEnumerator EnemyAttack()
	{
		// The boss picks a side, and the player must press that side within fDelayEnemyReadyTime,
		// e.g. 1.2 − 0.039 = 1.161 s in mode 1 at difficulty 3.
		int iRandom = Random.Range(0, 2);
		if (iRandom == 0)   // 오른쪽 공격
		{
			iAttackState = 1;
			E_Enemy.SetState(1);
		}
		else   // 왼쪽 공격
		{
			iAttackState = 2;
			E_Enemy.SetState(2);
		}
		// A boss counter-attack extends the counter chain shown in the combo digits, and that
		// chain sets its damage in Damage.
		if (bCounterAttack)
		{
			iCounterAttack += 1;
			if (iCounterAttack > iComboMAX)
				iCounterAttack = iComboMAX;
			else
				StartCoroutine("ComboEffect", 1);
		}
		yield return new WaitForSeconds(fDelayEnemyReadyTime);
		// A state still at 1 or 2 means no guard came in time, so the hit lands; a guard has moved
		// the state to 4 or 5.
		if (iAttackState == 1 || iAttackState == 2)
		{
			StartCoroutine("EnemyDamage");
		}
	}
	IEnumerator EnemyDamage()
	{
		// The sound depends on the boss difficulty (5, 6 and 9 have their own), the pose is 3 or 4
		// by side, followed by a shake and an optional vibration.
		if (iAttackState == 1)
		{
			iAttackState = 7;
			if (iDifficulty == 5)
			{
				SC_Sounds.PlayKnife();
			}
			else if (iDifficulty == 6)
			{
				SC_Sounds.PlayBomb();
			}
			else if (iDifficulty == 9)
			{
				SC_Sounds.PlaySword();
			}
			else
			{
				SC_Sounds.PlayPunch1();
			}

			E_Enemy.SetState(3);
			StartCoroutine("Shaking");
			if (S_Singleton.GetVibration())
			{
				Handheld.Vibrate(); // 진동
			}
		}
		else if (iAttackState == 2)
		{
			iAttackState = 7;
			if (iDifficulty == 5)
			{
				SC_Sounds.PlayKnife();
			}
			else if (iDifficulty == 6)
			{
				SC_Sounds.PlayBomb();
			}
			else if (iDifficulty == 9)
			{
				SC_Sounds.PlaySword();
			}
			else
			{
				SC_Sounds.PlayPunch1();
			}
			E_Enemy.SetState(4);
			StartCoroutine("Shaking");
			if (S_Singleton.GetVibration())
			{
				Handheld.Vibrate(); // 진동
			}
		}
		// A hit that answers a blocked counter uses boss-counter damage and clears the flag; any
		// other hit uses normal boss damage.
		if (bCounterAttack)
		{
			bCounterAttack = false;
			StartCoroutine("Damage", 3);
		}
		else
		{
			StartCoroutine("Damage", 2);
		}
		// After the hit time the state is freed only while the player lives; a kill leaves the
		// rest to GameStatus.
		yield return new WaitForSeconds(fDelayTime);
		if (iHP > 0)
		{
			E_Enemy.SetState(0);
			iAttackState = 0;
		}
	}

	// 보스 캐릭터의 흔들림
	IEnumerator Shaking()
	{
		// Ten jumps 0.01 s apart to a random x from −100 to 99 (the integer Range leaves out the
		// top value), then back to x 0, with y kept from Init.
		int iTime = 0;
		while (iTime < 10)
		{
			V_EnemyPosition.x = Random.Range(-100, 100);
			E_Enemy.transform.localPosition = V_EnemyPosition;
			++iTime;
			yield return new WaitForSeconds(0.01f);
		}
		V_EnemyPosition.x = 0;
		E_Enemy.transform.localPosition = V_EnemyPosition;
	}
	// 플레이어의 방어 성공
	IEnumerator Shield()
	{
		// The guard sound depends on the boss difficulty.
		if (iDifficulty == 1 || iDifficulty == 4 || iDifficulty == 5 || iDifficulty == 9)
		{
			SC_Sounds.PlayShieldSteel();
		}
		else if (iDifficulty == 6)
		{
			SC_Sounds.PlayBomb();
		}
		else
		{
			SC_Sounds.PlayShield();
		}

		// State 4 answers a right attack and 5 a left one; the shield is placed by PunchPosition
		// and the spark is offset from it.
		if (iAttackState == 4)    // 우측 방어
		{
			GO_ShieldR.SetActive(true);
			GO_ShieldR.transform.localPosition = PunchPosition(5);
			E_Enemy.SetState(3);
			V_EffectPosition = V_HandPosition;
			V_EffectPosition.x += 20;
			V_EffectPosition.y += 15;
			PS_Shield.transform.localPosition = V_EffectPosition;
			PS_Shield.Play();
		}
		else if (iAttackState == 5)  // 좌측 방어
		{
			GO_ShieldL.SetActive(true);
			GO_ShieldL.transform.localPosition = PunchPosition(6);
			E_Enemy.SetState(4);
			V_EffectPosition = V_HandPosition;
			V_EffectPosition.x -= 20;
			V_EffectPosition.y += 15;
			PS_Shield.transform.localPosition = V_EffectPosition;
			PS_Shield.Play();
		}

		// Timeline after a guard: 0.3 s, then the counter window (state 10) for 0.5 − difficulty ×
		// 0.01 s (0.47 s at difficulty 3), then 0.4 s of busy state before the state is freed and
		// the chain cleared; ClickAttack stops this coroutine when a counter is thrown, so the
		// tail runs only when no counter came.
		yield return new WaitForSeconds(fDelayShield);
		GO_CounterAttack.SetActive(true);
		iAttackState = 10;
		yield return new WaitForSeconds(fDelayAttackTime - (iDifficulty * 0.01f));  // 공격 이펙트 지속 시간
		GO_CounterAttack.SetActive(false);

		iAttackState = 9;
		yield return new WaitForSeconds(fDelayTime * 0.4f);
		if (GO_ShieldR.activeSelf)
			GO_ShieldR.SetActive(false);
		else if (GO_ShieldL.activeSelf)
			GO_ShieldL.SetActive(false);
		iCounterAttack = 0;
		GO_ComboC10.SetActive(false);
		GO_ComboC1.SetActive(false);
		E_Enemy.SetState(0);
		iAttackState = 0;
	}
	// 그로기 카운트
	void Groggy(int iParam, int iDamage)
	{
		float fPercent = 0;
		int iPercent = 0;
		// Boss gauge: the damage as a whole percent of the boss's maximum HP, at least 5, times 2;
		// e.g. 11 damage on 480 HP is 2%, raised to 5, adding 10.
		if (iParam == 0)
		{
			// 받는 데미지 함수 이용해서 그로기 게이지 상승
			fPercent = (float)iDamage / iEHPMAX * 100;
			iPercent = (int)fPercent;
			if (iPercent < 5)
				iPercent = 5;
			iEGroggy += (iPercent * 2);
		}
		else
		{
			// 받는 데미지 함수 이용해서 그로기 게이지 상승
			fPercent = (float)iDamage / iHPMAX * 100;
			// Player gauge: the percent of the player's maximum HP, at least 5, times 5; e.g. 36
			// damage on 350 HP is 10%, adding 50, so two such hits fill it.
			iPercent = (int)fPercent;
			if (iPercent < 5)
				iPercent = 5;
			iGroggy += (iPercent * 5);
		}

		// Both gauges are capped at 100, which the equality checks below rely on.
		if (iGroggy >= 100)
			iGroggy = 100;
		if (iEGroggy >= 100)
			iEGroggy = 100;

		Sli_Groggy.value = iGroggy;
		Sli_EGroggy.value = iEGroggy;

		// If both gauges are full, the player's gauge wins, so the boss combo comes first.
		if (iGroggy == 100)	// 공주의 그로기
		{
			iGroggyFlag = 0;
			StartCoroutine("GroggyReady");
		}
		else if (iEGroggy == 100)	// 몬스터의 그로기
		{
			iGroggyFlag = 1;
			StartCoroutine("GroggyReady");
		}
	}
	// 그로기 발동 전 대기
	IEnumerator GroggyReady()
	{
		// Setting bGroggy first blocks input, stops the turn sliders from draining and ends the
		// Idle loop.
		bGroggy = true;
		bool bShow = true;

		SC_Sounds.PlayGroggyReady();

		// Eight 0.2 s steps blink the indicator for 1.6 s and leave it hidden; if the battle ends
		// during the blink, both indicators are hidden and the sequence stops.
		for (int i = 0; i < 8; ++i)
		{
			if (bGameStatus)
			{
				GO_GroggyReady.SetActive(false);
				GO_GroggyEReady.SetActive(false);
				yield break;
			}

			if (iGroggyFlag == 0)
			{
				GO_GroggyReady.SetActive(bShow);
			}
			else if (iGroggyFlag == 1)
			{
				GO_GroggyEReady.SetActive(bShow);
			}
			if (bShow)
				bShow = false;
			else
				bShow = true;

			yield return new WaitForSeconds(0.2f);
		}

		StartCoroutine("GroggyStart");
	}
	// 그로기 시작
	IEnumerator GroggyStart()
	{
		// Chains and digits reset, and state 12 keeps a pending boss attack from landing when its
		// wait ends.
		iComboAttack = 0;
		iCounterAttack = 0;
		GO_ComboA10.SetActive(false);
		GO_ComboA1.SetActive(false);
		GO_ComboC10.SetActive(false);
		GO_ComboC1.SetActive(false);
		iAttackState = 12;
		
		yield return new WaitForSeconds(0.3f);
		
		// A full player gauge leads to the boss combo through ShowEnemyFace, a full boss gauge to
		// the player skill, and InitGroggy drains the full gauge at the same time.
		if (iGroggyFlag == 0)
        {
			StartCoroutine("ShowEnemyFace");
		}
		else
        {
			StartCoroutine("PrincessSkill");
		}
		StartCoroutine("InitGroggy");
	}
	// 공주의 그로기
	IEnumerator PrincessSkill()
	{
		// Six punches alternate right then left with the third-tier sprite; iComboAttack 5 fixes
		// each hit at 5 + iEHPMAX × 5 / 300, e.g. 13 on a 480-HP boss.
		int iAttackCount = 0;
		iComboAttack = 5;
		while (iAttackCount < 6)
		{
			if (iAttackCount % 2 == 0)
			{
				SC_Sounds.PlayFireHand();
				E_Enemy.SetState(6);

				GO_PunchR.SetActive(true);
				GO_PunchR.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/2.RP3");
				GO_PunchR.transform.localPosition = PunchPosition(0);

				V_EffectPosition = V_HandPosition;
				V_EffectPosition.x -= 220;
				V_EffectPosition.y += 10;
				// Damage starts together with the effect; with bGroggy set it does not feed the
				// gauges, and the end of the battle is checked in CallbackPostPrincessSkill.
				StartCoroutine("Damage", 0);

				GO_PunchREffect.SetActive(true);
				GO_PunchREffect.transform.localPosition = V_EffectPosition;
				while (A_PunchREffect.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
				{
					yield return new WaitForEndOfFrame();
				}
				GO_PunchREffect.SetActive(false);

				GO_PunchR.SetActive(false);
				E_Enemy.SetState(12);
				yield return new WaitForSeconds(0.1f);
			}
			else
			{
				SC_Sounds.PlayWaterHand();
				E_Enemy.SetState(7);
				GO_PunchL.SetActive(true);
				GO_PunchL.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_ActionUI/2.LP3");
				GO_PunchL.transform.localPosition = PunchPosition(1);

				V_EffectPosition = V_HandPosition;
				V_EffectPosition.x += 220;
				V_EffectPosition.y += 10;
				StartCoroutine("Damage", 0);

				GO_PunchLEffect.SetActive(true);
				GO_PunchLEffect.transform.localPosition = V_EffectPosition;
				while (A_PunchLEffect.GetCurrentAnimatorStateInfo(0).normalizedTime < 1)
				{
					yield return new WaitForEndOfFrame();
				}
				GO_PunchLEffect.SetActive(false);

				GO_PunchL.SetActive(false);
				E_Enemy.SetState(12);
				yield return new WaitForSeconds(0.1f);
			}
			++iAttackCount;
		}

		// After the punches the face panel opens; GO_FacePrincess is turned off and back on so it
		// is enabled anew even if it was already active.
		yield return new WaitForSeconds(0.1f);
		GO_SkillBackground.SetActive(true);
		GO_AniFace.SetActive(true);
		GO_FacePrincess.SetActive(false);
		GO_FaceEnemy.SetActive(false);
		GO_FacePrincess.SetActive(true);
	}	
	public void CallbackHidePrincessFace()
    {
		// Closing hit of the skill: iComboAttack 10 makes it 5 + iEHPMAX × 10 / 300, e.g. 21 on a
		// 480-HP boss.
		GO_SkillBackground.SetActive(false);
		GO_AniFace.SetActive(false);

		GO_SkillFinish.SetActive(true);
		SC_Sounds.PlayGroggyFinish();
		GO_SkillEffect.SetActive(true);

		E_Enemy.SetState(8);
		iComboAttack = 10;
		StartCoroutine("Damage", 0);

		StartCoroutine("HidePrincessSkill");
	}	
	IEnumerator HidePrincessSkill()
    {
		yield return new WaitForSeconds(0.8f);
		GO_SkillFinish.SetActive(false);
	}	
	public void CallbackPostPrincessSkill()
    {
		GO_SkillEffect.SetActive(false);

		// Ends the player skill: hits during the skill ran with bGroggy set, so a boss at 0 HP is
		// handled here; otherwise a boss gauge still at 100 starts another groggy, and any other
		// gauge value restarts Idle.
		bGroggy = false;
		iComboAttack = 0;
		if (iEHP == 0)
		{
			StartCoroutine("GameStatus", 1);
		}
		else
		{
			iAttackState = 0;
			E_Enemy.SetState(0);

			if (iEGroggy == 100)
            {
				iGroggyFlag = 1;
				StartCoroutine("GroggyReady");
			}
			else
            {
				StartCoroutine("Idle");
			}
		}
	}
	// 보스의 페이스 등장
	IEnumerator ShowEnemyFace()
	{
		yield return new WaitForSeconds(0.1f);
		Vector3 V_AniPosition = new Vector3(0, 160);
		GO_SkillBackground.SetActive(true);
		GO_AniFace.SetActive(true);
		GO_FacePrincess.SetActive(false);
		GO_FaceEnemy.SetActive(false);
		if (iDifficulty == 4 || iDifficulty == 8 || iDifficulty == 10)
		{
			// AniFace 팀 로고 
			GO_AniFace.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_Skill/2");
		}
		else
		{
			// AniFace 왕국 로고 
			GO_AniFace.GetComponent<Image>().sprite = Resources.Load<Sprite>("Img_Skill/0");
		}
		// Enemy Face Show
		GO_FaceEnemy.SetActive(true);
		// The enemy face starts 200 units to the right and is tweened back to 0 further down.
		V_EnemyFacePosition.x = 200;
		GO_FaceEnemy.transform.localPosition = V_EnemyFacePosition;

		GO_AniFaceLight1.SetActive(false);
		GO_AniFaceLight2.SetActive(false);

		// The panel slides in from x 800 at 50 per frame, which takes 16 frames, and is then
		// snapped to 0 in case it overshoots.
		V_AniPosition.x = 800;
		GO_AniFace.transform.localPosition = V_AniPosition;
		while (GO_AniFace.transform.localPosition.x > 0)
		{
			V_AniPosition = GO_AniFace.transform.localPosition;
			V_AniPosition.x -= 50;
			GO_AniFace.transform.localPosition = V_AniPosition;
			yield return new WaitForEndOfFrame();
		}
		V_AniPosition.x = 0;
		GO_AniFace.transform.localPosition = V_AniPosition;

		StartCoroutine("AniLight");

		// DOTween moves the face to x 0 over 1 s with an ease-out, and on completion
		// CallbackHideEnemyFace starts EnemyFacePost.
		V_EnemyFacePosition.x -= 200;
		GO_FaceEnemy.transform.DOLocalMove(V_EnemyFacePosition, 1.0f).SetEase(Ease.OutQuad).SetAutoKill().OnComplete(CallbackHideEnemyFace);
	}
	void CallbackHideEnemyFace()
    {
		StartCoroutine("EnemyFacePost");
	}
	IEnumerator EnemyFacePost()
    {
		// Holds the panel for 0.5 s, stops the endless AniLight loop by name, hides the panel and
		// starts the boss combo.
		yield return new WaitForSeconds(0.5f);
		StopCoroutine("AniLight");
		GO_SkillBackground.SetActive(false);
		GO_AniFace.SetActive(false);
		StartCoroutine("GroggyEnemy");
	}

	// 보스페이스 이펙트
	IEnumerator AniLight()
	{
		GO_AniFaceLight1.SetActive(true);
		GO_AniFaceLight2.SetActive(true);
		// Two light bars start 800 apart and move 50 per frame; each wraps from past 800 back to
		// −800, so the loop runs until it is stopped by name.
		V_LightPosition.x = -800;
		GO_AniFaceLight1.transform.localPosition = V_LightPosition;
		V_LightPosition.x = -1600;
		GO_AniFaceLight2.transform.localPosition = V_LightPosition;

		while (true)
		{
			V_LightPosition = GO_AniFaceLight1.transform.localPosition;
			V_LightPosition.x += 50;
			if (V_LightPosition.x > 800)
				V_LightPosition.x = -800;
			GO_AniFaceLight1.transform.localPosition = V_LightPosition;

			V_LightPosition = GO_AniFaceLight2.transform.localPosition;
			V_LightPosition.x += 50;
			if (V_LightPosition.x > 800)
				V_LightPosition.x = -800;
			GO_AniFaceLight2.transform.localPosition = V_LightPosition;
			yield return new WaitForEndOfFrame();
		}
	}
	// 보스의 그로기 시작
	IEnumerator GroggyEnemy()
	{
		int iGroggyPosition1 = 0;
		int iGroggyPositionBefor1 = 0;
		int iGroggyPosition2 = 0;
		int iGroggyPositionBefor2 = 0;

		E_Enemy.SetState(11);

		int iTime = 0;
		bool bRight = false;
		bool bFade = false;
		GO_SkillE1.SetActive(true);
		GO_SkillE2.SetActive(true);
		GO_SkillE3.SetActive(true);
		GO_SkillE4.SetActive(true);
		GO_SkillE2.transform.localPosition = V_OutPosition;
		GO_SkillE4.transform.localPosition = V_OutPosition;
		// Default hit spots, three on one side (0–2) and three on the other (3–5); difficulties 3
		// and 9 put all six at one height, and 9 also moves both sides 150 toward the middle.
		GroggyPosition[0].x = 250; GroggyPosition[0].y = 420;
		GroggyPosition[1].x = 150; GroggyPosition[1].y = 160;
		GroggyPosition[2].x = 200; GroggyPosition[2].y = -90;
		GroggyPosition[3].x = -235; GroggyPosition[3].y = 275;
		GroggyPosition[4].x = -150; GroggyPosition[4].y = 110;
		GroggyPosition[5].x = -260; GroggyPosition[5].y = -65;
		// 보스별 그로기 위치
		if (iDifficulty == 3)
		{
			for (int i = 0; i < 6; ++i)
			{
				GroggyPosition[i].y = 160;
			}
		}
		else if(iDifficulty == 9)
        {
			for (int i = 0; i < 6; ++i)
			{
				GroggyPosition[i].y = 110;
			}
			for (int i = 0; i < 3; ++i)
			{
				GroggyPosition[i].x -= 150;
			}
			for (int i = 3; i < 6; ++i)
			{
				GroggyPosition[i].x += 150;
			}
		}

		// Twenty hits 0.1 s apart; bRight flips only on iterations where bFade is false, so each
		// side takes two hits in a row: left, right, right, left, left and so on.
		while (iTime < 20)
		{
			// Random size from 1 to 2; hits on the left mirror it by negating x.
			V_ComboScale.x = V_ComboScale.y = Random.Range(1.0f, 2.0f);
			if (bRight)
			{
				// Rolls again until the spot differs from the previous one on this side.
				iGroggyPositionBefor1 = iGroggyPosition1;
				iGroggyPosition1 = Random.Range(0, 3);
				while (iGroggyPositionBefor1 == iGroggyPosition1)
					iGroggyPosition1 = Random.Range(0, 3);
				GO_SkillE1.transform.localPosition = GroggyPosition[iGroggyPosition1];
				GO_SkillE1.transform.localScale = V_ComboScale;
			}
			else
			{
				iGroggyPositionBefor2 = iGroggyPosition2;
				iGroggyPosition2 = Random.Range(3, 6);
				while (iGroggyPositionBefor2 == iGroggyPosition2)
					iGroggyPosition2 = Random.Range(3, 6);
				GO_SkillE3.transform.localPosition = GroggyPosition[iGroggyPosition2];
				V_ComboScale.x *= -1;
				GO_SkillE3.transform.localScale = V_ComboScale;
			}

			if (iDifficulty == 3)
			{
				SC_Sounds.PlayWhip();
			}
			else if (iDifficulty == 9)
			{
				SC_Sounds.PlayKnife();
			}
			else
			{
				SC_Sounds.PlayPunch2();
			}

			// Every hit costs the player 2 + 2 × level HP, i.e. 40 HP over the 20 hits at level 0
			// and 120 at level 2.
			StartCoroutine("GroggyDamage");

			yield return new WaitForSeconds(0.1f);
			if (bRight)
			{
				GO_SkillE1.transform.localPosition = V_OutPosition;
			}
			else
			{
				GO_SkillE3.transform.localPosition = V_OutPosition;
			}

			// On alternate hits a trailing copy stays at the spot for 0.2 s.
			if (!bFade)
			{
				if (bRight)
				{
					StartCoroutine("GroggyEnemyFadeOut1", GroggyPosition[iGroggyPosition1]);
					bRight = false;
				}
				else
				{
					StartCoroutine("GroggyEnemyFadeOut2", GroggyPosition[iGroggyPosition2]);
					bRight = true;
				}
			}
            if (bFade)
				bFade = false;
			else
				bFade = true;
			++iTime;
		}

		yield return new WaitForSeconds(0.2f);
		GO_SkillE1.SetActive(false);
		GO_SkillE2.SetActive(false);
		GO_SkillE3.SetActive(false);
		GO_SkillE4.SetActive(false);

		// The groggy ends here; a player at 0 HP is handled now, since the damage during the
		// groggy ran with bGroggy set.
		bGroggy = false;
		if (iHP == 0)
		{
			StartCoroutine("GameStatus", 0);
		}
		else
		{
			iAttackState = 0;
			E_Enemy.SetState(0);
			StartCoroutine("Idle");
		}
	}
	// 이펙트
	IEnumerator InitGroggy()
	{
		// Drains whichever gauge is full; the int cast truncates Lerp's result, so while time runs
		// each frame lowers the value by at least 1 (100 becomes 99 at 60 fps) and the loop
		// reaches 0.
		if (iGroggy == 100)
		{
			while (Sli_Groggy.value > 0)
			{
				iGroggy = (int)Mathf.Lerp(iGroggy, 0, Time.deltaTime * 0.5f);
				Sli_Groggy.value = iGroggy;
				yield return new WaitForEndOfFrame();
			}
			Sli_Groggy.value = iGroggy = 0;
		}
		else
		{
			while (Sli_EGroggy.value > 0)
			{
				iEGroggy = (int)Mathf.Lerp(iEGroggy, 0, Time.deltaTime * 0.5f);
				Sli_EGroggy.value = iEGroggy;
				yield return new WaitForEndOfFrame();
			}
			Sli_EGroggy.value = iEGroggy = 0;
		}
	}

	IEnumerator GroggyEnemyFadeOut1(Vector3 V_Position)
	{
		// Shows the trailing copy at the hit spot and scale for 0.2 s, then moves it out to x
		// 1000.
		GO_SkillE2.transform.localPosition = V_Position;
		GO_SkillE2.transform.localScale = V_ComboScale;

		yield return new WaitForSeconds(0.2f);
		V_Position.x = 1000;
		GO_SkillE2.transform.localPosition = V_Position;
	}
	IEnumerator GroggyEnemyFadeOut2(Vector3 V_Position)
	{
		// Same for the copy on the other side.
		GO_SkillE4.transform.localPosition = V_Position;
		GO_SkillE4.transform.localScale = V_ComboScale;

		yield return new WaitForSeconds(0.2f);
		V_Position.x = 1000;
		GO_SkillE4.transform.localPosition = V_Position;
	}
	// 데미지
	/*
	 [0] : 일반 공격
	 [1] : 카운터 공격
	 [2] : 보스 일반 공격
	 [3] : 보스 카운터 어택
	*/
	IEnumerator Damage(int iParam)
	{
		int iDamage = 5;
		int iEDamage = 30;
		int iBeforeHP = 0;

		// Both chains are read once at the start and capped at 10, so later changes do not affect
		// this hit.
		int iCombo = iComboAttack;
		int iComboCounter = iCounterAttack;
		if (iCombo > 10)
			iCombo = 10;
		if (iComboCounter > 10)
			iComboCounter = 10;

		// Examples at difficulty 3 (boss maximum 480), with integer division: a punch at combo 4
		// is 5 + 1920 / 300 = 11, a counter at chain 3 is 5 + 1440 / 100 = 19, a boss attack is 30
		// + 6 = 36, and a boss counter at chain 2 is 30 + 12 = 42.
		if (iParam == 0)
		{ // 공주의 일반 공격
			// iEHPMAX : 보스의 최대 체력
			iDamage += iEHPMAX * iCombo / 300;
		}
		else if (iParam == 1)
		{ // 공주의 카운터 어택
			// iEHPMAX : 보스의 최대 체력
			iDamage += iEHPMAX * iComboCounter / 100;
		}
		else if (iParam == 2)
		{ // 보스의 일반 공격
			// 보스 난이도에 따라서 데미지 상승
			iDamage = iEDamage + (iDifficulty * 2);
		}
		else if (iParam == 3)
		{ // 보스의 카운터 어택
			// 카운터 횟수에 따라서 데미지 상승
			iDamage = iEDamage + (6 * iComboCounter);
		}

		// 공주 레벨이 올라갈 수 록 보스가 낸 데미지 20퍼 증가
		if(iParam > 1 && iLevel > 0)
        {
			// The multipliers stack and truncate: 36 becomes 43 at level 1, and 34 if mode 0 then
			// applies.
			iDamage = (int)(iDamage * 1.2f);
		}
		// 쉬움 모드에선 보스의 데미지가 줄어듬
		if (iParam > 1 && iMode == 0)
		{
			iDamage = (int)(iDamage * 0.8f);
		}

		// 초기화
		if (iParam == 1 || iParam == 3)
		{
			// A counter hit by either side ends the counter chain.
			iCounterAttack = 0;
			GO_ComboC10.SetActive(false);
			GO_ComboC1.SetActive(false);
		}


		if (iParam < 2)
		{ // 공주의 데미지 < 보스에게 입히는 피해
			// 그로기
			if (!bGroggy)
			{
				// During a groggy the gauges stay as they are, so a groggy cannot trigger itself
				// again.
				Groggy(0, iDamage);
			}

			iBeforeHP = iEHP;
			iEHP -= iDamage;
			if (iEHP < 0)
				iEHP = 0;

			// The bar eases toward the new value, and the int cast truncates each step so the loop
			// reaches the target; e.g. 600 → 589 with the top bar at index 2 shows 120 dropping to
			// 109.
			while (iBeforeHP > iEHP)
			{
				iBeforeHP = (int)Mathf.Lerp(iBeforeHP, iEHP, Time.deltaTime * 10);
				Sli_EHP[iEHPIndex].value = iBeforeHP - (240 * iEHPIndex);
				
				// When the current bar empties, it is hidden and the index steps down to the bar
				// below. Bar 0 is never hidden, and the index stays at 0 once bar 0 has emptied.
				if(Sli_EHP[iEHPIndex].value <= 0)
                {
					// 닳은 체력 페이지는 제외
					if (iEHPIndex != 0)
						GO_EHPBar[iEHPIndex].SetActive(false);

					// 체력 페이지 넘겨주기
					if (iEHPIndex != 0)
						--iEHPIndex;
				}
				yield return new WaitForEndOfFrame();
			}

			// Only a kill outside a groggy ends the battle here; the groggy sequences check health
			// when they finish.
			if (bGroggy == false && iEHP == 0)
            {
				Sli_EHP[0].value = 0;
				StartCoroutine("GameStatus", 1);
			}
		}
		else
		{ // 보스의 데미지 < 공주에게 입히는 피해
			// 그로기 변화
			if (!bGroggy)
			{
				Groggy(1, iDamage);
			}

			// 공주에게 피해 표시
			GO_Damaged.SetActive(true);

			// Player HP eases the same way; CallbackDisableDamaged hides the damage overlay again.
			iBeforeHP = iHP;
			iHP -= iDamage;
			if (iHP < 0)
				iHP = 0;

			while (iBeforeHP > iHP)
			{
				iBeforeHP = (int)Mathf.Lerp(iBeforeHP, iHP, Time.deltaTime * 10);
				Sli_HP.value = iBeforeHP;
				yield return new WaitForEndOfFrame();
			}

			Sli_HP.value = iHP;
			if (bGroggy == false && iHP == 0)
			{	
				StartCoroutine("GameStatus", 0);
			}
		}
	}

	// 공주의 그로기
	IEnumerator GroggyDamage()
	{
		int iBeforeHP = iHP;
		int iDamage = 2 + (iLevel * 2);
		iHP -= iDamage;
		if (iHP < 0)
			iHP = 0;

		// Eases the HP bar at half the speed used in Damage; hits 0.1 s apart can overlap, each
		// tracking its own start value.
		while (iBeforeHP > iHP)
		{
			iBeforeHP = (int)Mathf.Lerp(iBeforeHP, iHP, Time.deltaTime * 5);
			Sli_HP.value = iBeforeHP;
			yield return new WaitForEndOfFrame();
		}

		Sli_HP.value = iHP;
	}

	// iParam [0] : 플레이어 콤보, iParam [1] : 플레이어의 카운터 어택
	IEnumerator ComboEffect(int iParam)
	{
		V_ComboScale.x = V_ComboScale.y = 2;

		if (iParam == 0)	// 공주 콤보
		{
			// Splits the count into digits, e.g. 23 gives tens 2 and ones 3; the ones image
			// appears at 1 and the tens image at 10, and both stay until a reset hides them.
			int i10 = iComboAttack / 10;
			int i1 = iComboAttack % 10;

			if (iComboAttack == 1)
				GO_ComboA1.SetActive(true);
			else if (iComboAttack == 10)
				GO_ComboA10.SetActive(true);

			// Digit d uses sheet entry 11 + d; a tens digit of 0 falls to default and leaves the
			// image unchanged.
			switch (i10)
			{
				default:
					break;
				case 1:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[12];
					break;
				case 2:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[13];
					break;
				case 3:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[14];
					break;
				case 4:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[15];
					break;
				case 5:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[16];
					break;
				case 6:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[17];
					break;
				case 7:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[18];
					break;
				case 8:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[19];
					break;
				case 9:
					GO_ComboA10.GetComponent<Image>().sprite = Spr_Images[20];
					break;
			}
			switch (i1)
			{
				default:
					break;
				case 0:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[11];
					break;
				case 1:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[12];
					break;
				case 2:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[13];
					break;
				case 3:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[14];
					break;
				case 4:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[15];
					break;
				case 5:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[16];
					break;
				case 6:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[17];
					break;
				case 7:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[18];
					break;
				case 8:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[19];
					break;
				case 9:
					GO_ComboA1.GetComponent<Image>().sprite = Spr_Images[20];
					break;
			}

			// The digits pop from scale 2 down to 1 in steps of 0.2, which takes five frames, and
			// the tens image pops only once the count reaches 10.
			if (iComboAttack >= 10)
			{
				GO_ComboA10.transform.localScale = V_ComboScale;
				GO_ComboA1.transform.localScale = V_ComboScale;
			}
			else
			{
				GO_ComboA1.transform.localScale = V_ComboScale;
			}

			while (GO_ComboA1.transform.localScale.x > 1)
			{
				V_ComboScale.x -= 0.2f;
				V_ComboScale.y -= 0.2f;

				if (iComboAttack >= 10)
				{
					GO_ComboA10.transform.localScale = V_ComboScale;
					GO_ComboA1.transform.localScale = V_ComboScale;
				}
				else
				{
					GO_ComboA1.transform.localScale = V_ComboScale;
				}
				yield return new WaitForEndOfFrame();
			}
			V_ComboScale.x = V_ComboScale.y = 1;

			GO_ComboA10.transform.localScale = V_ComboScale;
			GO_ComboA1.transform.localScale = V_ComboScale;
		}
		else    // 공주 역카운터 콤보
		{
			// The counter chain is displayed the same way, using entry 21 + digit.
			int i10 = iCounterAttack / 10;
			int i1 = iCounterAttack % 10;

			if (iCounterAttack == 1)
				GO_ComboC1.SetActive(true);
			else if (iCounterAttack == 10)
				GO_ComboC10.SetActive(true);

			switch (i10)
			{
				default:
					break;
				case 1:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[22];
					break;
				case 2:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[23];
					break;
				case 3:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[24];
					break;
				case 4:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[25];
					break;
				case 5:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[26];
					break;
				case 6:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[27];
					break;
				case 7:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[28];
					break;
				case 8:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[29];
					break;
				case 9:
					GO_ComboC10.GetComponent<Image>().sprite = Spr_Images[30];
					break;
			}

			switch (i1)
			{
				default:
					break;
				case 0:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[21];
					break;
				case 1:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[22];
					break;
				case 2:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[23];
					break;
				case 3:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[24];
					break;
				case 4:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[25];
					break;
				case 5:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[26];
					break;
				case 6:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[27];
					break;
				case 7:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[28];
					break;
				case 8:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[29];
					break;
				case 9:
					GO_ComboC1.GetComponent<Image>().sprite = Spr_Images[30];
					break;
			}

			if (iCounterAttack >= 10)
			{
				GO_ComboC10.transform.localScale = V_ComboScale;
				GO_ComboC1.transform.localScale = V_ComboScale;
			}
			else
			{
				GO_ComboC1.transform.localScale = V_ComboScale;
			}

			while (GO_ComboC1.transform.localScale.x > 1)
			{
				V_ComboScale.x -= 0.2f;
				V_ComboScale.y -= 0.2f;

				if (iCounterAttack >= 10)
				{
					GO_ComboC10.transform.localScale = V_ComboScale;
					GO_ComboC1.transform.localScale = V_ComboScale;
				}
				else
				{
					GO_ComboC1.transform.localScale = V_ComboScale;
				}
				yield return new WaitForEndOfFrame();
			}
			V_ComboScale.x = V_ComboScale.y = 1;

			GO_ComboC10.transform.localScale = V_ComboScale;
			GO_ComboC1.transform.localScale = V_ComboScale;
		}
	}
	Vector3 PunchPosition(int iParam)
	{
		// Sets the glove position for a pose (0 right punch, 1 left punch, 2 counter, 3/4 punch
		// blocked right/left, 5/6 guard right/left, 7 blocked counter), tuned per difficulty; an
		// unlisted difficulty keeps the previous value, and callers read V_HandPosition afterwards
		// for their effect offsets.
		switch (iParam)
		{
			case 0:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 2)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 270;
				}
				else if (iDifficulty == 3)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 210;
				}
				else if (iDifficulty == 4)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 5)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 255;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 260;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = 180;
					V_HandPosition.y = 260;
				}
				else if(iDifficulty == 10)
                {
					V_HandPosition.x = 180;
					V_HandPosition.y = 280;
				}
				break;
			case 1:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 2)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 3)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 210;
				}
				else if (iDifficulty == 4)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 5)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 255;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 240;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 250;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 260;
				}
				else if (iDifficulty == 10)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 270;
				}
				break;
			case 2:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = 65;
					V_HandPosition.y = -45;
				}
				else if (iDifficulty == 2)
				{
					V_HandPosition.x = 35;
					V_HandPosition.y = -45;
				}
				else if (iDifficulty == 3)
				{
					V_HandPosition.x = 20;
					V_HandPosition.y = -95;
				}
				else if (iDifficulty == 4)
				{
					V_HandPosition.x = 5;
					V_HandPosition.y = 5;
				}
				else if (iDifficulty == 5)
				{
					V_HandPosition.x = 20;
					V_HandPosition.y = -70;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = 35;
					V_HandPosition.y = -55;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = 0;
					V_HandPosition.y = 0;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = 0;
					V_HandPosition.y = 5;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = 30;
					V_HandPosition.y = -40;
				}
				else if (iDifficulty == 10)
				{
					V_HandPosition.x = 0;
					V_HandPosition.y = 0;
				}
				break;
			case 3:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = 190;
					V_HandPosition.y = 30;
				}
				else if (iDifficulty == 2)
				{
					V_HandPosition.x = 155;
					V_HandPosition.y = 120;
				}
				else if(iDifficulty == 3)
                {
					V_HandPosition.x = 155;
					V_HandPosition.y = 40;
				}
				else if(iDifficulty == 4)
                {
					V_HandPosition.x = 175;
					V_HandPosition.y = 95;
				}
				else if(iDifficulty == 5)
                {
					V_HandPosition.x = 165;
					V_HandPosition.y = 75;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = 215;
					V_HandPosition.y = 140;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = 170;
					V_HandPosition.y = 0;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = 155;
					V_HandPosition.y = 65;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = 110;
					V_HandPosition.y = 170;
				}
				else if (iDifficulty == 10)
				{
					V_HandPosition.x = 135;
					V_HandPosition.y = 145;
				}
				break;
			case 4:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = -170;
					V_HandPosition.y = 30;
				}
				else if (iDifficulty == 2)
                {
					V_HandPosition.x = -180;
					V_HandPosition.y = 110;
				}
				else if (iDifficulty == 3)
				{
					V_HandPosition.x = -145;
					V_HandPosition.y = 60;
				}
				else if (iDifficulty == 4)
				{
					V_HandPosition.x = -165;
					V_HandPosition.y = 95;
				}
				else if (iDifficulty == 5)
				{
					V_HandPosition.x = -190;
					V_HandPosition.y = 55;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = -210;
					V_HandPosition.y = 150;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = -180;
					V_HandPosition.y = 0;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = -205;
					V_HandPosition.y = 110;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = -190;
					V_HandPosition.y = 175;
				}
				else if (iDifficulty == 10)
				{
					V_HandPosition.x = -190;
					V_HandPosition.y = 185;
				}
				break;
			case 5:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = 225;
					V_HandPosition.y = 50;
				}
				else if (iDifficulty == 2)
				{
					V_HandPosition.x = 190;
					V_HandPosition.y = -15;
				}
				else if (iDifficulty == 3)
				{
					V_HandPosition.x = 260;
					V_HandPosition.y = -40;
				}
				else if (iDifficulty == 4)
				{
					V_HandPosition.x = 200;
					V_HandPosition.y = 10;
				}
				else if (iDifficulty == 5)
				{
					V_HandPosition.x = 190;
					V_HandPosition.y = -5;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = 230;
					V_HandPosition.y = 0;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = 195;
					V_HandPosition.y = -10;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = 195;
					V_HandPosition.y = -5;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = 215;
					V_HandPosition.y = -15;
				}
				else if (iDifficulty == 10)
				{
					V_HandPosition.x = 165;
					V_HandPosition.y = 35;
				}
				break;
			case 6:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = -220;
					V_HandPosition.y = 50;
				}
				else if (iDifficulty == 2)
				{
					V_HandPosition.x = -215;
					V_HandPosition.y = 20;
				}
				else if (iDifficulty == 3)
				{
					V_HandPosition.x = -225;
					V_HandPosition.y = -10;
				}
				else if (iDifficulty == 4)
				{
					V_HandPosition.x = -275;
					V_HandPosition.y = 40;
				}
				else if (iDifficulty == 5)
				{
					V_HandPosition.x = -205;
					V_HandPosition.y = 55;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = -240;
					V_HandPosition.y = 10;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = -195;
					V_HandPosition.y = 0;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = -215;
					V_HandPosition.y = 0;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = -195;
					V_HandPosition.y = 10;
				}
				else if (iDifficulty == 10)
				{
					V_HandPosition.x = -155;
					V_HandPosition.y = 20;
				}
				break;
			case 7:
				if (iDifficulty == 1)
				{
					V_HandPosition.x = 35;
					V_HandPosition.y = -180;
				}
				else if (iDifficulty == 2)
				{
					V_HandPosition.x = 0;
					V_HandPosition.y = -110;
				}
				else if (iDifficulty == 3)
				{
					V_HandPosition.x = 25;
					V_HandPosition.y = -175;
				}
				else if (iDifficulty == 4)
				{
					V_HandPosition.x = 0;
					V_HandPosition.y = -110;
				}
				else if (iDifficulty == 5)
				{
					V_HandPosition.x = 20;
					V_HandPosition.y = -170;
				}
				else if (iDifficulty == 6)
				{
					V_HandPosition.x = 35;
					V_HandPosition.y = -130;
				}
				else if (iDifficulty == 7)
				{
					V_HandPosition.x = 15;
					V_HandPosition.y = -215;
				}
				else if (iDifficulty == 8)
				{
					V_HandPosition.x = 0;
					V_HandPosition.y = -135;
				}
				else if (iDifficulty == 9)
				{
					V_HandPosition.x = -50;
					V_HandPosition.y = -60;
				}
				else if (iDifficulty == 10)
				{
					V_HandPosition.x = 0;
					V_HandPosition.y = -70;
				}
				break;
		}

		// Vector3 is a struct, so callers get a copy.
		return V_HandPosition;
	}

	public void CallbackAction()
	{
		// Starts the fight; StartGame plays the 1 s intro before it opens input.
		StartCoroutine("StartGame");
	}

	IEnumerator StartGame()
	{
		SC_Sounds.PlayAction();
		
		yield return new WaitForSeconds(1.0f);
		
		GO_Action.SetActive(false);
		// Input opens and the two battle loops start; both end when the battle ends, so a retry
		// needs this to run again.
		bReady = false;

		StartCoroutine("Idle");
		StartCoroutine("StartTurn");
		// 첫 게임에 튜토리얼
		if(iStage == 11 && S_Singleton.GetFirstGame())
        {
			// The flag is cleared before the tutorial opens, so it shows only on that first game.
			S_Singleton.SetFirstGame(false);
			OnClickTutorial();
		}
	}

	IEnumerator StartTurn()
	{
		// Each turn slider drains 0.1 per second, so a full turn lasts 10 s; draining stops during
		// a groggy and while time is paused.
		float fSpeed = 0.1f;
		while (!bGameStatus)
		{
			if (bAttack)
			{
				if (!bGroggy)
					Sli_PrincessTurn.value -= fSpeed * Time.deltaTime;
				if (Sli_PrincessTurn.value <= 0)
				{
					SC_Sounds.PlayTurn();
					bAttack = false;
					GO_PrincessTurnIcon.SetActive(false);
					GO_PrincessTurn.SetActive(false);
					GO_EnemyTurnIcon.SetActive(true);
					GO_EnemyTurn.SetActive(true);
					Sli_EnemyTurn.value = 1;

					// If the player's turn ends mid-guard, the guard loop is stopped and the state
					// freed, so Idle can start the boss attack.
					if (iAttackState == 13 || iAttackState == 14 || iAttackState == 15)
					{
						StopCoroutine("EnemyShield");
						E_Enemy.SetState(0);
						iAttackState = 0;
					}
				}
			}
			else
			{
				if (!bGroggy)
					Sli_EnemyTurn.value -= fSpeed * Time.deltaTime;
				// Ending the enemy's turn only flips the flag; a boss attack in progress finishes
				// on its own.
				if (Sli_EnemyTurn.value <= 0)
				{
					SC_Sounds.PlayTurn();
					bAttack = true;
					GO_PrincessTurnIcon.SetActive(true);
					GO_PrincessTurn.SetActive(true);
					GO_EnemyTurnIcon.SetActive(false);
					GO_EnemyTurn.SetActive(false);
					Sli_PrincessTurn.value = 1;
				}
			}
			yield return new WaitForEndOfFrame();
		}
	}

	public void CallbackMiss()
	{
		// Hides the miss image only after the fight has started.
		if(bReady == false)
        {
			GO_Miss.SetActive(false);
		}
	}

	public void CallbackShowStatusButton(int iParam)
	{
		StartCoroutine("ShowStatusButton", iParam);
	}

	IEnumerator ShowStatusButton(int iParam)
	{
		// Half a second after the result, 0 shows Retry and Main and any other value shows Next
		// and Main; a victory on the newest chapter saves progress.
		yield return new WaitForSeconds(0.5f);

		if (iParam == 0)
		{
			GO_BtnRetry.SetActive(true);
			GO_BtnMainMenu.SetActive(true);
			BtnLanguage(iParam);
		}
		else
		{
			if (bMaxChapter)
			{
				SaveMaxChapter();
			}
			GO_BtnNext.SetActive(true);
			GO_BtnMainMenu.SetActive(true);
			BtnLanguage(iParam);
		}
	}

	public void CallbackDisableDamaged()
	{
		GO_Damaged.SetActive(false);
	}

	IEnumerator GameStatus(int iParam)
	{
		// Setting bGameStatus stops the turn and Idle loops, input and the groggy blink.
		bGameStatus = true;

		GO_ComboA10.SetActive(false);
		GO_ComboA1.SetActive(false);
		GO_ComboC10.SetActive(false);
		GO_ComboC1.SetActive(false);

		GO_GameStatus.SetActive(true);
		Color C_Background = C_Original;
		C_Background.a = 0;
		GO_GameStatus.GetComponent<Image>().color = C_Background;
		// iParam [0] : GameOver, iParam [1] : Victory
		if (iParam == 0)
			S_Singleton.PlayMusicGameStatus(0);
		else
			S_Singleton.PlayMusicGameStatus(1);

		// Fades the overlay from clear to 0.8 alpha at 0.01 per frame, about 80 frames, and then
		// shows the result image.
		while (C_Background.a < 0.8f)
		{
			C_Background.a += 0.01f;
			GO_GameStatus.GetComponent<Image>().color = C_Background;
			yield return new WaitForEndOfFrame();
		}
		if (iParam == 0)
			GO_GameOver.SetActive(true);
		else
			GO_Victory.SetActive(true);
	}

	// 텍스트 언어설정
	private void BtnLanguage(int iParam)
	{
		// Korean and Japanese system languages get their own labels, and any other language falls
		// back to English.
		if (iParam == 0)
		{
			if (sLanguage.Equals("Korean"))
			{
				Txt_Retry.text = "다시 하기";
				Txt_MainMenu.text = "메인 화면";
			}
			else if (sLanguage.Equals("Japanese"))
			{
				Txt_Retry.text = "リトライ";
				Txt_MainMenu.text = "メイン画面";
			}
			else
			{
				Txt_Retry.text = "Retry";
				Txt_MainMenu.text = "Main";
			}
		}
		else
		{
			if (sLanguage.Equals("Korean"))
			{
				Txt_Next.text = "다음 챕터";
				Txt_MainMenu.text = "메인 화면";
			}
			else if (sLanguage.Equals("Japanese"))
			{
				Txt_Next.text = "次の章";
				Txt_MainMenu.text = "メイン画面";
			}
			else
			{
				Txt_Next.text = "Next Chapter";
				Txt_MainMenu.text = "Main";
			}
		}
	}

	// 설정창 버튼 클릭
	public void OnClickSettings()
	{
		// 일시정지
		Time.timeScale = 0;
		// With timeScale at 0, WaitForSeconds waits and deltaTime-driven sliders freeze, while
		// loops that step a fixed amount per frame keep moving.
		SC_Sounds.PlayClick();
		// The popup flag also stops Update from reopening settings on Escape.
		S_Singleton.SetShowOptionPopup(true);
		GO_Setting.SetActive(true);
	}

	public void OnClickTutorial()
	{
		// 일시정지
		Time.timeScale = 0;
		SC_Sounds.PlayClick();
		// The tutorial flag likewise keeps Escape from opening settings over the tutorial.
		S_Singleton.SetShowTutorial(true);
		GO_Tutorial.SetActive(true);
	}

	// 승리 화면에서 다음 버튼 
	public void OnClickNext()
	{
		S_Singleton.StopMusic();
		SC_Sounds.PlayClick();
		// This repeats the save ShowStatusButton already made, writing the same value.
		if (bMaxChapter)
		{
			SaveMaxChapter();
		}
		// Each boss stage continues at the next stage number in its chapter's scene, e.g. 41 → 42
		// in 04.Ch4; any other stage loads nothing.
		switch (iStage)
		{
			case 11:
				S_Singleton.SetStage(12);
				SceneManager.LoadScene("01.Ch1");
				break;
			case 21:
				S_Singleton.SetStage(22);
				SceneManager.LoadScene("02.Ch2");
				break;
			case 41:
				S_Singleton.SetStage(42);
				SceneManager.LoadScene("04.Ch4");
				break;
			case 71:
				S_Singleton.SetStage(72);
				SceneManager.LoadScene("07.Ch7");
				break;
			case 81:
				S_Singleton.SetStage(82);
				SceneManager.LoadScene("08.Ch8");
				break;
			case 91:
				S_Singleton.SetStage(92);
				SceneManager.LoadScene("09.Ch9");
				break;
			case 111:
				S_Singleton.SetStage(112);
				SceneManager.LoadScene("11.Ch11");
				break;
			case 121:
				S_Singleton.SetStage(122);
				SceneManager.LoadScene("12.Ch12");
				break;
			case 151:
				S_Singleton.SetStage(152);
				SceneManager.LoadScene("15.Ch15");
				break;
			case 161:
				S_Singleton.SetStage(162);
				SceneManager.LoadScene("16.Ch16");
				break;
			default:
				break;
		}
	}

	private void SaveMaxChapter()
	{
		// Unlocks the chapter after the boss's own, e.g. stage 41 (chapter 4) stores 5 and stage
		// 161 stores 17.
		switch (iStage)
		{
			case 11:
				S_Singleton.SetMaxChapter(2);
				break;
			case 21:
				S_Singleton.SetMaxChapter(3);
				break;
			case 41:
				S_Singleton.SetMaxChapter(5);
				break;
			case 71:
				S_Singleton.SetMaxChapter(8);
				break;
			case 81:
				S_Singleton.SetMaxChapter(9);
				break;
			case 91:
				S_Singleton.SetMaxChapter(10);
				break;
			case 111:
				S_Singleton.SetMaxChapter(12);
				break;
			case 121:
				S_Singleton.SetMaxChapter(13);
				break;
			case 151:
				S_Singleton.SetMaxChapter(16);
				break;
			case 161:
				S_Singleton.SetMaxChapter(17);
				break;
			default:
				break;
		}
	}

	// 승리 화면 메인 버튼
	public void OnClickMainMenu()
	{
		// Music stops before the menu scene replaces this one.
		S_Singleton.StopMusic();
		SceneManager.LoadScene("02.Menu");
	}

	// 승리 화면 리트라이 버튼
	public void OnClickRetry()
	{
		// Resets the battle in place without reloading the scene; play resumes once CallbackAction
		// runs StartGame again.
		Init();
	}
}
