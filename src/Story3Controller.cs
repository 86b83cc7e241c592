/*
 * Runs one chapter scene of a dialogue-driven story. The stage number comes from the singleton,
 * and the system language picks which StoryData asset to load. The stage's slice of that data lies
 * between its "[start]" and "[end]" marker rows, and each screen click advances one line through
 * it. ProcessText shows the current line, greys the stage's portraits, whitens the speaker and
 * appends the line to a scrolling log. OnClickScreen fires index-specific tweens that clear
 * bLoadEnd and hide GO_Next until a completion callback (CallbackEnd or CallbackMoveEnd) or
 * MoveCharacter's default branch reopens input. After the last line, the controller records
 * progress in the singleton and loads the next scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

public class Story3Controller : MonoBehaviour
{
	
	/// <summary>
	/// Shared game state, read in Start: current stage, max chapter, music control, option-popup
	/// flag and ending id.
	/// </summary>
	Singleton S_Singleton;

	public SoundsController SC_Sounds;
	public SettingController SC_Setting;

	/// <summary>
	/// Result of Application.systemLanguage.ToString(); only the value "Korean" selects Korean
	/// texts and data, and every other language falls back to English.
	/// </summary>
	string sLanguage;
	/// <summary>
	/// Stage code read once in Start. Chapter and part are folded into one number, e.g. 152 is
	/// chapter 15 part 2, so iStage % 10 gives the part.
	/// </summary>
	int iStage;

	public GameObject GO_Setting;
	// Cover
	public GameObject GO_CoverBackground;
	public GameObject GO_CoverLine;
	public GameObject GO_CoverChapter;
	public GameObject GO_CoverChapterName;
	public GameObject GO_Pattern1, GO_Pattern2, GO_Pattern3, GO_Pattern4;
	public Text Txt_Chapter;
	public Text Txt_ChapterName;
	// Talk
	public GameObject GO_Talker;
	public Text Txt_Talker;
	public Text Txt_Talk;
	StoryData SD_Data;
	/// <summary>
	/// Index of the first real line after the stage's "[start]" marker row in SD_Data.Llist.
	/// </summary>
	int iStartIndex;
	/// <summary>
	/// Index of the last real line before the "[end]" marker row; the click after reaching it
	/// leaves the scene.
	/// </summary>
	int iEndIndex;
	/// <summary>
	/// Line currently on screen. Every index-keyed trigger in this class compares against this
	/// absolute position in the data list, not an offset within the stage.
	/// </summary>
	int iCurrentIndex;
	/// <summary>
	/// Continue indicator; hidden whenever input is blocked and on the last line, where GO_End is
	/// shown instead.
	/// </summary>
	public GameObject GO_Next;
	public GameObject GO_End; // 끝
	// Log
	bool bLog;
	/// <summary>
	/// Shared position for the log scroll: x 2000 parks it off screen and x 0 shows it, with y kept
	/// at 210.
	/// </summary>
	Vector3 V_LogPosition;
	public GameObject GO_LogBackground;
	public GameObject GO_LogScroll;
	public GameObject GO_Content;
	public Scrollbar Sbar_Log;
	// Loading
	public GameObject GO_Loading;
	public GameObject GO_PopupBackground;

	/// <summary>
	/// Input gate. Any animation start sets it false, and clicks on the screen and log are ignored
	/// until a completion path sets it true again.
	/// </summary>
	bool bLoadEnd = true;

	// 캐릭터 이동
	Vector3 V_CharPosition;
	Vector3 V_CharLook;

	public GameObject GO_Background1, GO_Background2;
	public GameObject GO_BlackBackground;
	public GameObject GO_Illur1, GO_Illur2;

	public GameObject GO_KnifeEvade;
	public GameObject GO_Shuriken;

	// 캐릭터
	public GameObject GO_Eva, 
					GO_Clam, 
					GO_Tuna, 
					GO_Blowfish, 
					GO_Eric;
	public Image Img_Eva;
	public Image Img_Clam, 
					Img_Tuna, 
					Img_Blowfish, 
					Img_Eric;

	public GameObject GO_Leah;
	public Image Img_Leah;

	public GameObject GO_Fiona; public GameObject GO_Fiona2; public GameObject GO_Linda;
	public Image Img_Fiona; public Image Img_Fiona2; public Image Img_Linda;

	public ParticleSystem PS_Rain;
	public GameObject GO_Rabbit;
	public Image Img_Rabbit;

	public GameObject GO_Liam;
	public Image Img_Liam;

	void Start()
	{
	     // Order matters here: InitLanguage needs iStage, SetupIndex needs SD_Data, and InitStage
	     // may call ProcessText, which reads iCurrentIndex set by SetupIndex.
	     S_Singleton = Singleton.instance;
	     iStage = S_Singleton.GetStage();

	     InitLanguage();

	    if(sLanguage.Equals("Korean"))
	    {
	    	SD_Data = Resources.Load<StoryData>("Data/Part3DataK");
	    }else
	    {
	    	SD_Data = Resources.Load<StoryData>("Data/Part3DataE");
	    }

	    SetupIndex();

	    InitStage();

	    V_CharPosition = new Vector3(0,0);
	    V_CharLook = new Vector3(1,1);

	}

	/// <summary>
	/// Drops every reference so the destroyed controller keeps none of the scene objects or the
	/// singleton reachable through its fields.
	/// </summary>
	void OnDestroy()
	{
		S_Singleton = null;

		SC_Sounds = null;
		SC_Setting = null;

		GO_Setting = null;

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
		GO_Tuna = null;
		GO_Blowfish = null;
		GO_Eric = null;

		Img_Eva = null;
		Img_Clam = null;
		Img_Tuna = null;
		Img_Blowfish = null;
		Img_Eric = null;

		GO_Leah = null;
		Img_Leah = null;

		GO_Fiona = null;
		GO_Fiona2 = null;
		GO_Linda = null;

		Img_Fiona = null;
		Img_Fiona2 = null;
		Img_Linda = null;

		GO_Rabbit = null;
		Img_Rabbit = null;

		GO_Liam = null;
		Img_Liam = null;

		PS_Rain = null;

	}

	// 언어 적용
	void InitLanguage()
	{
		// Sets cover titles only for stages ending in 1. Part-2 stages leave the cover text as
		// authored in the scene, because InitStage hides their cover straight away.
		sLanguage = Application.systemLanguage.ToString();

		switch(iStage)
		{
			case 141: // 에릭 엘런
			if(sLanguage.Equals("Korean"))
			{
				Txt_Chapter.text = "14 장";
				Txt_ChapterName.text = "에릭 엘런";
			}else
			{
				Txt_Chapter.text = "Chapter 14";
				Txt_ChapterName.text = "Eric Allen";
			}
			break;
			case 151:
			if(sLanguage.Equals("Korean"))
			{
				Txt_Chapter.text = "15 장";
				Txt_ChapterName.text = "여왕과 신하들 2";
			}else
			{
				Txt_Chapter.text = "Chapter 15";
				Txt_ChapterName.text = "Queen and Servants 2";
			}
			break;
			case 161: // 서쪽의 마녀
			if(sLanguage.Equals("Korean"))
			{
				Txt_Chapter.text = "16 장";
				Txt_ChapterName.text = "서쪽의 마녀";
			}else
			{
				Txt_Chapter.text = "Chapter 16";
				Txt_ChapterName.text = "The West Witch";
			}
			break;
			case 171:
			if(sLanguage.Equals("Korean"))
			{
				Txt_Chapter.text = "17 장";
				Txt_ChapterName.text = "책략";
			}else
			{
				Txt_Chapter.text = "Chapter 17";
				Txt_ChapterName.text = "The Strategy";
			}
			break;
			case 181: // 추적자
			if(sLanguage.Equals("Korean"))
			{
				Txt_Chapter.text = "18 장";
				Txt_ChapterName.text = "추적자";
			}else
			{
				Txt_Chapter.text = "Chapter 18";
				Txt_ChapterName.text = "The Chaser";
			}
			break;
			case 191:
			if(sLanguage.Equals("Korean"))
			{
				Txt_Chapter.text = "에필로그";
				Txt_ChapterName.text = string.Empty;
			}else
			{
				Txt_Chapter.text = "Epilogue";
				Txt_ChapterName.text = string.Empty;
			}
			break;
		}
	}

	void InitStage()
	{
		// Parks the log scroll far to the right (x 2000) and hides it; OnClickLog and
		// CallbackLogOn move it between this spot and x 0.
		V_LogPosition = new Vector3(2000,210);
		GO_LogScroll.transform.localPosition = V_LogPosition;
		GO_LogScroll.SetActive(false);
		GO_LogBackground.SetActive(false);

		GO_Setting.SetActive(false);


		GO_Next.SetActive(false);
		GO_End.SetActive(false);


		GO_Loading.SetActive(false);
		

		// Hides every character and overlay the stage reveals later. Those objects are only shown
		// again through DoTweenCharacter, the fade helpers or explicit SetActive calls in
		// OnClickScreen.
		switch(iStage)
		{
			case 141: // 에릭 엘런
			GO_Background2.SetActive(false);
			GO_BlackBackground.SetActive(false);

			GO_Eva.SetActive(false);
			GO_Clam.SetActive(false);
			GO_Tuna.SetActive(false);
			GO_Blowfish.SetActive(false);
			GO_Eric.SetActive(false);
			break;
			case 151: case 152:
			GO_Eva.SetActive(false);

			GO_Leah.SetActive(false);
			// Part 2 of chapter 15 opens with Leah already present, so she is revealed here with
			// her sprite set instead of at a click index.
			if(iStage == 152)
			{
				DoTweenCharacter(GO_Leah);
				Img_Leah.color = Color.white;
				Img_Leah.sprite = Resources.Load<Sprite>("Img_Character/31");
			}
			break;
			case 161: case 162: // 서쪽의 마녀
			GO_Background2.SetActive(false);
			GO_Illur1.SetActive(false);
			GO_Illur2.SetActive(false);

			GO_KnifeEvade.SetActive(false);
			GO_Eva.SetActive(false);

			GO_Fiona.SetActive(false); GO_Leah.SetActive(false);  GO_Fiona2.SetActive(false); GO_Linda.SetActive(false);
			// Part 2 of chapter 16 starts with rain stopped and Eva and Fiona in changed sprites,
			// so the scene picks up the state part 1 ended in.
			if(iStage == 162)
			{
				PS_Rain.Stop();
				Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/04");
				DoTweenCharacter(GO_Fiona);
				Img_Fiona.color = Color.white;
				Img_Fiona.sprite = Resources.Load<Sprite>("Img_Character/48");
			}
			break;
			case 171: // 책략
			GO_Eva.SetActive(false);
			GO_Eric.SetActive(false);
			GO_Linda.SetActive(false);
			GO_Rabbit.SetActive(false);
			break;
			case 181: // 추적자
			GO_Shuriken.SetActive(false);
			GO_Clam.SetActive(false);
			GO_Liam.SetActive(false);
			break;
			case 191: // 에필로그
			GO_BlackBackground.SetActive(false);
			GO_Illur1.SetActive(false);
			GO_Eva.SetActive(false);
			GO_Linda.SetActive(false);
			break;
		}



		// Part-2 stages (e.g. 152 % 10 == 2) skip the cover fade: the cover is hidden, music
		// starts if it is not playing, and the first line is shown at once. Part-1 stages wait for
		// CallbackCoverOff instead.
		if(iStage%10 == 2)
		{
			GO_CoverBackground.SetActive(false);
			GO_Pattern1.SetActive(false);
			GO_Pattern2.SetActive(false);
			GO_Pattern3.SetActive(false);
			GO_Pattern4.SetActive(false);
	
			if(!S_Singleton.IsPlayMusic())
			{
				S_Singleton.PlayMusic();
			}
			ProcessText();
		}
	}


	/// <summary>
	/// Finds the stage's line range by scanning for marker rows whose talker equals the stage key.
	/// Example: a "[start]" row at 5 and an "[end]" row at 80 give iStartIndex = iCurrentIndex = 6
	/// and iEndIndex = 79. The loop stops at the end marker, so a start marker placed after it is
	/// never found. If no marker matches, the indices keep their default of 0.
	/// </summary>
	void SetupIndex()
	{
		string sStart = string.Empty;

		string sTalkStart = "[start]";
		string sTalkEnd = "[end]";


		switch(iStage)
		{
			case 141: // 에릭 엘런
			sStart = "ch14_1";
			break;
			case 151: // 여왕과 신하들 2
			sStart = "ch15_1";
			break;
			case 152:
			sStart = "ch15_2";
			break;
			case 161: // 서쪽의 마녀
			sStart = "ch16_1";
			break;
			case 162:
			sStart = "ch16_2";
			break;
			case 171: // 책략
			sStart = "ch17_1";
			break;
			case 181: // 추적자
			sStart = "ch18_1";
			break;
			case 191: // 에필로그
			sStart = "epilogue";
			break;
		}

		for (int i = 0; i < SD_Data.Llist.Count; i++) 
		{
		    if(SD_Data.Llist[i].sTalker.Equals(sStart) && SD_Data.Llist[i].sTalk.Equals(sTalkStart))
		    {
		      iStartIndex = iCurrentIndex = i+1;
		    }

		    // 종료
		    if(SD_Data.Llist[i].sTalker.Equals(sStart) && SD_Data.Llist[i].sTalk.Equals(sTalkEnd))
		    {
		    	iEndIndex = i-1;	
		    	break;
		    }
		}
	}

	/// <summary>
	/// Escape opens the settings only while the option popup is not already up, so holding or
	/// repeating it does not stack popups.
	/// </summary>
	void Update()
	{
		if(!S_Singleton.GetShowOptionPopup())
		{
	      if (Input.GetKeyDown(KeyCode.Escape))
	      {
	      	OnClickSettings(); 
	      }
	  	}
	}

	// 커버 화면 보여주기
	public void CallbackCoverOff()
	{
		// Fades the cover out and then shows the first line; this is the only entry into text for
		// stages ending in 1.
		StartCoroutine("ShowCoverOff");
	}

	/// <summary>
	/// Slides the log into view only if the log is still meant to be open, so a late call after the
	/// log was closed leaves it parked off screen. It also resets the scrollbar to 0.
	/// </summary>
	public void CallbackLogOn()
	{
		if(bLog)
		{
			V_LogPosition.x = 0;
			GO_LogScroll.transform.localPosition = V_LogPosition;
			Sbar_Log.value = 0;
		}
	}

	/// <summary>
	/// Mirrors an object's x position across the centre, e.g. x 200 becomes -200.
	/// </summary>
	void ChangePosition(GameObject GO_Object)
	{
		V_CharPosition = GO_Object.transform.localPosition;
		V_CharPosition.x = V_CharPosition.x * -1;
		GO_Object.transform.localPosition = V_CharPosition;
	}

	/// <summary>
	/// Flips an object horizontally by negating its x scale.
	/// </summary>
	void ChangeLook(GameObject GO_Object)
	{
		V_CharLook = GO_Object.transform.localScale;
		V_CharLook.x = V_CharLook.x * -1;
		GO_Object.transform.localScale = V_CharLook;
	}

	/// <summary>
	/// Snaps an object to x 0 with no tween. It is used before a reveal so the character appears
	/// centred instead of at the x an earlier move left it at.
	/// </summary>
	void ChangeCenter(GameObject GO_Object)
	{
		V_CharPosition = GO_Object.transform.localPosition;
		V_CharPosition.x = 0;
		GO_Object.transform.localPosition = V_CharPosition;
	}

	/// <summary>
	/// Tweens an object to x 0 over one second with input blocked; CallbackMoveEnd reopens input
	/// when it arrives.
	/// </summary>
	void MoveCenter(GameObject GO_Object)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);
		GO_Object.transform.DOLocalMoveX(0,1).OnComplete(CallbackMoveEnd);
	}

	/// <summary>
	/// Completion target of the fade helpers. It first tidies up what the finished fade covered or
	/// revealed, e.g. hiding the old background once the new one is fully opaque, then calls
	/// MoveCharacter, which either starts a move or reopens input.
	/// </summary>
	public void CallbackEnd()
	{
		if(iCurrentIndex == 238 || iCurrentIndex == 477)
		{
			GO_Background1.SetActive(false);
		}

		if(iCurrentIndex == 248)
		{
			GO_Background2.SetActive(false);
		}

		if(iCurrentIndex == 183)
		{
			GO_Illur1.SetActive(false);
		}

		if(iCurrentIndex == 181)
		{
			SC_Sounds.PlayPunch1();
		}

		// At 411 the shuriken overlay is dropped and Liam shakes. The shake's completion runs
		// CallbackMoveEnd, which hides Liam.
		if(iCurrentIndex == 411)
		{
			GO_Shuriken.SetActive(false);
			Img_Liam.transform.DOShakePosition(1, 5, 20, 90,false,false).OnComplete(CallbackMoveEnd);
		}

		MoveCharacter();
	}


	/// <summary>
	/// Index-keyed character motion. In each case only one tween carries CallbackMoveEnd, so input
	/// reopens once per step even when two characters move together. Indices with no case fall to
	/// the default, which reopens input right away. It keeps GO_Next hidden on the last line, where
	/// GO_End is shown instead.
	/// </summary>
	void MoveCharacter()
	{
		switch(iCurrentIndex)
		{
			case 6:
			GO_Eva.transform.DOLocalMoveX(-230,1).OnComplete(CallbackMoveEnd);
			GO_Tuna.transform.DOLocalMoveX(180,1);
			break;
			case 12:
			GO_Blowfish.transform.DOLocalMoveX(200,1).OnComplete(CallbackMoveEnd);
			break;
			case 33:
			GO_Eva.transform.DOLocalMoveX(-230,1).OnComplete(CallbackMoveEnd);
			GO_Eric.transform.DOLocalMoveX(200,1);
			break;
			case 38: case 334:
			Img_Eva.transform.DOShakePosition(1, 5, 20, 90,false,false).OnComplete(CallbackMoveEnd);
			break;
			case 86: case 120: // 레아 이동
			GO_Eva.transform.DOLocalMoveX(-230,1).OnComplete(CallbackMoveEnd);
			GO_Leah.transform.DOLocalMoveX(180,1);
			break;
			case 146: case 208: // 피오나 이동
			GO_Eva.transform.DOLocalMoveX(-230,1).OnComplete(CallbackMoveEnd);
			GO_Fiona.transform.DOLocalMoveX(200,1);
			break;
			case 233:
			Img_Fiona.transform.DOShakePosition(1, 5, 20, 90,false,false).OnComplete(CallbackMoveEnd);
			break;
			case 236: // 레아
			GO_Leah.transform.DOLocalMoveX(-180,1);
			GO_Fiona.transform.DOLocalMoveX(200,1).OnComplete(CallbackMoveEnd);
			break;
			case 240: // 린다
			GO_Fiona2.transform.DOLocalMoveX(-200,1);
			GO_Linda.transform.DOLocalMoveX(200,1).OnComplete(CallbackMoveEnd);
			break;
			case 269:
			GO_Eva.transform.DOLocalMoveX(230,1).OnComplete(CallbackMoveEnd);
			GO_Eric.transform.DOLocalMoveX(-200,1);
			break;
			case 346:
			GO_Linda.transform.DOLocalMoveX(200,1).OnComplete(CallbackMoveEnd);
			GO_Eric.transform.DOLocalMoveX(-200,1);
			break;
			case 347: case 423:
			Img_Linda.transform.DOShakePosition(1, 5, 20, 90,false,false).OnComplete(CallbackMoveEnd);
			break;
			case 362:
			GO_Rabbit.transform.DOLocalMoveX(200,1).OnComplete(CallbackMoveEnd);
			break;
			case 378:
			Img_Liam.transform.DOShakePosition(1, 5, 20, 90,false,false).OnComplete(CallbackMoveEnd);
			break;
			case 380:
			GO_Clam.transform.DOLocalMoveX(-200,1).OnComplete(CallbackMoveEnd);
			GO_Liam.transform.DOLocalMoveX(170,1);
			break;
			case 420:
			GO_Eva.transform.DOLocalMoveX(-230,1).OnComplete(CallbackMoveEnd);
			GO_Linda.transform.DOLocalMoveX(200,1);
			break;
			default:
			bLoadEnd = true;
			if(iCurrentIndex != iEndIndex)
			{
				GO_Next.SetActive(true);
			}
			break;
		}
	}

	/// <summary>
	/// Reopens input after a move or shake, then applies the changes that must wait for that motion
	/// to finish, such as Fiona's sprite and sorrow music after the shake at 233.
	/// </summary>
	public void CallbackMoveEnd()
	{
		bLoadEnd = true;

		if(iCurrentIndex != iEndIndex)
		{
			GO_Next.SetActive(true);
		}

		if(iCurrentIndex == 233)
		{
			S_Singleton.PlaySorrowMusic();
			Img_Fiona.sprite = Resources.Load<Sprite>("Img_Character/49");
		}

		if(iCurrentIndex == 411)
		{
			GO_Liam.SetActive(false);
		}
		if(iCurrentIndex == 423)
		{
			Img_Linda.sprite = Resources.Load<Sprite>("Img_Character/10");
		}
	}

	/// <summary>
	/// Waits one second, then lowers every cover element's alpha by 0.02 per frame. From alpha 1
	/// that is 50 frames. Only the background's alpha ends the loop; the other elements take the
	/// same step. Afterwards the background and patterns are deactivated, while the line and
	/// chapter texts stay active but transparent.
	/// </summary>
	IEnumerator ShowCoverOff()
	{

		float fSpeed = 0.02f;

		// If the first line is narration, the name panel is hidden before the fade so it does not
		// show through the fading cover.
		if(SD_Data.Llist[iCurrentIndex].sTalker.Equals("설명"))
		{
			GO_Talker.SetActive(false);
		}

		yield return new WaitForSeconds(1);

		Color Color1 = GO_CoverBackground.GetComponent<Image>().color;
		Color Color2 = GO_CoverLine.GetComponent<Image>().color;
		Color Color3 = GO_CoverChapter.GetComponent<Text>().color;
		Color Color4 = GO_CoverChapterName.GetComponent<Text>().color;

		Color Color5 = GO_Pattern1.GetComponent<Image>().color;
		Color Color6 = GO_Pattern2.GetComponent<Image>().color;
		Color Color7 = GO_Pattern3.GetComponent<Image>().color;
		Color Color8 = GO_Pattern4.GetComponent<Image>().color;
		
		while(Color1.a > 0)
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

		if(!S_Singleton.IsPlayMusic())
		{
			S_Singleton.PlayMusic();
		}
		ProcessText();
	}


	/// <summary>
	/// Shows the line at iCurrentIndex; callers must keep that index within the list, which
	/// OnClickScreen does by checking iEndIndex first. Narration rows hide the name panel. The line
	/// is also logged, and the speaking portrait is whitened and drawn in front.
	/// </summary>
	void ProcessText()
	{
		string sTalker = SD_Data.Llist[iCurrentIndex].sTalker;



		// On the first line the continue indicator is turned on here, since no click has run the
		// usual reopen path yet.
		if(iCurrentIndex == iStartIndex)
		{
			GO_Next.SetActive(true);
		}

		if(sTalker.Equals("설명"))
		{
			GO_Talker.SetActive(false);
		}else
		{
			GO_Talker.SetActive(true);
			Txt_Talker.text = sTalker;
		}
		
		Txt_Talk.text = SD_Data.Llist[iCurrentIndex].sTalk;

		WriteLog(sTalker, SD_Data.Llist[iCurrentIndex].sTalk);


		GrayCharacter();
		// Speaker names are matched in both languages because the data asset follows the system
		// language. A few indices (86, 146, 147, 253, 362) force a portrait to light up when the
		// talker text matches none of these names.
		switch(iStage)
		{
			case 141: // 에릭 엘런
			if(sTalker.Equals("에바") || sTalker.Equals("Eva"))
			{
				Img_Eva.color = Color.white;
				GO_Eva.transform.SetAsLastSibling();
			}else if(sTalker.Equals("참치") || sTalker.Equals("Tuna"))
			{
				Img_Tuna.color = Color.white;
				GO_Tuna.transform.SetAsLastSibling();
			}else if(sTalker.Equals("조개") || sTalker.Equals("Clam"))
			{
				Img_Clam.color = Color.white;
				GO_Clam.transform.SetAsLastSibling();
			}else if(sTalker.Equals("복어") || sTalker.Equals("Blowfish"))
			{
				Img_Blowfish.color = Color.white;
				GO_Blowfish.transform.SetAsLastSibling();

			}else if(sTalker.Equals("에릭") || sTalker.Equals("Eric"))
			{
				Img_Eric.color = Color.white;
				GO_Eric.transform.SetAsLastSibling();
			}
			break;
			case 151: case 152:
			if(sTalker.Equals("에바") || sTalker.Equals("Eva"))
			{
				Img_Eva.color = Color.white;
				GO_Eva.transform.SetAsLastSibling();
			}else if(sTalker.Equals("레아") || sTalker.Equals("Leah") || iCurrentIndex == 86)
			{
				Img_Leah.color = Color.white;
				GO_Leah.transform.SetAsLastSibling();
			}
			break;
			case 161: case 162: // 서쪽의 마녀
			if(sTalker.Equals("에바") || sTalker.Equals("Eva") || iCurrentIndex == 253)
			{
				Img_Eva.color = Color.white;
				GO_Eva.transform.SetAsLastSibling();
			}else if(sTalker.Equals("피오나") || sTalker.Equals("Fiona") || iCurrentIndex == 146 || iCurrentIndex == 147)
			{
				Img_Fiona.color = Color.white;
				GO_Fiona.transform.SetAsLastSibling();

				Img_Fiona2.color = Color.white;
				GO_Fiona2.transform.SetAsLastSibling();

			}else if(sTalker.Equals("레아") || sTalker.Equals("Leah"))
			{
				Img_Leah.color = Color.white;
				GO_Leah.transform.SetAsLastSibling();

			}else if(sTalker.Equals("린다") || sTalker.Equals("Linda"))
			{
				Img_Linda.color = Color.white;
				GO_Linda.transform.SetAsLastSibling();
			}
			break;
			case 171: // 책략
			if(sTalker.Equals("에바") || sTalker.Equals("Eva"))
			{
				Img_Eva.color = Color.white;
				GO_Eva.transform.SetAsLastSibling();
			}else if(sTalker.Equals("에릭") || sTalker.Equals("Eric"))
			{
				Img_Eric.color = Color.white;
				GO_Eric.transform.SetAsLastSibling();
			}else if(sTalker.Equals("린다") || sTalker.Equals("Linda"))
			{
				Img_Linda.color = Color.white;
				GO_Linda.transform.SetAsLastSibling();
			}
			else if(sTalker.Equals("제니퍼") || sTalker.Equals("Jennifer") || iCurrentIndex == 362)
			{
				Img_Rabbit.color = Color.white;
				GO_Rabbit.transform.SetAsLastSibling();
			}
			break;
			case 181: // 추적자
			if(sTalker.Equals("조개") || sTalker.Equals("Clam"))
			{
				Img_Clam.color = Color.white;
				GO_Clam.transform.SetAsLastSibling();
			}else if(sTalker.Equals("리암") || sTalker.Equals("Liam"))
			{
				Img_Liam.color = Color.white;
				GO_Liam.transform.SetAsLastSibling();
			}
			break;

			case 191: // 에필로그
			if(sTalker.Equals("에바") || sTalker.Equals("Eva"))
			{
				Img_Eva.color = Color.white;
				GO_Eva.transform.SetAsLastSibling();
			}else if(sTalker.Equals("린다") || sTalker.Equals("Linda"))
			{
				Img_Linda.color = Color.white;
				GO_Linda.transform.SetAsLastSibling();
			}
			break;
		}
	}
	/// <summary>
	/// Greys every portrait used by the stage so that ProcessText can then whiten only the speaker;
	/// hidden characters get greyed too, which is harmless.
	/// </summary>
	void GrayCharacter()
	{
		switch(iStage)
		{
			case 141: // 에릭 앨런
			Img_Eva.color = Color.gray;
			Img_Tuna.color = Color.gray;
			Img_Clam.color = Color.gray;
			Img_Blowfish.color = Color.gray;
			Img_Eric.color = Color.gray;
			break;
			case 151: case 152:
			Img_Eva.color = Color.gray;
			Img_Leah.color = Color.gray;
			break;
			case 161: case 162: // 서쪽의 마녀
			Img_Eva.color = Color.gray;
			Img_Fiona.color = Color.gray; Img_Fiona2.color = Color.gray; Img_Leah.color = Color.gray; Img_Linda.color = Color.gray;
			break;
			case 171: // 책략
			Img_Eva.color = Color.gray;
			Img_Eric.color = Color.gray;
			Img_Linda.color = Color.gray;
			Img_Rabbit.color = Color.gray;
			break;
			case 181: // 추적자
			Img_Clam.color = Color.gray;
			Img_Liam.color = Color.gray;
			break;
			case 191: // 에필로그
			Img_Eva.color = Color.gray;
			Img_Linda.color = Color.gray;
			break;
		}
	}

	/// <summary>
	/// Adds one entry to the log list. The prefab must contain at least two Text children, with the
	/// name first and the line second. For narration the name text keeps whatever the prefab holds.
	/// </summary>
	void WriteLog(string sTalker, string sTalk)
	{
		GameObject GO_Log = (GameObject)Instantiate(Resources.Load("Prefab/Panel_LogText"),Vector3.zero,Quaternion.identity);
		GO_Log.transform.SetParent(GO_Content.transform,false);

		Text[] texts = GO_Log.GetComponentsInChildren<Text>();

		Text tTalker = texts[0];
		Text tTalk = texts[1];

		if(!sTalker.Equals("설명"))
		{
			tTalker.text = sTalker;
		}
		
		tTalk.text = sTalk;
	}

	public void OnClickSettings()
	{
		// Time scale 0 freezes time-scaled coroutines and tweens while the settings are open; this
		// method does not restore it.
		Time.timeScale = 0;

 	    SC_Sounds.PlayClick();
		S_Singleton.SetShowOptionPopup(true);
      	GO_Setting.SetActive(true);
	}
	/// <summary>
	/// Ignored while an animation is running. Opening activates the panel and restarts its
	/// background animation but leaves the scroll parked at x 2000 until CallbackLogOn moves it in.
	/// Closing parks and hides both.
	/// </summary>
	public void OnClickLog()
	{
		if(!bLoadEnd)
		{
			return;
		}

		SC_Sounds.PlayClick();
		if(bLog)
		{
			bLog = false;
			V_LogPosition.x = 2000;
			GO_LogScroll.transform.localPosition = V_LogPosition;
			GO_LogScroll.SetActive(false);
			GO_LogBackground.SetActive(false);
		}else
		{
			bLog = true;
			GO_LogScroll.SetActive(true);
			GO_LogBackground.SetActive(true);

			GO_LogBackground.GetComponent<DOTweenAnimation>().DORestart(false);
		}
	}

	/// <summary>
	/// Jumps straight to what finishing the stage would do, with the same scene targets and
	/// progress updates as the end branches of OnClickScreen. The max chapter is raised only when
	/// it equals the chapter just finished, so replaying an earlier chapter never lowers it. Stages
	/// 151 and 161 go through the loading coroutine instead of a direct load.
	/// </summary>
	public void OnClickSkip()
	{
		SC_Sounds.PlayClick();
		// 로딩 후 씬 로드
		S_Singleton.StopMusic();
		switch(iStage)
		{
			case 141:
			if(S_Singleton.GetMaxChapter() == 14)
			{
				S_Singleton.SetMaxChapter(15);
			}
			S_Singleton.SetStage(151);

			SceneManager.LoadScene("15.Ch15");
			break;
			case 151:
			StartCoroutine("ShowLoading");	
			break;
			case 152:
			S_Singleton.SetStage(161);
			SceneManager.LoadScene("16.Ch16");
			break;
			case 161:
			StartCoroutine("ShowLoading");
			break;
			case 162:
			S_Singleton.SetStage(171);
			SceneManager.LoadScene("17.Ch17");
			break;
			case 171:
			if(S_Singleton.GetMaxChapter() == 17)
			{
				S_Singleton.SetMaxChapter(18);
			}
			S_Singleton.SetStage(181);
			SceneManager.LoadScene("18.Ch18");
			break;
			case 181:
			if(S_Singleton.GetMaxChapter() == 18)
			{
				S_Singleton.SetMaxChapter(19);
			}
			S_Singleton.SetStage(191);
			SceneManager.LoadScene("19.Epilogue");
			break;
			case 191:
			S_Singleton.SetEnd(2);
			SceneManager.LoadScene("03.End");
			break;
		}
	}

	/// <summary>
	/// Each accepted click moves one line forward, shows it if it is still inside the range, then
	/// runs the stage's index triggers. Because the text is already updated, a sprite change keyed
	/// to an index applies to the line just displayed. Example with iEndIndex 79: the click that
	/// reaches 79 shows GO_End, and the next click makes the index 80 and leaves the scene.
	/// </summary>
	public void OnClickScreen()
	{
		if(!bLoadEnd)
		{
			return;
		}

		if(!bLog)
		{
			iCurrentIndex++;

			if(iCurrentIndex <= iEndIndex)
			{
				// 텍스트 진행
				ProcessText();
			}

			switch(iStage)
			{
				case 141: // 에릭 엘런
				if(iCurrentIndex == 3)
				{
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 6)
				{
					DoTweenCharacter(GO_Tuna);
				}
				// At 38, Eva's sprite is set first and then MoveCharacter shakes her. Input is
				// blocked beforehand because the shake's completion is what reopens it.
				if(iCurrentIndex == 7 || iCurrentIndex == 38 || iCurrentIndex == 53 || iCurrentIndex == 62)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
					if(iCurrentIndex == 38)
					{
						bLoadEnd = false;
						GO_Next.SetActive(false);
						MoveCharacter();
					}
				}
				if(iCurrentIndex == 9 || iCurrentIndex == 40 || iCurrentIndex == 55 || iCurrentIndex == 64)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				}
				if(iCurrentIndex == 12)
				{
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 20)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 24)
				{
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 25)
				{
					GO_Clam.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				// At 30, Eva's centring move and the background fade run together, and each ends
				// in its own callback.
				if(iCurrentIndex == 30)
				{
					GO_Tuna.SetActive(false);
					MoveCenter(GO_Eva);
					DoTweenBackground(GO_Background2);
				}
				if(iCurrentIndex == 33)
				{
					DoTweenCharacter(GO_Eric);
				}
				if(iCurrentIndex == 76)
				{
					GO_Eric.SetActive(false);
					MoveCenter(GO_Eva);
				}
				if(iCurrentIndex == 77)
				{
					DoTweenFadeInBlack();
				}
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}

				if(iCurrentIndex > iEndIndex)  // 다음 챕터
				{
					S_Singleton.StopMusic();
					if(S_Singleton.GetMaxChapter() == 14)
					{
						S_Singleton.SetMaxChapter(15);
					}
					S_Singleton.SetStage(151);
					
					SceneManager.LoadScene("15.Ch15");
				}
				break;

				case 151:
				if(iCurrentIndex == 83)
				{
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 86)
				{
					DoTweenCharacter(GO_Leah);
				}

				if(iCurrentIndex == 87 || iCurrentIndex == 110)
				{
					SC_Sounds.PlayShieldSteel();
				}
				if(iCurrentIndex == 96)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
				}
				if(iCurrentIndex == 98 || iCurrentIndex == 106)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				}
				if(iCurrentIndex == 102 || iCurrentIndex == 115)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				}
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}

				// Stage 151 hands off through the loading coroutine, which loads a separate scene
				// rather than the next chapter's story scene.
				if(iCurrentIndex > iEndIndex)  // 다음 챕터
				{
					// 로딩 화면
					StartCoroutine("ShowLoading");
				}
				break;

				case 152:
				if(iCurrentIndex == 120)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 122)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				}
				if(iCurrentIndex == 135)
				{
					GO_Leah.SetActive(false);
					MoveCenter(GO_Eva);
				}
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}

				if(iCurrentIndex > iEndIndex) // 다음 챕터
				{
					S_Singleton.StopMusic();
					S_Singleton.SetStage(161);

					SceneManager.LoadScene("16.Ch16");
				}
				break;

				case 161:
				if(iCurrentIndex == 143)
				{
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 146)
				{
					DoTweenCharacter(GO_Fiona);
				}
				if(iCurrentIndex == 181)
				{
					DoTweenIllurFadeIn(GO_Illur1);
				}
				if(iCurrentIndex == 183)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/04");
					DoTweenIllurFadeOut(GO_Illur1);
				}
				if(iCurrentIndex == 192)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/05");
				}
				if(iCurrentIndex == 194)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/04");
				}

				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}

				if(iCurrentIndex > iEndIndex) // 다음 챕터
				{
					StartCoroutine("ShowLoading");
				}
				break;

				case 162:
				if(iCurrentIndex == 208)
				{
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 226)
				{
					GO_Eva.SetActive(false);
					MoveCenter(GO_Fiona);
				}
				// The knife overlay is brought to the front and the music faded out. On the next
				// line (233) the knife sound plays and Fiona shakes, and CallbackMoveEnd then
				// switches her sprite and starts the sorrow music.
				if(iCurrentIndex == 232)
				{
					GO_KnifeEvade.SetActive(true);
					GO_KnifeEvade.transform.SetAsLastSibling();

					S_Singleton.FadeoutMusic();
				}
				if(iCurrentIndex == 233)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);

					SC_Sounds.PlayKnife();
					MoveCharacter();
				}
				if(iCurrentIndex == 236)
				{
					DoTweenCharacter(GO_Leah);
				}
				if(iCurrentIndex == 238)
				{
					GO_Leah.SetActive(false);
					GO_Fiona.SetActive(false);
					DoTweenBackground(GO_Background2);
				}
				if(iCurrentIndex == 239)
				{
					DoTweenCharacter(GO_Linda);
				}
				if(iCurrentIndex == 240)
				{
					DoTweenCharacter(GO_Fiona2);
				}
				if(iCurrentIndex == 248)
				{
					GO_Fiona2.SetActive(false);
					GO_Linda.SetActive(false);
					DoTweenIllurFadeIn(GO_Background1);
				}
				// Fiona ended her last move at x 200, so she is snapped to the centre before being
				// revealed again.
				if(iCurrentIndex == 249)
				{
					ChangeCenter(GO_Fiona);
					DoTweenCharacter(GO_Fiona);
				}
				if(iCurrentIndex == 251)
				{
					DoTweenIllurFadeIn(GO_Illur2);
				}
				if(iCurrentIndex == 253)
				{
					DoTweenIllurFadeOut(GO_Illur2);
					GO_Fiona.SetActive(false);
				}
				if(iCurrentIndex == 254)
				{
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}

				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}

				if(iCurrentIndex > iEndIndex) // 다음 챕터
				{
					S_Singleton.StopMusic();
					S_Singleton.SetStage(171);

					SceneManager.LoadScene("17.Ch17");
				}
				break;

				case 171:
				if(iCurrentIndex == 266)
				{
					DoTweenCharacter(GO_Eric);
				}
				if(iCurrentIndex == 269)
				{
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 272 || iCurrentIndex == 298)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				}
				if(iCurrentIndex == 274 || iCurrentIndex == 310 || iCurrentIndex == 315 || iCurrentIndex == 336)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				}
				if(iCurrentIndex == 296 || iCurrentIndex == 313)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
				}
				if(iCurrentIndex == 334)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);

					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");

					MoveCharacter();
				}
				if(iCurrentIndex == 345)
				{
					GO_Eva.SetActive(false);
					MoveCenter(GO_Eric);
				}
				// Linda's reveal puts her in front, so Eric is raised afterwards to keep him drawn
				// above her.
				if(iCurrentIndex == 346)
				{
					DoTweenCharacter(GO_Linda);
					GO_Eric.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 347)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);

					MoveCharacter();
				}
				if(iCurrentIndex == 349)
				{
					Img_Linda.sprite = Resources.Load<Sprite>("Img_Character/10");
				}
				if(iCurrentIndex == 351)
				{
					Img_Linda.sprite = Resources.Load<Sprite>("Img_Character/09");
				}
				if(iCurrentIndex == 362)
				{
					GO_Linda.SetActive(false);
					DoTweenCharacter(GO_Rabbit);
				}
				if(iCurrentIndex == 368)
				{
					Img_Eric.sprite = Resources.Load<Sprite>("Img_Character/13");
				}

				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}
				if(iCurrentIndex > iEndIndex)  // 다음 챕터
				{
					S_Singleton.StopMusic();
					if(S_Singleton.GetMaxChapter() == 17)
					{
						S_Singleton.SetMaxChapter(18);
					}
					S_Singleton.SetStage(181);
					
					SceneManager.LoadScene("18.Ch18");
				}
				break;

				case 181:
				if(iCurrentIndex == 375)
				{
					SC_Sounds.PlaySwing();
				}
				if(iCurrentIndex == 376)
				{
					DoTweenCharacter(GO_Liam);
				}
				// Two shuriken sounds half a second apart, played by a coroutine so the click
				// returns at once.
				if(iCurrentIndex == 377)
				{
					StartCoroutine("ShurikenSounds");
				}
				if(iCurrentIndex == 378)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				if(iCurrentIndex == 380)
				{
					DoTweenCharacter(GO_Clam);
				}

				// Input stays blocked after the shuriken appears. The code that reopens it here is
				// CallbackEnd's branch for 411 (the shake, then MoveCharacter).
				if(iCurrentIndex == 411)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);

						SC_Sounds.PlayShuriken();
					GO_Shuriken.SetActive(true);
					GO_Shuriken.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 412)
				{
					MoveCenter(GO_Clam);
				}
				if(iCurrentIndex == 413)
				{
					GO_Clam.SetActive(false);
				}

				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}

				if(iCurrentIndex > iEndIndex) // 다음 챕터
				{
					S_Singleton.StopMusic();
					if(S_Singleton.GetMaxChapter() == 18)
					{
						S_Singleton.SetMaxChapter(19);
					}
					S_Singleton.SetStage(191);

					SceneManager.LoadScene("19.Epilogue");
				}
				break;

				case 191:
				if(iCurrentIndex == 419)
				{
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 420)
				{
					DoTweenCharacter(GO_Linda);
				}
				if(iCurrentIndex == 423)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				if(iCurrentIndex == 427)
				{
					Img_Linda.sprite = Resources.Load<Sprite>("Img_Character/09");
				}
				if(iCurrentIndex == 430)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				}
				if(iCurrentIndex == 431)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				}
				if(iCurrentIndex == 476)
				{
					DoTweenIllurFadeIn(GO_Illur1);
				}
				if(iCurrentIndex == 477)
				{
					DoTweenFadeInBlack();
				}
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
		      		GO_End.SetActive(true);
				}

				// The last stage records ending 2 and loads the ending scene instead of another
				// chapter.
				if(iCurrentIndex > iEndIndex)  // 다음 챕터
				{
					S_Singleton.StopMusic();
					S_Singleton.SetEnd(2);
					
					SceneManager.LoadScene("03.End");
				}
				break;
			}
		}
	}

	IEnumerator ShurikenSounds()
	{
		SC_Sounds.PlayShuriken();

		yield return new WaitForSeconds(0.5f);
		SC_Sounds.PlayShuriken();
	}

	/// <summary>
	/// Shows the loading overlay, stops music and waits on an async load chosen by stage. Only 151
	/// and 161 have a target, so for other stages the overlay just stays up.
	/// </summary>
	IEnumerator ShowLoading()
	{
		GO_Loading.SetActive(true);
		GO_Loading.GetComponent<DOTweenAnimation>().DORestart(false);

		S_Singleton.StopMusic();
    	switch(iStage)
    	{
    		case 151:
    		yield return SceneManager.LoadSceneAsync("09.Act9"); 
    		break;
    		case 161:
    		yield return SceneManager.LoadSceneAsync("10.Act10"); 
    		break;
    	}
  	}



  	/// <summary>
  	/// Shows a character in front and replays its configured DOTween animation with input blocked.
  	/// Nothing in this method restores bLoadEnd; CallbackEnd and CallbackMoveEnd are the public
  	/// methods here that do.
  	/// </summary>
  	void DoTweenCharacter(GameObject GO_Object)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);

		GO_Object.SetActive(true);
		GO_Object.transform.SetAsLastSibling();

		GO_Object.GetComponent<DOTweenAnimation>().DORestart(false);
	}

	/// <summary>
	/// Fades a background from transparent to opaque over two seconds at its existing draw order,
	/// so characters stay in front of it. When it finishes, CallbackEnd runs.
	/// </summary>
	void DoTweenBackground(GameObject GO_Object)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);

		GO_Object.SetActive(true);

		GO_Object.GetComponent<Image>().color = new Color(1,1,1,0);
		GO_Object.GetComponent<Image>().DOFade(1,2).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}

	/// <summary>
	/// Like DoTweenBackground but raised to the front first, so the illustration covers the
	/// characters while it fades in.
	/// </summary>
	void DoTweenIllurFadeIn(GameObject GO_Object)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);

		GO_Object.SetActive(true);
		GO_Object.transform.SetAsLastSibling();

		GO_Object.GetComponent<Image>().color = new Color(1,1,1,0);
		GO_Object.GetComponent<Image>().DOFade(1,2).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}

	/// <summary>
	/// Fades to transparent over half a second. The object stays active, and CallbackEnd
	/// deactivates it for the indices it lists (e.g. 183).
	/// </summary>
	void DoTweenIllurFadeOut(GameObject GO_Object)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);

		GO_Object.SetActive(true);
		GO_Object.GetComponent<Image>().DOFade(0,0.5f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}

	/// <summary>
	/// Brings the black overlay to the front and fades it to opaque over two seconds from whatever
	/// alpha it has, since its colour is not reset first.
	/// </summary>
	void DoTweenFadeInBlack()
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);

		GO_BlackBackground.SetActive(true);
		GO_BlackBackground.transform.SetAsLastSibling();
		GO_BlackBackground.GetComponent<Image>().DOFade(1,2).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}
}
