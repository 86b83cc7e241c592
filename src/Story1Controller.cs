/*
 * Plays one part of the story as a visual-novel scene. The stage code from the shared Singleton
 * picks a section of a StoryData list (Korean or English, by system language), a chapter cover, a
 * cast, and the scene to load when the section ends. Start loads the data and finds the section
 * bounds. InitStage hides the cast and either leaves the cover for CallbackCoverOff to fade or, on
 * a second part, shows the first line at once. Each OnClickScreen moves iCurrentIndex forward one
 * row, shows and logs the line through ProcessText, then fires tweens, sprite swaps and sounds
 * keyed to that absolute row. bLoadEnd is the shared input gate: tween helpers clear it and hide
 * the Next marker, and MoveCharacter or CallbackMoveEnd set it again once that row's motion is
 * done.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;

/// <summary>
/// Every numeric row in this class (in ProcessText, OnClickScreen, CallbackEnd, MoveCharacter and
/// CallbackMoveEnd) is an absolute position in storyData.Llist. Inserting or removing a data row
/// shifts every later trigger. Both language assets are read with the same numbers, so their rows
/// must line up one for one.
/// </summary>
public class Story1Controller : MonoBehaviour
{
	/// <summary>
	/// Shared state reached through Singleton.instance. The stage code, music playback, the
	/// options-popup flag, the highest unlocked chapter and the ending choice are all read and
	/// written through it.
	/// </summary>
	Singleton singleton;
	
	public SoundsController SC_Sounds;
	public SettingController SC_Setting;
	/// <summary>
	/// Name of Application.systemLanguage, such as "Korean". Only the exact value "Korean" selects
	/// the Korean titles and data; every other system language gets English.
	/// </summary>
	string language;
	/// <summary>
	/// Stage code, built as chapter * 10 + part, with 0 for the prologue; for example, 42 is
	/// chapter 4 part 2. The ones digit decides whether the chapter cover is shown (prologue and
	/// part 1) or skipped (part 2).
	/// </summary>
	int iStage;

	public GameObject GO_Setting;
	
	public GameObject GO_CoverBackground;
	public GameObject GO_CoverLine;
	public GameObject GO_CoverChapter;
	public GameObject GO_CoverChapterName;
	public GameObject GO_Pattern1;
	public GameObject GO_Pattern2;
	public GameObject GO_Pattern3;
	public GameObject GO_Pattern4;
	
	public Text Txt_Chapter;
	public Text Txt_ChapterName;
	
	public GameObject GO_Talker;
	public Text Txt_Talker;
	public Text Txt_Talk;
	
	/// <summary>
	/// Loaded in Start from Resources. Its Llist holds the lines of every stage in one sequence,
	/// with marker rows bounding each stage's section.
	/// </summary>
	StoryData storyData;
	/// <summary>
	/// First and last playable rows of this stage, as absolute indices into storyData.Llist, set by
	/// SetupIndex.
	/// </summary>
	int iStartIndex;
	int iEndIndex;
	/// <summary>
	/// Row currently on screen. OnClickScreen raises it by one per accepted click, and every
	/// row-keyed trigger compares against it.
	/// </summary>
	int iCurrentIndex;
	
	/// <summary>
	/// Next marker. It is shown only while input is accepted and the current row is not the last
	/// one.
	/// </summary>
	public GameObject GO_Next;
	/// <summary>
	/// Shown instead of GO_Next on the row equal to iEndIndex. The click after that row leaves the
	/// scene.
	/// </summary>
	public GameObject GO_End;

	/// <summary>
	/// True while the log panel is open. OnClickScreen drops every click while it is set.
	/// </summary>
	bool bLog;
	/// <summary>
	/// Position of the log scroll. y stays 210 and only x changes: 2000 parks it off-screen and 0
	/// shows it.
	/// </summary>
	Vector3 vLogPosition;
	public GameObject GO_LogBackground;
	public GameObject GO_LogScroll;
	public GameObject GO_Content;
	public Scrollbar Sbar_Log;
	
	public GameObject GO_Loading;
	/// <summary>
	/// Input gate. It starts true; tween helpers set it false, and only MoveCharacter's default
	/// branch and CallbackMoveEnd set it true again. OnClickScreen and OnClickLog do nothing while
	/// it is false.
	/// </summary>
	bool bLoadEnd = true;
	
	public GameObject GO_PopupBackground;
	
	/// <summary>
	/// Scratch vectors for ChangePosition, ChangeLook and ChangeCenter. Each helper first reads the
	/// target's transform into them, so values left by an earlier call never carry into the next
	/// one.
	/// </summary>
	Vector3 vCharPosition, vCharLook;
	public GameObject GO_Background1;
	public GameObject GO_Background2;
	public GameObject GO_BlackBackground;	
	public GameObject GO_Illur1;
	public GameObject GO_Illur2;
	public GameObject GO_Illur3;
	public GameObject GO_KnifeEvade;
	public GameObject GO_Shuriken;
	public GameObject GO_Sima;
	public GameObject GO_Rachel;
	public GameObject GO_Liam;
	public GameObject GO_Linda;
	public GameObject GO_Eric;
	/// <summary>
	/// The Img_ fields are the portrait Images: ProcessText tints them gray or white and
	/// OnClickScreen swaps their sprites. The matching GO_ objects are the ones shown, hidden,
	/// moved and flipped.
	/// </summary>
	public Image Img_Sima;
	public Image Img_Rachel;
	public Image Img_Liam;
	public Image Img_Linda;
	public Image Img_Eric;
	public GameObject GO_Eva;
	public GameObject GO_Shrimp;
	public GameObject GO_Clam;
	public GameObject GO_Blowfish;
	public GameObject GO_Jellyfish;
	public GameObject GO_Tuna;
	public GameObject GO_Charlotte;
	public GameObject GO_Leah;
	public Image Img_Eva;
	public Image Img_Shrimp;
	public Image Img_Clam;
	public Image Img_Blowfish;
	public Image Img_Jellyfish;
	public Image Img_Tuna;
	public Image Img_Charlotte;
	public Image Img_Leah;
	public GameObject GO_Olivia;
	public Image Img_Olivia;
	public GameObject GO_Mark;
	public GameObject GO_Jin;
	public GameObject GO_Kevin;
	public GameObject GO_Lisa;
	public Image Img_Mark;
	public Image Img_Jin;
	public Image Img_Kevin;
	public Image Img_Lisa;
	public GameObject GO_Rabbit;
	public Image Img_Rabbit;
	public GameObject GO_Duck;
	public GameObject GO_Pig;
	public GameObject GO_Cow;
	public GameObject GO_Deer;
	public GameObject GO_Ethan;
	public Image Img_Duck;
	public Image Img_Pig;
	public Image Img_Cow;
	public Image Img_Deer;
	public Image Img_Ethan;
	
	/// <summary>
	/// Order matters here. iStage must be read before InitLanguage picks the titles, the language
	/// must be known before the data asset is chosen, and SetupIndex must set the indices before
	/// InitStage, which on a part-2 stage calls ProcessText straight away.
	/// </summary>
	void Start()
	{
		singleton = Singleton.instance;
		iStage = singleton.GetStage();
		InitLanguage();
		// Both assets are read with the same hard-coded row numbers, so they must keep identical
		// row order.
		if(language.Equals("Korean"))
			storyData = Resources.Load<StoryData>("Data/Part1DataK");
		else
			storyData = Resources.Load<StoryData>("Data/Part1DataE");		
		SetupIndex();
		InitStage();
		// These assignments only seed the scratch vectors; the helpers overwrite them from the
		// target transform before any use.
		vCharPosition = new Vector3(0f, 0f);
		vCharLook = new Vector3(1f, 1f);
	}
	
	/// <summary>
	/// Drops the references this component holds when Unity destroys it. The scene objects
	/// themselves are not destroyed here.
	/// </summary>
	void OnDestroy()
	{
		singleton = null;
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
		GO_Illur3 = null;
		GO_KnifeEvade = null;
		GO_Shuriken = null;
		GO_Sima = null;
		GO_Rachel = null;
		GO_Liam = null;
		GO_Linda = null;
		GO_Eric = null;
		Img_Sima = null;
		Img_Rachel = null;
		Img_Liam = null;
		Img_Linda = null;
		Img_Eric = null;
		GO_Eva = null;
		GO_Shrimp = null;
		GO_Clam = null;
		GO_Blowfish = null;
		GO_Jellyfish = null;
		GO_Tuna = null;
		GO_Charlotte = null;
		GO_Leah = null;
		Img_Eva = null;
		Img_Shrimp = null;
		Img_Clam = null;
		Img_Blowfish = null;
		Img_Jellyfish = null;
		Img_Tuna = null;
		Img_Charlotte = null;
		Img_Leah = null;
		GO_Olivia = null;
		Img_Olivia = null;
		GO_Mark = null;
		GO_Jin = null;
		GO_Kevin = null;
		GO_Lisa = null;
		Img_Mark = null;
		Img_Jin = null;
		Img_Kevin = null;
		Img_Lisa = null;
		GO_Rabbit = null;
		Img_Rabbit = null;
		GO_Duck = null;
		GO_Pig = null;
		GO_Cow = null;
		GO_Deer = null;
		GO_Ethan = null;
		Img_Duck = null;
		Img_Pig = null;
		Img_Cow = null;
		Img_Deer = null;
		Img_Ethan = null;
	}
	
	/// <summary>
	/// Fills the cover's chapter label and title for the prologue and the part-1 stages. Part-2
	/// codes such as 12 or 42 match no case and leave both Text components as they are.
	/// </summary>
	void InitLanguage()
	{
		// ToString of the SystemLanguage enum gives the member name, for example "Korean". Start
		// reuses this field to choose the data asset.
		language = Application.systemLanguage.ToString();	
		
		switch(iStage)
		{
			case 0:
				if(language.Equals("Korean"))
				{
					// The prologue has no chapter title, so the name line is cleared in both
					// languages.
					Txt_Chapter.text = "프롤로그";
					Txt_ChapterName.text = string.Empty;
				}					
				else
				{
					Txt_Chapter.text = "Prologue";
					Txt_ChapterName.text = string.Empty;
				}
				break;
			
			case 11:
				if(language.Equals("Korean"))
				{
					Txt_Chapter.text = "1 장";
					Txt_ChapterName.text = "여행";
				}					
				else
				{
					Txt_Chapter.text = "Chapter 1";
					Txt_ChapterName.text = "The Journey";
				}
				break;
				
			case 21:
				if(language.Equals("Korean"))
				{
					Txt_Chapter.text = "2 장";
					Txt_ChapterName.text = "침묵의 여인";
				}					
				else
				{
					Txt_Chapter.text = "Chapter 2";
					Txt_ChapterName.text = "The Lady of Silence";
				}
				break;
				
			case 31:
				if(language.Equals("Korean"))
				{
					Txt_Chapter.text = "3 장";
					Txt_ChapterName.text = "별이 떨어지다 1";
				}					
				else
				{
					Txt_Chapter.text = "Chapter 3";
					Txt_ChapterName.text = "The Star Falls 1";
				}
				break;
				
			case 41:
				if(language.Equals("Korean"))
				{
					Txt_Chapter.text = "4 장";
					Txt_ChapterName.text = "짐승 기사단";
				}					
				else
				{
					Txt_Chapter.text = "Chapter 4";
					Txt_ChapterName.text = "The Knights Beast";
				}
				break;
				
			case 51:
				if(language.Equals("Korean"))
				{
					Txt_Chapter.text = "5 장";
					Txt_ChapterName.text = "여왕과 신하들 1";
				}					
				else
				{
					Txt_Chapter.text = "Chapter 5";
					Txt_ChapterName.text = "Queen and Servants 1";
				}	
				break;
				
			case 61:
				if(language.Equals("Korean"))
				{
					Txt_Chapter.text = "6 장";
					Txt_ChapterName.text = "함정 1";
				}					
				else
				{
					Txt_Chapter.text = "Chapter 6";
					Txt_ChapterName.text = "The Trap 1";
				}
				break;
				
			case 71:
				if(language.Equals("Korean"))
				{
					Txt_Chapter.text = "7 장";
					Txt_ChapterName.text = "함정 2";
				}					
				else
				{
					Txt_Chapter.text = "Chapter 7";
					Txt_ChapterName.text = "The Trap 2";
				}					
				break;
		}
	}
			
	/// <summary>
	/// Puts the scene into its opening state. The log, settings, Next, End and loading overlays are
	/// hidden. Then, per stage, every portrait and extra piece of art that enters later is
	/// deactivated, so OnClickScreen can bring it in with DoTweenCharacter or a fade.
	/// </summary>
	void InitStage()
	{
		// x = 2000 parks the log scroll off-screen; OnClickLog and CallbackLogOn move it by
		// changing only x.
		vLogPosition = new Vector3(2000f, 210f);
		GO_LogScroll.transform.localPosition = vLogPosition;
		GO_LogScroll.SetActive(false);
		GO_LogBackground.SetActive(false);
		GO_Setting.SetActive(false);
		GO_Next.SetActive(false);
		GO_End.SetActive(false);
		GO_Loading.SetActive(false);
		
		switch(iStage)
		{
			case 0:
				GO_Background2.SetActive(false);
				GO_BlackBackground.SetActive(false);
				GO_Sima.SetActive(false);
				GO_Rachel.SetActive(false);
				GO_Liam.SetActive(false);
				GO_Linda.SetActive(false);	
				GO_Eric.SetActive(false);
				break;
				
			case 11:
			case 12:
				GO_Background2.SetActive(false);
				GO_KnifeEvade.SetActive(false);
				GO_Shuriken.SetActive(false);
				GO_Eva.SetActive(false);
				GO_Shrimp.SetActive(false);
				GO_Clam.SetActive(false);
				GO_Blowfish.SetActive(false);
				GO_Jellyfish.SetActive(false);
				GO_Tuna.SetActive(false);
				GO_Charlotte.SetActive(false);
				GO_Leah.SetActive(false);
				
				// Part 2 resumes mid-scene. The second background is made visible at full alpha
				// directly instead of being faded in by DoTweenBackground. Leah starts on stage,
				// flipped by ChangeLook and tweened in with a fixed sprite from
				// Resources/Img_Character.
				if(iStage == 12)
				{
					GO_Background1.SetActive(false);
					GO_Background2.SetActive(true);
					GO_Background2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
					ChangeLook(GO_Leah);
					DoTweenCharacter(GO_Leah);
					// The tint is set directly because DoTweenCharacter leaves it alone. The first
					// ProcessText call grays her again unless she is the speaker.
					Img_Leah.color = Color.white;
					Img_Leah.sprite = Resources.Load<Sprite>("Img_Character/29");
				}
				
				break;
				
			case 21:
			case 22:
				GO_Background2.SetActive(false);		
				GO_KnifeEvade.SetActive(false);
				GO_Illur1.SetActive(false);
				GO_Illur2.SetActive(false);
				GO_Eva.SetActive(false);
				GO_Shrimp.SetActive(false);
				GO_Clam.SetActive(false);
				GO_Blowfish.SetActive(false);
				GO_Jellyfish.SetActive(false);
				GO_Tuna.SetActive(false);
				GO_Charlotte.SetActive(false);
				GO_Olivia.SetActive(false);
				
				// Same resume pattern as stage 12, for Olivia and without a flip.
				if(iStage == 22)
				{
					GO_Background1.SetActive(false);
					GO_Background2.SetActive(true);
					GO_Background2.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
					DoTweenCharacter(GO_Olivia);
					Img_Olivia.color = Color.white;
					Img_Olivia.sprite = Resources.Load<Sprite>("Img_Character/33");
				}
							
				break;
				
			case 31:	
				GO_Background2.SetActive(false);
				GO_Eva.SetActive(false);
				GO_Mark.SetActive(false);
				GO_Jin.SetActive(false);
				GO_Kevin.SetActive(false);
				GO_Lisa.SetActive(false);
				break;
				
			case 41:
			case 42:
				GO_KnifeEvade.SetActive(false);
				GO_Illur1.SetActive(false);
				GO_Eva.SetActive(false);
				GO_Shrimp.SetActive(false);
				GO_Clam.SetActive(false);
				GO_Blowfish.SetActive(false);
				GO_Jellyfish.SetActive(false);
				GO_Tuna.SetActive(false);
				GO_Olivia.SetActive(false);
				GO_Rabbit.SetActive(false);
				
				// Stage 42 resumes with the rabbit already on stage, using a fixed sprite. The
				// background objects are left as the scene has them.
				if(iStage == 42)
				{
					DoTweenCharacter(GO_Rabbit);
					Img_Rabbit.color = Color.white;
					Img_Rabbit.sprite = Resources.Load<Sprite>("Img_Character/35");
				}
				break;
				
			case 51:
				GO_Eva.SetActive(false);
				GO_Sima.SetActive(false);
				GO_Rachel.SetActive(false);
				GO_Liam.SetActive(false);
				GO_Blowfish.SetActive(false);
				break;
			
			case 61:
				GO_Background2.SetActive(false);
				GO_Illur1.SetActive(false);
				GO_Illur2.SetActive(false);
				GO_Eva.SetActive(false);
				GO_Shrimp.SetActive(false);
				GO_Clam.SetActive(false);
				GO_Blowfish.SetActive(false);
				GO_Jellyfish.SetActive(false);
				GO_Tuna.SetActive(false);
				GO_Rachel.SetActive(false);
				GO_Rabbit.SetActive(false);
				GO_Duck.SetActive(false);
				GO_Pig.SetActive(false);
				GO_Cow.SetActive(false);
				GO_Deer.SetActive(false);
				GO_Olivia.SetActive(false);
				GO_Ethan.SetActive(false);
				break;
			
			case 71:
			case 72:
				GO_Background2.SetActive(false);
				GO_Illur1.SetActive(false);
				GO_Illur2.SetActive(false);
				GO_Illur3.SetActive(false);
				GO_BlackBackground.SetActive(false);
				GO_Eva.SetActive(false);
				GO_Shrimp.SetActive(false);
				GO_Clam.SetActive(false);
				GO_Blowfish.SetActive(false);
				GO_Tuna.SetActive(false);
				GO_Charlotte.SetActive(false);
				GO_Deer.SetActive(false);
				GO_Sima.SetActive(false);
				GO_Liam.SetActive(false);
				GO_Eric.SetActive(false);
				// Stage 72 resumes with the deer already on stage, in the same way.
				if(iStage == 72)
				{
					DoTweenCharacter(GO_Deer);
					Img_Deer.color = Color.white;
					Img_Deer.sprite = Resources.Load<Sprite>("Img_Character/37");
				}
				break;
				
			default:
				break;
		}		
				
		// Second parts skip the cover; for example, 42 % 10 == 2. The cover pieces are hidden,
		// music starts if the Singleton reports it idle, and the first line is shown now. The
		// prologue (0 % 10 == 0) and part 1 keep the cover until CallbackCoverOff fades it.
		if(iStage % 10 == 2)
		{
			GO_CoverBackground.SetActive(false);
			GO_Pattern1.SetActive(false);
			GO_Pattern2.SetActive(false);
			GO_Pattern3.SetActive(false);
			GO_Pattern4.SetActive(false);
			
			if(!singleton.IsPlayMusic())
				singleton.PlayMusic();
			
			ProcessText();
		}
	}
	
	/// <summary>
	/// Finds this stage's section by scanning for marker rows whose talker is the section name and
	/// whose text is "[start]" or "[end]". Example: markers at rows 3 and 10 give iStartIndex =
	/// iCurrentIndex = 4 and iEndIndex = 9, so rows 4 to 9 play and the markers themselves never
	/// show.
	/// </summary>
	void SetupIndex()
	{
		string sName = string.Empty;
		string start = "[start]";
		string end = "[end]";
		// Stage codes not listed here leave sName empty, so only a marker row with an empty talker
		// could match.
		switch(iStage)
		{
			case 0:
				sName = "prologue";
				break;
			case 11:
				sName = "ch1_1";
				break;
			case 12:
				sName = "ch1_2";
				break;
			case 21:
				sName = "ch2_1";
				break;	
			case 22:
				sName = "ch2_2";
				break;
			case 31:
				sName = "ch3_1";
				break;
			case 41:
				sName = "ch4_1";
				break;
			case 42:
				sName = "ch4_2";
				break;
			case 51:
				sName = "ch5_1";
				break;
			case 61:
				sName = "ch6_1";
				break;
			case 71:
				sName = "ch7_1";
				break;
			case 72:
				sName = "ch7_2";
				break;
		}
		
		// string.Equals compares exactly and case-sensitively. If several start markers for the
		// name come before the end marker, the last one wins. The loop breaks at the first end
		// marker; if none is found, iEndIndex keeps its default of 0.
		for(int i = 0; i < storyData.Llist.Count; i++)
		{
			if(storyData.Llist[i].sTalker.Equals(sName) && storyData.Llist[i].sTalk.Equals(start))
				iStartIndex = iCurrentIndex = i + 1;
				
			if(storyData.Llist[i].sTalker.Equals(sName) && storyData.Llist[i].sTalk.Equals(end))
			{
				iEndIndex = i - 1;
				break;
			}			
		}
	}
	
	/// <summary>
	/// Escape only opens the settings, and only while the Singleton says no options popup is
	/// showing, so repeated presses don't reopen it. Nothing here closes it.
	/// </summary>
	void Update()
	{
		if(!singleton.GetShowOptionPopup())
		{
			if(Input.GetKeyDown(KeyCode.Escape))
				OnClickSettings();
		}
	}

	/// <summary>
	/// Public entry that starts the cover fade. The coroutine is started by its name string, so
	/// renaming ShowCoverOff would break this call at run time without a compile error.
	/// </summary>
	public void CallbackCoverOff()
	{
		StartCoroutine("ShowCoverOff");
	}

	/// <summary>
	/// Public. When the log is open, it slides the scroll view onto the screen at x = 0 and sets
	/// the scrollbar value to 0. When the log is closed it does nothing, so a late call after
	/// closing leaves the panel parked.
	/// </summary>
	public void CallbackLogOn()
	{
		if(bLog)
		{
			vLogPosition.x = 0f;
			GO_LogScroll.transform.localPosition = vLogPosition;	
			Sbar_Log.value = 0f;
		}
	}	
	
	/// <summary>
	/// Mirrors a character across the center line by negating its local x; for example, -230
	/// becomes 230. Calling it twice restores the original spot.
	/// </summary>
	void ChangePosition(GameObject objCharacter)
	{
		vCharPosition = objCharacter.transform.localPosition;
		vCharPosition.x = vCharPosition.x * -1f;
		objCharacter.transform.localPosition = vCharPosition;
	}
	
	/// <summary>
	/// Flips a character horizontally by negating localScale.x, so each call toggles the facing: a
	/// scale of (1, 1) becomes (-1, 1) and back.
	/// </summary>
	void ChangeLook(GameObject objCharacter)
	{
		vCharLook = objCharacter.transform.localScale;
		vCharLook.x = vCharLook.x * -1f;
		objCharacter.transform.localScale = vCharLook;
	}
	
	/// <summary>
	/// Snaps a character to x = 0 with no tween; y is kept.
	/// </summary>
	void ChangeCenter(GameObject objCharacter)
	{
		vCharPosition = objCharacter.transform.localPosition;
		vCharPosition.x = 0f;
		objCharacter.transform.localPosition = vCharPosition;
	}
	
	/// <summary>
	/// Slides a character to x = 0 over one second and closes input until the tween's completion
	/// calls CallbackMoveEnd. That path does not go through MoveCharacter.
	/// </summary>
	void MoveCenter(GameObject objCharacter)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);
		objCharacter.transform.DOLocalMoveX(0f, 1f, false).OnComplete(CallbackMoveEnd);
	}
	
	/// <summary>
	/// Waits one second in scaled time, so the wait stalls while the settings pause holds timeScale
	/// at 0. It then lowers the alpha of the eight cover pieces by 0.02 per frame. Afterwards the
	/// background and the four patterns are deactivated, music starts if idle, and the first line
	/// is shown. The line and the two chapter texts stay active, just transparent.
	/// </summary>
	IEnumerator ShowCoverOff()
	{
		float fSpeed = 0.02f;
		
		// Hides the name plate during the fade when the first row is a talker-less "설명" row.
		// ProcessText would otherwise only do this once the cover is gone.
		if(storyData.Llist[iCurrentIndex].sTalker.Equals("설명"))
			GO_Talker.SetActive(false);
		
		yield return new WaitForSeconds(1f);
		Color Color1 = GO_CoverBackground.GetComponent<Image>().color;
		Color Color2 = GO_CoverLine.GetComponent<Image>().color;
		Color Color3 = GO_CoverChapter.GetComponent<Text>().color;
		Color Color4 = GO_CoverChapterName.GetComponent<Text>().color;
		Color Color5 = GO_Pattern1.GetComponent<Image>().color;
		Color Color6 = GO_Pattern2.GetComponent<Image>().color;
		Color Color7 = GO_Pattern3.GetComponent<Image>().color;
		Color Color8 = GO_Pattern4.GetComponent<Image>().color;		
		// Only the background's alpha ends the loop. Starting from 1, that takes about 50 frames,
		// so the fade's length in seconds depends on the frame rate.
		while(Color1.a > 0f)
		{
			Color1.a = Color1.a - fSpeed;
			GO_CoverBackground.GetComponent<Image>().color = Color1;
			Color2.a = Color2.a - fSpeed;
			GO_CoverLine.GetComponent<Image>().color = Color2;
			Color3.a = Color3.a - fSpeed;
			GO_CoverChapter.GetComponent<Text>().color = Color3;
			Color4.a = Color4.a - fSpeed;
			GO_CoverChapterName.GetComponent<Text>().color = Color4;
			Color5.a = Color5.a - fSpeed;
			GO_Pattern1.GetComponent<Image>().color = Color5;
			Color6.a = Color6.a - fSpeed;
			GO_Pattern2.GetComponent<Image>().color = Color6;
			Color7.a = Color7.a - fSpeed;
			GO_Pattern3.GetComponent<Image>().color = Color7;
			Color8.a = Color8.a - fSpeed;
			GO_Pattern4.GetComponent<Image>().color = Color8;
			// Yields once per frame, so the 0.02 step is per frame, not per second.
			yield return new WaitForEndOfFrame();
		}
		GO_CoverBackground.SetActive(false);
		GO_Pattern1.SetActive(false);
		GO_Pattern2.SetActive(false);
		GO_Pattern3.SetActive(false);
		GO_Pattern4.SetActive(false);
		
		if(!singleton.IsPlayMusic())
			singleton.PlayMusic();
		
		ProcessText();
	}
	
	/// <summary>
	/// Shows the current row: name plate, text, a log entry, then the speaker highlight. All cast
	/// portraits of the stage are grayed first; the speaker's portrait is set white and moved to
	/// the end of its sibling list so it draws on top. Matching tries both the Korean and the
	/// English name, because the same code serves both data assets. In each else-if chain only the
	/// first match lights up.
	/// </summary>
	void ProcessText()
	{
		string sTalker = storyData.Llist[iCurrentIndex].sTalker;
	
		// On the first line no tween has run yet, so the Next marker is shown here. Later lines
		// get it back from MoveCharacter or CallbackMoveEnd.
		if(iCurrentIndex == iStartIndex)
			GO_Next.SetActive(true);
		
		// A talker of "설명" marks a row without a speaker: the name plate is hidden, and WriteLog
		// writes no name into the entry.
		if(sTalker.Equals("설명"))
			GO_Talker.SetActive(false);
		else
		{
			GO_Talker.SetActive(true);
			Txt_Talker.text = sTalker;
		}
		
		Txt_Talk.text = storyData.Llist[iCurrentIndex].sTalk;
			
		WriteLog(sTalker, storyData.Llist[iCurrentIndex].sTalk);
		GrayCharacter();
		// The extra row tests light a portrait on rows whose talker doesn't name that character.
		// In the prologue, rows 4, 6, 19 and 25 are the rows at which OnClickScreen brings that
		// same character in.
		switch(iStage)
		{
			case 0:
				if(sTalker.Equals("시마") || sTalker.Equals("Sima") || iCurrentIndex == 4)
				{
					Img_Sima.color = Color.white;
					GO_Sima.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("레이첼") || sTalker.Equals("Rachel") || iCurrentIndex == 6)					
				{
					Img_Rachel.color = Color.white;
					GO_Rachel.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("리암") || sTalker.Equals("Liam") || iCurrentIndex == 19)
				{
					Img_Liam.color = Color.white;
					GO_Liam.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("린다") || sTalker.Equals("Linda") || iCurrentIndex == 25 || iCurrentIndex == 27 || iCurrentIndex == 47 || iCurrentIndex == 48)
				{
					Img_Linda.color = Color.white;
					GO_Linda.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("에릭") || sTalker.Equals("Eric") || iCurrentIndex == 49 || iCurrentIndex == 51)
				{
					Img_Eric.color = Color.white;
					GO_Eric.transform.SetAsLastSibling();
				}
				break;
			
			// Stages 11 and 12 share one cast and one highlight chain. Rows such as 143 or 164 for
			// Leah match the rows where OnClickScreen tweens her in.
			case 11:
			case 12:
				if(sTalker.Equals("에바") || sTalker.Equals("Eva"))
				{
					Img_Eva.color = Color.white;
					GO_Eva.transform.SetAsLastSibling();		
				}
				else if(sTalker.Equals("새우") || sTalker.Equals("Shrimp"))
				{
					Img_Shrimp.color = Color.white;
					GO_Shrimp.transform.SetAsLastSibling();
				}	
				else if(sTalker.Equals("조개") || sTalker.Equals("Clam"))				
				{
					Img_Clam.color = Color.white;
					GO_Clam.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("복어") || sTalker.Equals("Blowfish"))				
				{
					Img_Blowfish.color = Color.white;
					GO_Blowfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("해파리") || sTalker.Equals("Jellyfish") || iCurrentIndex == 109 || iCurrentIndex == 112)
				{
					Img_Jellyfish.color = Color.white;
					GO_Jellyfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("참치") || sTalker.Equals("Tuna"))
				{
					Img_Tuna.color = Color.white;
					GO_Tuna.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("샬롯") || sTalker.Equals("Charlotte") || iCurrentIndex == 132 || iCurrentIndex == 133 || iCurrentIndex == 135 || iCurrentIndex == 176)
				{
					Img_Charlotte.color = Color.white;
					GO_Charlotte.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("레아") || sTalker.Equals("Leah") || iCurrentIndex == 143 || iCurrentIndex == 145 || iCurrentIndex == 149 || iCurrentIndex == 152 || iCurrentIndex == 156 || iCurrentIndex == 164)
				{
					Img_Leah.color = Color.white;
					GO_Leah.transform.SetAsLastSibling();
				}
				break;
				
			// Stages 21 and 22 share a cast. Olivia's long row list lights her on lines where the
			// data's talker is not her name.
			case 21:
			case 22:
				if(sTalker.Equals("에바") || sTalker.Equals("Eva") || iCurrentIndex == 274 || iCurrentIndex == 275 || iCurrentIndex == 291)
				{
					Img_Eva.color = Color.white;
					GO_Eva.transform.SetAsLastSibling();		
				}
				else if(sTalker.Equals("새우") || sTalker.Equals("Shrimp"))
				{
					Img_Shrimp.color = Color.white;
					GO_Shrimp.transform.SetAsLastSibling();
				}	
				else if(sTalker.Equals("조개") || sTalker.Equals("Clam"))				
				{
					Img_Clam.color = Color.white;
					GO_Clam.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("복어") || sTalker.Equals("Blowfish"))				
				{
					Img_Blowfish.color = Color.white;
					GO_Blowfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("해파리") || sTalker.Equals("Jellyfish"))
				{
					Img_Jellyfish.color = Color.white;
					GO_Jellyfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("참치") || sTalker.Equals("Tuna"))
				{
					Img_Tuna.color = Color.white;
					GO_Tuna.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("샬롯") || sTalker.Equals("Charlotte"))
				{
					Img_Charlotte.color = Color.white;
					GO_Charlotte.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("올리비아") || sTalker.Equals("Olivia") || iCurrentIndex == 281 || iCurrentIndex == 282 || iCurrentIndex == 300 || iCurrentIndex == 307 || iCurrentIndex == 310 || iCurrentIndex == 314 || iCurrentIndex == 322 || iCurrentIndex == 323 || iCurrentIndex == 332 || iCurrentIndex == 339 || iCurrentIndex == 344 || iCurrentIndex == 349)
				{
					Img_Olivia.color = Color.white;
					GO_Olivia.transform.SetAsLastSibling();
				}
				break;
				
			case 31:
				if(sTalker.Equals("에바") || sTalker.Equals("Eva"))				
				{
					Img_Eva.color = Color.white;
					GO_Eva.transform.SetAsLastSibling();		
				}
				else if(sTalker.Equals("마커") || sTalker.Equals("Mark") || iCurrentIndex == 504)
				{
					Img_Mark.color = Color.white;
					GO_Mark.transform.SetAsLastSibling();
				}	
				else if(sTalker.Equals("진") || sTalker.Equals("Jin"))				
				{
					Img_Jin.color = Color.white;
					GO_Jin.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("케빈") || sTalker.Equals("Kevin") || iCurrentIndex == 426)
				{
					Img_Kevin.color = Color.white;
					GO_Kevin.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("리사") || sTalker.Equals("Lisa"))
				{
					Img_Lisa.color = Color.white;
					GO_Lisa.transform.SetAsLastSibling();
				}
				break;
			
			case 41:
			case 42:
				if(sTalker.Equals("에바") || sTalker.Equals("Eva"))				
				{
					Img_Eva.color = Color.white;
					GO_Eva.transform.SetAsLastSibling();		
				}
				else if(sTalker.Equals("새우") || sTalker.Equals("Shrimp"))
				{
					Img_Shrimp.color = Color.white;
					GO_Shrimp.transform.SetAsLastSibling();
				}	
				else if(sTalker.Equals("조개") || sTalker.Equals("Clam"))				
				{
					Img_Clam.color = Color.white;
					GO_Clam.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("복어") || sTalker.Equals("Blowfish"))				
				{
					Img_Blowfish.color = Color.white;
					GO_Blowfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("해파리") || sTalker.Equals("Jellyfish"))
				{
					Img_Jellyfish.color = Color.white;
					GO_Jellyfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("참치") || sTalker.Equals("Tuna"))
				{
					Img_Tuna.color = Color.white;
					GO_Tuna.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("올리비아") || sTalker.Equals("Olivia") || iCurrentIndex == 573)
				{
					Img_Olivia.color = Color.white;
					GO_Olivia.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("토끼") || sTalker.Equals("Rabbit") || iCurrentIndex == 545 || iCurrentIndex == 548 || iCurrentIndex == 549 || iCurrentIndex == 582)
				{
					Img_Rabbit.color = Color.white;
					GO_Rabbit.transform.SetAsLastSibling();
				}
				break;
				
			case 51:
				// Eva is forced white on rows 657, 658 and 715. Rows 657 and 715 are where
				// OnClickScreen slides her to the center.
				if(sTalker.Equals("에바") || sTalker.Equals("Eva") || iCurrentIndex == 657 || iCurrentIndex == 658 || iCurrentIndex == 715)
				{
					Img_Eva.color = Color.white;
					GO_Eva.transform.SetAsLastSibling();		
				}
				else if(sTalker.Equals("시마") || sTalker.Equals("Sima"))
				{
					Img_Sima.color = Color.white;
					GO_Sima.transform.SetAsLastSibling();
				}	
				else if(sTalker.Equals("레이첼") || sTalker.Equals("Rachel"))				
				{
					Img_Rachel.color = Color.white;
					GO_Rachel.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("리암") || sTalker.Equals("Liam"))				
				{
					Img_Liam.color = Color.white;
					GO_Liam.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("복어") || sTalker.Equals("Blowfish"))
				{
					Img_Blowfish.color = Color.white;
					GO_Blowfish.transform.SetAsLastSibling();
				}				
				break;
			
			// The cow is matched by the English name "Milk Cow", not "Cow". Rows 726, 735 and 750
			// light the deer regardless of talker.
			case 61:
				if(sTalker.Equals("에바") || sTalker.Equals("Eva") || iCurrentIndex == 751 || iCurrentIndex == 807)
				{
					Img_Eva.color = Color.white;
					GO_Eva.transform.SetAsLastSibling();		
				}
				else if(sTalker.Equals("복어") || sTalker.Equals("Blowfish"))				
				{
					Img_Blowfish.color = Color.white;
					GO_Blowfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("조개") || sTalker.Equals("Clam"))				
				{
					Img_Clam.color = Color.white;
					GO_Clam.transform.SetAsLastSibling();
				}				
				else if(sTalker.Equals("새우") || sTalker.Equals("Shrimp"))
				{
					Img_Shrimp.color = Color.white;
					GO_Shrimp.transform.SetAsLastSibling();
				}	
				else if(sTalker.Equals("해파리") || sTalker.Equals("Jellyfish"))
				{
					Img_Jellyfish.color = Color.white;
					GO_Jellyfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("참치") || sTalker.Equals("Tuna"))
				{
					Img_Tuna.color = Color.white;
					GO_Tuna.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("레이첼") || sTalker.Equals("Rachel"))
				{
					Img_Rachel.color = Color.white;
					GO_Rachel.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("토끼") || sTalker.Equals("Rabbit"))				
				{
					Img_Rabbit.color = Color.white;
					GO_Rabbit.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("오리") || sTalker.Equals("Duck"))				
				{
					Img_Duck.color = Color.white;
					GO_Duck.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("돼지") || sTalker.Equals("Pig") || iCurrentIndex == 729)				
				{
					Img_Pig.color = Color.white;
					GO_Pig.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("젖소") || sTalker.Equals("Milk Cow"))				
				{
					Img_Cow.color = Color.white;
					GO_Cow.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("꽃사슴") || sTalker.Equals("Deer") || iCurrentIndex == 726 || iCurrentIndex == 735 || iCurrentIndex == 750)				
				{
					Img_Deer.color = Color.white;
					GO_Deer.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("올리비아") || sTalker.Equals("Olivia"))				
				{
					Img_Olivia.color = Color.white;
					GO_Olivia.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("에단") || sTalker.Equals("Ethan") || iCurrentIndex == 793)				
				{
					Img_Ethan.color = Color.white;
					GO_Ethan.transform.SetAsLastSibling();
				}
				break;
						
			case 71:
			case 72:
				if(sTalker.Equals("에바") || sTalker.Equals("Eva"))				
				{
					Img_Eva.color = Color.white;
					GO_Eva.transform.SetAsLastSibling();		
				}
				else if(sTalker.Equals("복어") || sTalker.Equals("Blowfish"))				
				{
					Img_Blowfish.color = Color.white;
					GO_Blowfish.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("조개") || sTalker.Equals("Clam") || iCurrentIndex == 866)				
				{
					Img_Clam.color = Color.white;
					GO_Clam.transform.SetAsLastSibling();
				}				
				else if(sTalker.Equals("새우") || sTalker.Equals("Shrimp") || iCurrentIndex == 854)
				{
					Img_Shrimp.color = Color.white;
					GO_Shrimp.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("참치") || sTalker.Equals("Tuna"))
				{
					Img_Tuna.color = Color.white;
					GO_Tuna.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("샬롯") || sTalker.Equals("Charlotte"))
				{
					Img_Charlotte.color = Color.white;
					GO_Charlotte.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("꽃사슴") || sTalker.Equals("Deer"))				
				{
					Img_Deer.color = Color.white;
					GO_Deer.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("시마") || sTalker.Equals("Sima") || iCurrentIndex == 909)				
				{
					Img_Sima.color = Color.white;
					GO_Sima.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("리암") || sTalker.Equals("Liam"))				
				{
					Img_Liam.color = Color.white;
					GO_Liam.transform.SetAsLastSibling();
				}
				else if(sTalker.Equals("에릭") || sTalker.Equals("Eric"))
				{
					Img_Eric.color = Color.white;
					GO_Eric.transform.SetAsLastSibling();
				}
				break;				
		}
	}
	
	/// <summary>
	/// Tints every portrait in the current stage's cast gray; ProcessText calls it before
	/// relighting the speaker. The cast lists here mirror InitStage and ProcessText, so a character
	/// added to a stage needs an entry in all three. Unknown stage codes fall to default and gray
	/// nothing.
	/// </summary>
	void GrayCharacter()
	{
		switch(iStage)
		{
			case 0:
				Img_Sima.color = Color.gray;
				Img_Rachel.color = Color.gray;
				Img_Liam.color = Color.gray;
				Img_Linda.color = Color.gray;	
				Img_Eric.color = Color.gray;
				break;
			case 11:
			case 12:
				Img_Eva.color = Color.gray;
				Img_Shrimp.color = Color.gray;
				Img_Clam.color = Color.gray;
				Img_Blowfish.color = Color.gray;
				Img_Jellyfish.color = Color.gray;
				Img_Tuna.color = Color.gray;
				Img_Charlotte.color = Color.gray;	
				Img_Leah.color = Color.gray;				
				break;
				
			case 21:
			case 22:
				Img_Eva.color = Color.gray;
				Img_Shrimp.color = Color.gray;
				Img_Clam.color = Color.gray;
				Img_Blowfish.color = Color.gray;
				Img_Jellyfish.color = Color.gray;
				Img_Tuna.color = Color.gray;
				Img_Charlotte.color = Color.gray;	
				Img_Olivia.color = Color.gray;				
				break;
				
			case 31:
				Img_Eva.color = Color.gray;
				Img_Mark.color = Color.gray;
				Img_Jin.color = Color.gray;
				Img_Kevin.color = Color.gray;
				Img_Lisa.color = Color.gray;		
				break;
				
			case 41:
			case 42:
				Img_Eva.color = Color.gray;
				Img_Shrimp.color = Color.gray;
				Img_Clam.color = Color.gray;
				Img_Blowfish.color = Color.gray;
				Img_Jellyfish.color = Color.gray;
				Img_Tuna.color = Color.gray;
				Img_Olivia.color = Color.gray;
				Img_Rabbit.color = Color.gray;		
				break;	
				
			case 51:
				Img_Eva.color = Color.gray;
				Img_Sima.color = Color.gray;
				Img_Rachel.color = Color.gray;
				Img_Liam.color = Color.gray;
				Img_Blowfish.color = Color.gray;
				break;
			
			case 61:
				Img_Eva.color = Color.gray;
				Img_Blowfish.color = Color.gray;
				Img_Clam.color = Color.gray;
				Img_Shrimp.color = Color.gray;
				Img_Jellyfish.color = Color.gray;
				Img_Tuna.color = Color.gray;
				Img_Rachel.color = Color.gray;
				Img_Rabbit.color = Color.gray;
				Img_Duck.color = Color.gray;
				Img_Pig.color = Color.gray;
				Img_Cow.color = Color.gray;
				Img_Deer.color = Color.gray;
				Img_Olivia.color = Color.gray;	
				Img_Ethan.color = Color.gray;
				break;
			
			case 71:
			case 72:
				Img_Eva.color = Color.gray;
				Img_Blowfish.color = Color.gray;
				Img_Clam.color = Color.gray;
				Img_Shrimp.color = Color.gray;
				Img_Tuna.color = Color.gray;
				Img_Charlotte.color = Color.gray;
				Img_Deer.color = Color.gray;
				Img_Sima.color = Color.gray;
				Img_Liam.color = Color.gray;
				Img_Eric.color = Color.gray;
				break;
				
			default:
				break;
		}
	}
	
	/// <summary>
	/// Appends one log entry per shown row under GO_Content, so the log grows for the whole scene.
	/// The prefab is loaded from Resources and instantiated each time.
	/// </summary>
	void WriteLog(string sTalker, string sTalk)
	{
		// SetParent with false keeps the prefab's local layout values instead of preserving its
		// world position.
		GameObject objLog = Instantiate(Resources.Load("Prefab/Panel_LogText"), Vector3.zero, Quaternion.identity) as GameObject;
		objLog.transform.SetParent(GO_Content.transform, false);
		// The first and second Text components found in the prefab's children, in hierarchy order,
		// receive the name and the line. The prefab must keep its name Text ahead of its line
		// Text.
		Text txtTalker = objLog.GetComponentsInChildren<Text>()[0];
		Text txtTalk = objLog.GetComponentsInChildren<Text>()[1];
		
		// Talker-less rows leave the name Text with whatever the prefab holds.
		if(!sTalker.Equals("설명"))
		txtTalker.text = sTalker;
		txtTalk.text = sTalk;
	}	
	
	/// <summary>
	/// Pauses the game by setting Time.timeScale to 0, which also freezes WaitForSeconds and the
	/// tweens started here, since none of them is set to ignore the time scale. It then raises the
	/// Singleton's popup flag that Update checks and shows the settings panel. Nothing in this
	/// class sets the time scale back.
	/// </summary>
	public void OnClickSettings()
	{
		Time.timeScale = 0f;
		SC_Sounds.PlayClick();
		singleton.SetShowOptionPopup(true);
		GO_Setting.SetActive(true);
	}

	/// <summary>
	/// Toggles the log panel, only while input is open. Closing parks the scroll at x = 2000 and
	/// hides both objects.
	/// </summary>
	public void OnClickLog()
	{
		if(!bLoadEnd)
			return;
			
		SC_Sounds.PlayClick();		
		
		if(bLog)
		{
			bLog = false;
			vLogPosition.x = 2000f;
			GO_LogScroll.transform.localPosition = vLogPosition;
			GO_LogScroll.SetActive(false);
			GO_LogBackground.SetActive(false);
		}
		else
		{
			bLog = true;
			GO_LogScroll.SetActive(true);
			GO_LogBackground.SetActive(true);
			// Opening shows the objects and replays the background's DOTweenAnimation from its
			// start. The scroll stays parked until CallbackLogOn moves it in.
			GO_LogBackground.GetComponent<DOTweenAnimation>().DORestart();
		}
	}

	/// <summary>
	/// Jumps to wherever the end of the current section would lead, without checking bLoadEnd.
	/// Part-1 stages that have an action scene (11, 21, 41, 71) load it through ShowLoading. The
	/// others set the next stage code and load its story scene directly; stage 72 records ending 0
	/// and loads the ending. These destinations must match the transitions at the end of each
	/// OnClickScreen case.
	/// </summary>
	public void OnClickSkip()
	{
		SC_Sounds.PlayClick();	
		singleton.StopMusic();
		switch(iStage)
		{
			case 0:
				// Unlocks chapter 1 only if the saved maximum is still 0, so replaying the
				// prologue never lowers a higher value. The same pattern below raises 3 to 4, 5 to
				// 6 and 6 to 7.
				if(singleton.GetMaxChapter() == 0)
					singleton.SetMaxChapter(1);
				singleton.SetStage(11);
				SceneManager.LoadScene("01.Ch1");
				break;
			
			case 11:
				StartCoroutine("ShowLoading");
				break;
				
			case 12:
				singleton.SetStage(21);
				SceneManager.LoadScene("02.Ch2");
				break;
				
			case 21:
				StartCoroutine("ShowLoading");
				break;

			case 22:
				singleton.SetStage(31);
				SceneManager.LoadScene("03.Ch3");				
				break;
			
			case 31:
				if(singleton.GetMaxChapter() == 3)
					singleton.SetMaxChapter(4);
				singleton.SetStage(41);
				SceneManager.LoadScene("04.Ch4");
				break;
				
			case 41:
				StartCoroutine("ShowLoading");
				break;
			
			case 42:
				singleton.SetStage(51);
				SceneManager.LoadScene("05.Ch5");
				break;
				
			case 51:
				if(singleton.GetMaxChapter() == 5)
					singleton.SetMaxChapter(6);
				singleton.SetStage(61);
				SceneManager.LoadScene("06.Ch6");
				break;
				
			case 61:
				if(singleton.GetMaxChapter() == 6)
					singleton.SetMaxChapter(7);
				singleton.SetStage(71);
				SceneManager.LoadScene("07.Ch7");
				break;
				
			case 71:
				StartCoroutine("ShowLoading");
				break;
			
			case 72:
				singleton.SetEnd(0);
				SceneManager.LoadScene("03.End");
				break;
		}
	}
	
	/// <summary>
	/// Advances the story by one row. ProcessText runs first, so the stage block below acts after
	/// the speaker has been highlighted. Any DoTweenCharacter there also moves its target to the
	/// end of the sibling list, which is why some rows push another portrait back on top
	/// afterwards.
	/// </summary>
	public void OnClickScreen()
	{
		// Clicks are dropped while a tween holds the gate closed or while the log covers the
		// screen.
		if(!bLoadEnd || bLog)
			return;
		
		// Each accepted click moves exactly one row. The value may pass iEndIndex by one, and that
		// is the signal to leave the scene.
		iCurrentIndex++;
		
		// Past the last row nothing is shown; the stage block then handles the scene change.
		if(iCurrentIndex <= iEndIndex)
			ProcessText();
		
		// Only the block for the current stage runs. Its row numbers lie inside that stage's
		// section, so a trigger placed in the wrong block never fires.
		switch(iStage)
		{
			case 0:
				// Prologue portraits enter on the rows where their lines begin. For example, row 6
				// tweens Rachel in; once CallbackEnd runs for the row, MoveCharacter case 6 slides
				// Sima to -200 and Rachel to 190.
				if(iCurrentIndex == 4)
					DoTweenCharacter(GO_Sima);
				if(iCurrentIndex == 6)					
					DoTweenCharacter(GO_Rachel);
				if(iCurrentIndex == 19)
				{
					GO_Sima.SetActive(false);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 23)
				{
					GO_Liam.SetActive(false);
					DoTweenCharacter(GO_Sima);
				}
				if(iCurrentIndex == 25)
				{
					GO_Sima.SetActive(false);
					DoTweenCharacter(GO_Linda);
				}
				// Row 33 has no entrance, so the gate is closed here by hand before MoveCharacter
				// shakes Rachel's image. CallbackMoveEnd reopens it.
				if(iCurrentIndex == 33)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				if(iCurrentIndex == 35)
				{
					GO_Rachel.SetActive(false);
					// Mirrors Liam before he re-enters: if row 19's slide left him at -170, this
					// puts him at 170.
					ChangePosition(GO_Liam);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 36)
				{
					GO_Liam.SetActive(false);
					ChangePosition(GO_Sima);
					// ChangeLook turns Sima to face the other way as she is mirrored to the other
					// side.
					ChangeLook(GO_Sima);
					DoTweenCharacter(GO_Sima);					
				}
				if(iCurrentIndex == 38)
				{
					GO_Linda.SetActive(false);
					ChangePosition(GO_Rachel);
					ChangeLook(GO_Rachel);
					DoTweenCharacter(GO_Rachel);
				}
				if(iCurrentIndex == 40)
				{
					GO_Sima.SetActive(false);
					GO_Rachel.SetActive(false);
				}
				if(iCurrentIndex == 41)
				{
					ChangeCenter(GO_Liam);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 43)
				{
					ChangeCenter(GO_Linda);
					DoTweenCharacter(GO_Linda);
				}
				if(iCurrentIndex == 47)
				{
					GO_Liam.SetActive(false);
					MoveCenter(GO_Linda);
				}
				// Door sound, then a two-second fade to the second background. CallbackEnd hides
				// the first background when that fade completes on row 48.
				if(iCurrentIndex == 48)
				{
					SC_Sounds.PlayCloseDoor();
					DoTweenBackground(GO_Background2);
				}
				if(iCurrentIndex == 49)
					DoTweenCharacter(GO_Eric);
				if(iCurrentIndex == 66)
				{
					GO_Eric.SetActive(false);
					MoveCenter(GO_Linda);
				}
				// Fades the black overlay in. CallbackEnd on row 79 then hides the second
				// background behind it.
				if(iCurrentIndex == 79)
					DoTweenFadeInBlack();
				
				// On the last row, the Next marker gives way to the End marker. MoveCharacter and
				// CallbackMoveEnd also skip re-showing Next at this index.
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				// The click after the last row unlocks chapter 1 if needed, sets stage 11, stops
				// the music and loads the chapter-1 story scene.
				if(iCurrentIndex > iEndIndex)
				{
					if(singleton.GetMaxChapter() == 0)
						singleton.SetMaxChapter(1);
					singleton.SetStage(11);
					singleton.StopMusic();
					SceneManager.LoadScene("01.Ch1");
				}
				break;
				
			// Chapter 1 part 1. Entrances and exits alternate on two sides, and several rows also
			// have slides in MoveCharacter, such as 99, 100, 103, 109 and 114.
			case 11:
				if(iCurrentIndex == 98)
					DoTweenCharacter(GO_Blowfish);
				if(iCurrentIndex == 99)
					DoTweenCharacter(GO_Eva);
				if(iCurrentIndex == 100 || iCurrentIndex == 105)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Clam);					
				}
				if(iCurrentIndex == 102)
				{
					GO_Clam.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 103)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 109)
				{
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Jellyfish);
				}
				if(iCurrentIndex == 111)
				{
					GO_Clam.SetActive(false);
					ChangePosition(GO_Shrimp);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 114)
				{
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 120)
				{
					GO_Jellyfish.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 121)
				{
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 127)
				{
					GO_Blowfish.SetActive(false);
					GO_Eva.SetActive(false);
					DoTweenBackground(GO_Background2);
				}
				if(iCurrentIndex == 128)
				{
					ChangeCenter(GO_Eva);
					ChangeLook(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				
				if(iCurrentIndex == 129 || iCurrentIndex == 139)
				{
					// Shows the knife-evade overlay and draws it above the portraits.
					GO_KnifeEvade.SetActive(true);
					GO_KnifeEvade.transform.SetAsLastSibling();
				}
				
				// Swaps Eva's sprite to another image from Resources/Img_Character. The swap lasts
				// until a later row sets it again, such as 132 or 142 here.
				if(iCurrentIndex == 131 || iCurrentIndex == 141 || iCurrentIndex == 184)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");				
				
				if(iCurrentIndex == 132)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
					DoTweenCharacter(GO_Charlotte);
				}
					
				if(iCurrentIndex == 142)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				
				if(iCurrentIndex == 143 || iCurrentIndex == 156 || iCurrentIndex == 164 || iCurrentIndex == 170)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Leah);
				}					
				
				if(iCurrentIndex == 146)
					SC_Sounds.PlaySlap();
				
				if(iCurrentIndex == 153 || iCurrentIndex == 161 || iCurrentIndex == 167)
				{
					GO_Leah.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}					
				
				// The shuriken overlay appears with its sound and input stays closed. When
				// MoveCharacter runs for row 176 it shakes Charlotte's image, and CallbackMoveEnd
				// then hides the shuriken and swaps her sprite.
				if(iCurrentIndex == 176)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);
					SC_Sounds.PlayShuriken();
					GO_Shuriken.SetActive(true);
					GO_Shuriken.transform.SetAsLastSibling();
				}
				
				if(iCurrentIndex == 181)
				{
					GO_Charlotte.SetActive(false);
					MoveCenter(GO_Leah);
				}
				
				if(iCurrentIndex == 184)
				{
					// Same effect as ChangeCenter(GO_Eva), written inline.
					vCharPosition = GO_Eva.transform.localPosition;
					vCharPosition.x = 0f;
					GO_Eva.transform.localPosition = vCharPosition;		
					ChangeLook(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				// Stage 11 ends in its action scene, loaded asynchronously by ShowLoading.
				if(iCurrentIndex > iEndIndex)
					StartCoroutine("ShowLoading");
				
				break;
				
			// Chapter 1 part 2, which began with Leah already on stage from InitStage. Its final
			// click moves on to stage 21.
			case 12:
				if(iCurrentIndex == 188)
				{
					ChangeLook(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 193)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Charlotte);
					Img_Charlotte.sprite = Resources.Load<Sprite>("Img_Character/21");
				}
				if(iCurrentIndex == 194)
					SC_Sounds.PlayPunch1();
				if(iCurrentIndex == 196)
				{
					GO_Leah.SetActive(false);
					ChangeLook(GO_Eva);
					ChangePosition(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 197)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Leah);
				}
				if(iCurrentIndex == 201)
				{
					GO_Charlotte.SetActive(false);
					ChangeLook(GO_Eva);
					ChangePosition(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 203)
				{
					GO_Leah.SetActive(false);
					ChangePosition(GO_Charlotte);
					DoTweenCharacter(GO_Charlotte);
					Img_Charlotte.sprite = Resources.Load<Sprite>("Img_Character/20");					
					// DoTweenCharacter just put Charlotte in front, so Eva is pushed back on top
					// afterwards.
					GO_Eva.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 206)
					GO_Charlotte.SetActive(false);
				if(iCurrentIndex == 208)
					DoTweenCharacter(GO_Tuna);
				if(iCurrentIndex == 210)
				{
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 211)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 214)
				{
					GO_Eva.SetActive(false);
					ChangePosition(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 218)
				{
					GO_Clam.SetActive(false);
					ChangeLook(GO_Eva);
					ChangePosition(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 238)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 239)
				{
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 241)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Jellyfish);
				}
				if(iCurrentIndex == 244)
				{
					GO_Jellyfish.SetActive(false);
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
				{
					singleton.StopMusic();
					singleton.SetStage(21);
					SceneManager.LoadScene("02.Ch2");
				}
				
				break;
				
			// Chapter 2 part 1. It uses both illustrations, a background change at row 258 and a
			// slide to center at row 274.
			case 21:
				if(iCurrentIndex == 251 || iCurrentIndex == 259)
				{
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}	
				if(iCurrentIndex == 252 || iCurrentIndex == 261)
				{
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);	
				}			
				if(iCurrentIndex == 258)
				{
					GO_Eva.SetActive(false);
					GO_Blowfish.SetActive(false);
					DoTweenBackground(GO_Background2);
				}
				// Row 260 plays the whistle and fades illustration 1 in over two seconds. Row 261
				// fades it out in half a second, and CallbackEnd then deactivates it.
				if(iCurrentIndex == 260)
				{
					SC_Sounds.PlayWhistle();
					DoTweenIllurFadeIn(GO_Illur1);
				}					
				if(iCurrentIndex == 261)
					DoTweenIllurFadeOut(GO_Illur1);
				if(iCurrentIndex == 262)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 265)
				{
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
					GO_Eva.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 274)
				{
					GO_Blowfish.SetActive(false);
					MoveCenter(GO_Eva);
				}
				if(iCurrentIndex == 276)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				if(iCurrentIndex == 278)
					DoTweenCharacter(GO_Charlotte);
				if(iCurrentIndex == 279)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				if(iCurrentIndex == 281)
				{
					GO_Charlotte.SetActive(false);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 283)
				{
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				
				if(iCurrentIndex == 285)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Charlotte);
				}				
				
				// Two entrances in one click restart both animations; each one closes the gate on
				// its own.
				if(iCurrentIndex == 286)
				{
					GO_Eva.SetActive(false);
					GO_Charlotte.SetActive(false);
					DoTweenCharacter(GO_Clam);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 290)
				{
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 291)
				{
					GO_Clam.SetActive(false);
					GO_Tuna.SetActive(false);
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}					
				// Illustration 2 fades in. When that fade completes, CallbackEnd starts the
				// PunchSounds burst for row 292.
				if(iCurrentIndex == 292)
					DoTweenIllurFadeIn(GO_Illur2);
				if(iCurrentIndex == 293)
					DoTweenIllurFadeOut(GO_Illur2);	
				if(iCurrentIndex == 294)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
					DoTweenCharacter(GO_Jellyfish);
				}
				if(iCurrentIndex == 297)
				{
					GO_Jellyfish.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 298)
				{
					GO_Clam.SetActive(false);
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 299)
					DoTweenCharacter(GO_Charlotte);	
				if(iCurrentIndex == 300)
				{
					GO_Eva.SetActive(false);
					ChangeLook(GO_Olivia);
					ChangePosition(GO_Olivia);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 303 || iCurrentIndex == 308)
				{
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 306)
				{
					GO_Charlotte.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 307)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 310)
				{
					GO_Tuna.SetActive(false);
					ChangeLook(GO_Olivia);
					ChangePosition(GO_Olivia);
					DoTweenCharacter(GO_Olivia);
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
					StartCoroutine("ShowLoading");
				break;
				
			// Chapter 2 part 2. It ends by unlocking nothing and loading chapter 3's story scene
			// as stage 31.
			case 22:
				if(iCurrentIndex == 315)
					DoTweenCharacter(GO_Eva);
					
				if(iCurrentIndex == 318)
				{
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Charlotte);
				}
				if(iCurrentIndex == 319)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 320)
				{
					GO_Charlotte.SetActive(false);
					MoveCenter(GO_Tuna);
				}
				if(iCurrentIndex == 322)
					DoTweenCharacter(GO_Olivia);
				if(iCurrentIndex == 324)
				{
					GO_Tuna.SetActive(false);
					ChangePosition(GO_Charlotte);
					DoTweenCharacter(GO_Charlotte);
				}
				if(iCurrentIndex == 325)
				{
					GO_Olivia.SetActive(false);
					ChangePosition(GO_Eva);
					ChangeLook(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 328)
				{
					GO_Charlotte.SetActive(false);
					MoveCenter(GO_Eva);
				}	
				// Eva is mirrored and turned in place without a new entrance while Blowfish
				// enters. When MoveCharacter runs for row 330, it slides Eva to -230 and Blowfish
				// to 200.
				if(iCurrentIndex == 330)
				{
					ChangePosition(GO_Eva);
					ChangeLook(GO_Eva);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 332)
				{
					GO_Eva.SetActive(false);					
					ChangePosition(GO_Olivia);
					ChangeLook(GO_Olivia);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 333)
				{
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 336)
				{
					GO_Blowfish.SetActive(false);					
					ChangePosition(GO_Olivia);
					ChangeLook(GO_Olivia);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 340)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Clam);					
				}
				if(iCurrentIndex == 342)
				{
					GO_Clam.SetActive(false);
					DoTweenCharacter(GO_Eva);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				}
				// Row 344: fire-hand sound and Eva's sprite reset; MoveCharacter shakes Olivia's
				// image and CallbackMoveEnd reopens input.
				if(iCurrentIndex == 344)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);
					SC_Sounds.PlayFireHand();
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
					MoveCharacter();
				}
				if(iCurrentIndex == 350 || iCurrentIndex == 374 || iCurrentIndex == 384)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				if(iCurrentIndex == 352 || iCurrentIndex == 361 || iCurrentIndex == 376 || iCurrentIndex == 388)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				if(iCurrentIndex == 359)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
				
				if(iCurrentIndex == 367 || iCurrentIndex == 376)
				{
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 369)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Olivia);
					GO_Eva.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 381)
				{
					GO_Eva.SetActive(false);
					ChangePosition(GO_Olivia);
					ChangeLook(GO_Olivia);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 383)
				{
					GO_Blowfish.SetActive(false);
					ChangePosition(GO_Eva);
					ChangeLook(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 393)
				{
					GO_Olivia.SetActive(false);
					ChangeCenter(GO_Shrimp);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 396)
				{
					GO_Shrimp.SetActive(false);
					ChangePosition(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 399)
				{
					GO_Blowfish.SetActive(false);
					MoveCenter(GO_Eva);
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
				{
					singleton.StopMusic();
					singleton.SetStage(31);
					SceneManager.LoadScene("03.Ch3");
				}
				break;
				
			// Chapter 3 has a single part. Its last click unlocks chapter 4 when the saved maximum
			// is 3.
			case 31:
				if(iCurrentIndex == 407)
					DoTweenCharacter(GO_Eva);
				if(iCurrentIndex == 411)
					DoTweenCharacter(GO_Mark);
				if(iCurrentIndex == 412 || iCurrentIndex == 416 || iCurrentIndex == 458)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Jin);
				}
				if(iCurrentIndex == 415 || iCurrentIndex == 438 || iCurrentIndex == 453 || iCurrentIndex == 471)
				{
					GO_Jin.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 426 || iCurrentIndex == 462)
				{
					GO_Jin.SetActive(false);
					DoTweenCharacter(GO_Kevin);
				}
				if(iCurrentIndex == 427)
				{	
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				
				if(iCurrentIndex == 431 || iCurrentIndex == 448 || iCurrentIndex == 467)
				{
					GO_Kevin.SetActive(false);
					DoTweenCharacter(GO_Jin);		
					// On row 448 only, Mark is put back above Jin after Jin's entrance.
					if(iCurrentIndex == 448)
						GO_Mark.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 446)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Kevin);
				}
				if(iCurrentIndex == 474)
				{
					GO_Eva.SetActive(false);
					GO_Mark.SetActive(false);
					DoTweenBackground(GO_Background2);
				}
				if(iCurrentIndex == 477)
					DoTweenCharacter(GO_Lisa);	
				if(iCurrentIndex == 478)
				{
					// Mark re-enters with a different sprite after the background change on row
					// 474, and Lisa is drawn above him.
					Img_Mark.sprite = Resources.Load<Sprite>("Img_Character/24");
					DoTweenCharacter(GO_Mark);
					GO_Lisa.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 504)
				{
					GO_Lisa.SetActive(false);
					MoveCenter(GO_Mark);
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
				{
					singleton.StopMusic();
					if(singleton.GetMaxChapter() == 3)
						singleton.SetMaxChapter(4);	
					singleton.SetStage(41);
					SceneManager.LoadScene("04.Ch4");
				}
				break;
				
			// Chapter 4 part 1 ends in the third action scene via ShowLoading.
			case 41:
				if(iCurrentIndex == 511)
					DoTweenCharacter(GO_Eva);	
				if(iCurrentIndex == 512)
					DoTweenCharacter(GO_Jellyfish);
				if(iCurrentIndex == 515)
				{
					GO_Eva.SetActive(false);
					GO_Jellyfish.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
					DoTweenCharacter(GO_Clam);
					// Both enter together; Shrimp is drawn last so it sits above Clam.
					GO_Shrimp.transform.SetAsLastSibling();
				}				
				if(iCurrentIndex == 519)
				{
					GO_Shrimp.SetActive(false);
					GO_Clam.SetActive(false);
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 520)
					DoTweenCharacter(GO_Olivia);
				if(iCurrentIndex == 525)
					DoTweenIllurFadeIn(GO_Illur1);
				if(iCurrentIndex == 527)
					DoTweenIllurFadeOut(GO_Illur1);
				if(iCurrentIndex == 528)
				{
					GO_Eva.SetActive(false);
					ChangePosition(GO_Jellyfish);
					ChangeLook(GO_Jellyfish);
					DoTweenCharacter(GO_Jellyfish);		
				}
				if(iCurrentIndex == 529)
				{
					GO_Jellyfish.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 530)
				{
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 531)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 535)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 536)
				{
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 537)
				{
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 538)
				{
					GO_Clam.SetActive(false);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 541)
				{
					GO_Olivia.SetActive(false);
					ChangePosition(GO_Jellyfish);
					ChangeLook(GO_Jellyfish);
					DoTweenCharacter(GO_Jellyfish);
				}
				if(iCurrentIndex == 542)
				{
					GO_Jellyfish.SetActive(false);
					ChangePosition(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 545 || iCurrentIndex == 547)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Rabbit);
					if(iCurrentIndex == 547)
						GO_Eva.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 546)
				{
					GO_Rabbit.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 552)
				{
					GO_Eva.SetActive(false);
					ChangePosition(GO_Olivia);
					ChangeLook(GO_Olivia);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 555)
				{
					GO_Olivia.SetActive(false);
					ChangePosition(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 556)
				{
					GO_Rabbit.SetActive(false);
					ChangePosition(GO_Olivia);
					ChangeLook(GO_Olivia);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 557)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 558)
				{
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Eva);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				}
				if(iCurrentIndex == 559)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				if(iCurrentIndex == 561)
				{
					SC_Sounds.PlayWhip();
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Rabbit);
				}					
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
					StartCoroutine("ShowLoading");
				break;
				
			// Chapter 4 part 2, which began with the rabbit on stage. Its last click loads chapter
			// 5 as stage 51.
			case 42:
				if(iCurrentIndex == 570)
					DoTweenCharacter(GO_Eva);	
				if(iCurrentIndex == 573)
				{
					GO_Eva.SetActive(false);
					GO_Rabbit.SetActive(false);
					DoTweenCharacter(GO_Olivia);
				}	
				if(iCurrentIndex == 574)
				{
					GO_Olivia.SetActive(false);
					ChangeCenter(GO_Tuna);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 575)
				{
					GO_KnifeEvade.SetActive(true);
					GO_KnifeEvade.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 577)
				{
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 579)
				{
					GO_Olivia.SetActive(false);
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 580)
				{
					GO_Blowfish.SetActive(false);
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 582)
				{
					ChangeCenter(GO_Rabbit);
					DoTweenCharacter(GO_Rabbit);
				}
				if(iCurrentIndex == 586)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 587)
				{
					GO_Rabbit.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 589)
				{
					GO_Shrimp.SetActive(false);
					GO_Clam.SetActive(false);
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}	
				if(iCurrentIndex == 590 || iCurrentIndex == 598)
				{
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 593)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Rabbit);
				}
				if(iCurrentIndex == 596)
				{
					GO_Rabbit.SetActive(false);
					MoveCenter(GO_Eva);
				}
				if(iCurrentIndex == 604)
				{
					GO_Blowfish.SetActive(false);
					MoveCenter(GO_Eva);
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
				{
					singleton.StopMusic();
					singleton.SetStage(51);
					SceneManager.LoadScene("05.Ch5");
				}
				break;
				
			// Chapter 5 has a single part. Its last click unlocks chapter 6 when the saved maximum
			// is 5.
			case 51:
				if(iCurrentIndex == 615)
					DoTweenCharacter(GO_Eva);
				if(iCurrentIndex == 617)
					DoTweenCharacter(GO_Sima);
				if(iCurrentIndex == 619 || iCurrentIndex == 695)
				{
					GO_Sima.SetActive(false);
					DoTweenCharacter(GO_Rachel);
				}
				if(iCurrentIndex == 621)
				{
					GO_Rachel.SetActive(false);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 625 || iCurrentIndex == 679)
				{
					GO_Liam.SetActive(false);
					DoTweenCharacter(GO_Sima);
				}
				if(iCurrentIndex == 635 || iCurrentIndex == 680)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 640)
				{
					GO_Sima.SetActive(false);
					GO_Blowfish.SetActive(false);
					ChangeCenter(GO_Liam);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 642)
				{
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 647)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				if(iCurrentIndex == 649)
				{
					GO_Eva.SetActive(false);
					ChangeLook(GO_Sima);
					ChangePosition(GO_Sima);
					DoTweenCharacter(GO_Sima);
				}
				if(iCurrentIndex == 652)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
					GO_Liam.SetActive(false);
					ChangeLook(GO_Eva);
					ChangePosition(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 655)
				{
					GO_Sima.SetActive(false);
					ChangePosition(GO_Liam);
					DoTweenCharacter(GO_Liam);
					GO_Eva.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 657)
				{
					GO_Liam.SetActive(false);
					MoveCenter(GO_Eva);
				}
				if(iCurrentIndex == 659)
				{
					GO_Eva.SetActive(false);
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 660)
				{
					ChangeLook(GO_Sima);
					ChangePosition(GO_Sima);
					DoTweenCharacter(GO_Sima);
				}
				if(iCurrentIndex == 666)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 669)
				{
					GO_Liam.SetActive(false);
					ChangeLook(GO_Eva);
					// Eva is placed at a fixed spot, (-230, 145), instead of being mirrored.
					GO_Eva.transform.localPosition = new Vector3(-230f, 145f);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 672)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
				if(iCurrentIndex == 674)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				if(iCurrentIndex == 676)
				{
					GO_Sima.SetActive(false);
					ChangePosition(GO_Liam);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 685)
				{
					GO_Blowfish.SetActive(false);
					ChangePosition(GO_Liam);
					DoTweenCharacter(GO_Liam);
				}
				if(iCurrentIndex == 687)
				{
					GO_Liam.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 690)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 696)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/03");
				if(iCurrentIndex == 697)
				{
					GO_Eva.SetActive(false);
					GO_Rachel.SetActive(false);
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}				
				if(iCurrentIndex == 699)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
					GO_Blowfish.transform.SetAsLastSibling();
				}				
				if(iCurrentIndex == 704)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Sima);
				}
				if(iCurrentIndex == 715)
				{
					GO_Sima.SetActive(false);
					MoveCenter(GO_Eva);
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
				{
					singleton.StopMusic();
					if(singleton.GetMaxChapter() == 5)
						singleton.SetMaxChapter(6);
					singleton.SetStage(61);
					SceneManager.LoadScene("06.Ch6");
				}
				break;
				
			// Chapter 6 has a single part, with the largest cast and both illustrations. Its last
			// click unlocks chapter 7 when the saved maximum is 6.
			case 61:
				if(iCurrentIndex == 721)
					DoTweenCharacter(GO_Rachel);
				if(iCurrentIndex == 722)
					DoTweenCharacter(GO_Eva);
				if(iCurrentIndex == 726)
				{
					GO_Rachel.SetActive(false);
					DoTweenCharacter(GO_Deer);
				}
				if(iCurrentIndex == 728 || iCurrentIndex == 736)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Rabbit);
					if(iCurrentIndex == 736)
						GO_Deer.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 729)
				{
					GO_Deer.SetActive(false);
					DoTweenCharacter(GO_Pig);
				}
				if(iCurrentIndex == 731)
				{
					GO_Pig.SetActive(false);
					DoTweenCharacter(GO_Deer);
				}
				if(iCurrentIndex == 733)
				{
					GO_Rabbit.SetActive(false);
					DoTweenCharacter(GO_Eva);
					GO_Deer.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 742)
				{
					GO_Rabbit.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 743)
				{ 
					GO_Deer.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 744)
				{
					GO_Clam.SetActive(false);
					GO_Shrimp.SetActive(false);
					ChangePosition(GO_Pig);
					DoTweenCharacter(GO_Pig);
					// Deer is set white after this click's gray pass, so she is lit on this row
					// whatever the talker.
					Img_Deer.color = Color.white;
					DoTweenCharacter(GO_Deer);
				}
				if(iCurrentIndex == 746)
				{
					GO_Pig.SetActive(false);
					DoTweenCharacter(GO_Duck);
					GO_Deer.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 748)
				{
					GO_Duck.SetActive(false);
					DoTweenCharacter(GO_Cow);
					GO_Deer.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 750)
				{
					GO_Cow.SetActive(false);
					MoveCenter(GO_Deer);
				}
				if(iCurrentIndex == 751)
				{
					GO_Cow.SetActive(false);
					GO_Deer.SetActive(false);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
					DoTweenCharacter(GO_Rachel);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 753)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				if(iCurrentIndex == 755)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 756)
				{
					GO_Rachel.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 757)
				{
					GO_Blowfish.SetActive(false);
					ChangePosition(GO_Shrimp);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 758)
				{
					GO_Shrimp.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 761)
				{
					GO_Clam.SetActive(false);
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Deer);
				}
				if(iCurrentIndex == 762)
				{
					GO_Deer.SetActive(false);
					ChangeCenter(GO_Rachel);
					DoTweenCharacter(GO_Rachel);
				}
				if(iCurrentIndex == 763)
				{
					ChangeCenter(GO_Rabbit);
					DoTweenCharacter(GO_Rabbit);
				}
				if(iCurrentIndex == 765)
				{
					GO_Rabbit.SetActive(false);
					GO_Rachel.SetActive(false);
				}
				if(iCurrentIndex == 766)
				{
					ChangeCenter(GO_Cow);
					DoTweenCharacter(GO_Cow);
				}
				if(iCurrentIndex == 767 || iCurrentIndex == 769)
				{
					ChangeCenter(GO_Rachel);
					DoTweenCharacter(GO_Rachel);
				}
				if(iCurrentIndex == 768)
				{
					GO_Cow.SetActive(false);
					GO_Rachel.SetActive(false);
					DoTweenBackground(GO_Background2);
				}
				if(iCurrentIndex == 770)
				{
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 771)
				{
					GO_Rachel.SetActive(false);
					// Deer is placed at a fixed spot, (220, 155), before her entrance.
					GO_Deer.transform.localPosition = new Vector3(220f, 155f);
					DoTweenCharacter(GO_Deer);
				}
				if(iCurrentIndex == 775)
				{
					GO_Eva.SetActive(false);
					GO_Deer.SetActive(false);
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 781)
				{
					ChangeCenter(GO_Clam);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 783)
				{
					GO_Blowfish.SetActive(false);
					GO_Clam.SetActive(false);
					ChangeCenter(GO_Deer);
					DoTweenCharacter(GO_Deer);
				}
				if(iCurrentIndex == 785)
				{
					ChangeCenter(GO_Rachel);
					DoTweenCharacter(GO_Rachel);
				}
				if(iCurrentIndex == 786)
				{
					GO_Rachel.SetActive(false);
					GO_Deer.SetActive(false);
				}
				if(iCurrentIndex == 787)
				{
					ChangeCenter(GO_Shrimp);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 788)
				{
					ChangeCenter(GO_Clam);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 790)
				{
					GO_Shrimp.SetActive(false);
					GO_Clam.SetActive(false);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");					
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 792)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 793)
				{
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Ethan);
				}
				if(iCurrentIndex == 796)
				{
					GO_Ethan.SetActive(false);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
					DoTweenCharacter(GO_Olivia);
					GO_Eva.transform.SetAsLastSibling();
				}
				if(iCurrentIndex == 797)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Jellyfish);
				}
				if(iCurrentIndex == 801)
				{
					GO_Jellyfish.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 802)
				{
					GO_Blowfish.SetActive(false);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
					DoTweenCharacter(GO_Eva);
					GO_Olivia.transform.SetAsLastSibling();
				}
				// Row 805 starts a music fade-out through the Singleton. Row 811 switches to the
				// sorrow track together with the knife sound.
				if(iCurrentIndex == 805)
				{
					singleton.FadeoutMusic();
					GO_Olivia.SetActive(false);
					DoTweenCharacter(GO_Ethan);
				}
				if(iCurrentIndex == 806)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/01");
				// Row 807 closes input by hand; MoveCharacter shakes Eva's image and
				// CallbackMoveEnd reopens input.
				if(iCurrentIndex == 807)
				{					
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				
				if(iCurrentIndex == 808)
					DoTweenIllurFadeIn(GO_Illur1);
				if(iCurrentIndex == 811)
				{
					singleton.PlaySorrowMusic();
					SC_Sounds.PlayKnife();
				}
				if(iCurrentIndex == 812)
				{
					DoTweenIllurFadeOut(GO_Illur1);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 813)
				{
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 814)
				{
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Olivia);
				}
				if(iCurrentIndex == 815)
					SC_Sounds.PlayArrows();
				if(iCurrentIndex == 816)
				{
					GO_Eva.SetActive(false);
					GO_Olivia.SetActive(false);
				}
				if(iCurrentIndex == 817)
					DoTweenIllurFadeIn(GO_Illur2);
				if(iCurrentIndex == 818)
				{
					DoTweenIllurFadeOut(GO_Illur2);
					ChangeCenter(GO_Shrimp);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 819)
				{
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 820)
					SC_Sounds.PlayBomb();
				if(iCurrentIndex == 821)
				{
					GO_Shrimp.SetActive(false);
					GO_Blowfish.SetActive(false);
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				

				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
				{
					singleton.StopMusic();
					if(singleton.GetMaxChapter() == 6)
						singleton.SetMaxChapter(7);
					singleton.SetStage(71);
					SceneManager.LoadScene("07.Ch7");
				}
				break;
				
			// Chapter 7 part 1 ends in the fourth action scene via ShowLoading.
			case 71:
				if(iCurrentIndex == 829)
					DoTweenCharacter(GO_Blowfish);
				if(iCurrentIndex == 830)
					DoTweenCharacter(GO_Eva);					
				if(iCurrentIndex == 832)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 833)
				{
					GO_Clam.SetActive(false);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 837)
				{
					GO_Eva.SetActive(false);
					GO_Blowfish.SetActive(false);
					DoTweenCharacter(GO_Tuna);
				}
				if(iCurrentIndex == 840)
				{					
					GO_Tuna.SetActive(false);
					DoTweenCharacter(GO_Charlotte);
				}
				if(iCurrentIndex == 841)
					DoTweenCharacter(GO_Tuna);
				if(iCurrentIndex == 844)
				{
					GO_Charlotte.SetActive(false);
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
					ChangeLook(GO_Eva);
					ChangePosition(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 845)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Charlotte);
				}
				if(iCurrentIndex == 846)
				{
					GO_Charlotte.SetActive(false);
					GO_Tuna.SetActive(false);
				}
				if(iCurrentIndex == 848)
				{
					ChangeCenter(GO_Clam);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 851)
				{
					GO_Clam.SetActive(false);
					DoTweenCharacter(GO_Shrimp);
				}
				if(iCurrentIndex == 852)
					SC_Sounds.PlayArrows();
				// Row 854 fades the music and shakes Shrimp's image; CallbackMoveEnd then swaps
				// Shrimp's sprite.
				if(iCurrentIndex == 854)
				{
					singleton.FadeoutMusic();
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				if(iCurrentIndex == 855)
				{
					ChangeLook(GO_Eva);
					ChangePosition(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 857)
				{
					GO_Eva.SetActive(false);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 863)
				{
					singleton.PlaySorrowMusic();
					DoTweenIllurFadeIn(GO_Illur1);
				}
				if(iCurrentIndex == 864)
				{
					GO_Shrimp.SetActive(false);
					DoTweenIllurFadeOut(GO_Illur1);
					ChangeCenter(GO_Clam);
					DoTweenCharacter(GO_Clam);
				}
				if(iCurrentIndex == 865)
				{
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				// Row 866 slides Clam to the center; when that move completes, CallbackMoveEnd
				// plays the bomb sound.
				if(iCurrentIndex == 866)
				{
					GO_Blowfish.SetActive(false);
					MoveCenter(GO_Clam);
				}
				if(iCurrentIndex == 867)
					GO_Clam.SetActive(false);
				if(iCurrentIndex == 868 || iCurrentIndex == 875)
				{
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
					ChangeCenter(GO_Eva);
					DoTweenCharacter(GO_Eva);
				}
				if(iCurrentIndex == 869)
				{
					ChangeCenter(GO_Blowfish);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 871)
				{
					GO_Eva.SetActive(false);
					MoveCenter(GO_Blowfish);
				}
				if(iCurrentIndex == 874)
					GO_Blowfish.SetActive(false);
				if(iCurrentIndex == 876)
					DoTweenCharacter(GO_Deer);
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				if(iCurrentIndex > iEndIndex)
					StartCoroutine("ShowLoading");
				break;
				
			// Chapter 7 part 2, which began with the deer on stage. It is the last section of this
			// scene.
			case 72:				
				if(iCurrentIndex == 888)
					DoTweenCharacter(GO_Eva);
				if(iCurrentIndex == 891)
					DoTweenIllurFadeIn(GO_Illur2);
				if(iCurrentIndex == 892)
				{
					DoTweenIllurFadeOut(GO_Illur2);
					GO_Deer.SetActive(false);
					DoTweenCharacter(GO_Blowfish);
				}
				if(iCurrentIndex == 896)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/02");
				if(iCurrentIndex == 899)
					Img_Eva.sprite = Resources.Load<Sprite>("Img_Character/00");
				if(iCurrentIndex == 902)
				{
					GO_Eva.SetActive(false);
					GO_Blowfish.SetActive(false);
					DoTweenBackground(GO_Background2);
				}					
				if(iCurrentIndex == 903)
					DoTweenCharacter(GO_Liam);
				if(iCurrentIndex == 904)
					DoTweenCharacter(GO_Sima);
				// Row 909 fades the music and shakes Sima's image; CallbackMoveEnd changes her
				// sprite. Row 913 then starts the sorrow track.
				if(iCurrentIndex == 909)
				{
					singleton.FadeoutMusic();
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				if(iCurrentIndex == 913)
					singleton.PlaySorrowMusic();
				if(iCurrentIndex == 921)
					DoTweenIllurFadeIn(GO_Illur3);
				if(iCurrentIndex == 922)
				{
					DoTweenIllurFadeOut(GO_Illur3);
					GO_Sima.SetActive(false);
				}
				if(iCurrentIndex == 924)
				{
					bLoadEnd = false;
					GO_Next.SetActive(false);
					MoveCharacter();
				}
				if(iCurrentIndex == 925)
					SC_Sounds.PlayOpenDoor();	
				if(iCurrentIndex == 926)
					DoTweenCharacter(GO_Eric);
				if(iCurrentIndex == 932)
					Img_Eric.sprite = Resources.Load<Sprite>("Img_Character/13");
				if(iCurrentIndex == 934)
					Img_Eric.sprite = Resources.Load<Sprite>("Img_Character/12");
				if(iCurrentIndex == 936)
				{
					SC_Sounds.PlayWindowBroken();
					GO_Liam.SetActive(false);
					MoveCenter(GO_Eric);
				}
				if(iCurrentIndex == 942)
				{
					GO_Eric.SetActive(false);
					DoTweenFadeInBlack();
				}
				
				if(iCurrentIndex == iEndIndex)
				{
					GO_Next.SetActive(false);
					GO_End.SetActive(true);
				}
					
				// Leaving stage 72 stops the music, records ending 0 in the Singleton and loads
				// the ending scene.
				if(iCurrentIndex > iEndIndex)
				{
					singleton.StopMusic();
					singleton.SetEnd(0);
					SceneManager.LoadScene("03.End");
				}	
				break;
		}
	}
	
	/// <summary>
	/// Four punch sounds alternating between two clips, 0.3 s apart in scaled time, so the burst
	/// spans 0.9 s. It is started by name from CallbackEnd on row 292.
	/// </summary>
	IEnumerator PunchSounds()
	{
		SC_Sounds.PlayPunch2();
		yield return new WaitForSeconds(0.3f);
		SC_Sounds.PlayPunch1();
		yield return new WaitForSeconds(0.3f);
		SC_Sounds.PlayPunch2();
		yield return new WaitForSeconds(0.3f);
		SC_Sounds.PlayPunch1();
		
	}	
	
	/// <summary>
	/// Shows the loading overlay, replays its animation, stops the music, then loads the action
	/// scene for the four stages that have one. Other stage codes only show the overlay.
	/// </summary>
	IEnumerator ShowLoading()
	{
		GO_Loading.SetActive(true);
		GO_Loading.GetComponent<DOTweenAnimation>().DORestart();
		
		singleton.StopMusic();
		switch(iStage)
		{
			case 11:
				// Yielding the AsyncOperation keeps the coroutine waiting until the load finishes,
				// so the overlay stays visible meanwhile.
				yield return SceneManager.LoadSceneAsync("01.Act1");
				break;
			case 21:
				yield return SceneManager.LoadSceneAsync("02.Act2");
				break;
			case 41:
				yield return SceneManager.LoadSceneAsync("03.Act3");
				break;
			case 71:
				yield return SceneManager.LoadSceneAsync("04.Act4");
				break;
		}
	}
	
	/// <summary>
	/// Brings a portrait in: closes the gate, hides Next, activates the object, draws it on top and
	/// replays its DOTweenAnimation from the start. Nothing here reopens the gate. It opens again
	/// only when CallbackEnd leads to MoveCharacter's default branch, or when a move ends in
	/// CallbackMoveEnd.
	/// </summary>
	void DoTweenCharacter(GameObject objCharacter)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);
		objCharacter.SetActive(true);
		objCharacter.transform.SetAsLastSibling();
		objCharacter.GetComponent<DOTweenAnimation>().DORestart();
	}
	
	/// <summary>
	/// Starts the background fully transparent and fades it to opaque over two seconds at constant
	/// speed, then calls CallbackEnd. For the rows listed there, CallbackEnd hides the old
	/// background.
	/// </summary>
	void DoTweenBackground(GameObject objBackground)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);
		objBackground.SetActive(true);
		objBackground.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		objBackground.GetComponent<Image>().DOFade(1f, 2f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}
	
	/// <summary>
	/// Same two-second fade from transparent as DoTweenBackground, but the illustration is also
	/// drawn above everything.
	/// </summary>
	void DoTweenIllurFadeIn(GameObject objIllur)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);
		objIllur.SetActive(true);
		objIllur.transform.SetAsLastSibling();
		objIllur.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
		objIllur.GetComponent<Image>().DOFade(1f, 2f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}
	
	/// <summary>
	/// Fades to transparent in half a second from the current alpha. The object stays active until
	/// CallbackEnd deactivates it for the listed rows.
	/// </summary>
	void DoTweenIllurFadeOut(GameObject objIllur)
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);
		objIllur.SetActive(true);
		objIllur.GetComponent<Image>().DOFade(0f, 0.5f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}
	
	/// <summary>
	/// Fades the black overlay to opaque from its current alpha, which this class never resets,
	/// then calls CallbackEnd.
	/// </summary>
	void DoTweenFadeInBlack()
	{
		bLoadEnd = false;
		GO_Next.SetActive(false);
		GO_BlackBackground.SetActive(true);
		GO_BlackBackground.transform.SetAsLastSibling();
		GO_BlackBackground.GetComponent<Image>().DOFade(1f, 2f).SetEase(Ease.Linear).OnComplete(CallbackEnd);
	}
	
	/// <summary>
	/// Completion handler for the fade helpers; it is public, so other callers can end a row's
	/// effect the same way. It applies cleanup or sounds tied to the current row, then hands over
	/// to MoveCharacter.
	/// </summary>
	public void CallbackEnd() 
	{
		// Rows with a background fade: once the new background is opaque, the old one is hidden.
		if(iCurrentIndex == 48 || iCurrentIndex == 127 || iCurrentIndex == 474 || iCurrentIndex == 768 || iCurrentIndex == 902)
			GO_Background1.SetActive(false);
			
		// Rows 79 and 942 faded the black overlay in, after which the second background is hidden.
		if(iCurrentIndex == 79 || iCurrentIndex == 942)
			GO_Background2.SetActive(false);
			
		// Rows whose illustration fade-out has just finished deactivate that illustration so it
		// stops drawing.
		if(iCurrentIndex == 261 || iCurrentIndex == 812 || iCurrentIndex == 864)
			GO_Illur1.SetActive(false);
			
		if(iCurrentIndex == 293 || iCurrentIndex == 818 || iCurrentIndex == 892)
			GO_Illur2.SetActive(false);
			
		// Row 291 plays the skill sound, and row 292 starts PunchSounds by name.
		if(iCurrentIndex == 291)
			SC_Sounds.PlaySkill();
			
		if(iCurrentIndex == 292)
			StartCoroutine("PunchSounds");
			
		if(iCurrentIndex == 922)
			GO_Illur3.SetActive(false);
			
		if(iCurrentIndex == 808)
		{
			SC_Sounds.PlayKnife();
			GO_Eva.SetActive(false);
			GO_Ethan.SetActive(false);
		}
		if(iCurrentIndex == 863)
			GO_Clam.SetActive(false);
		if(iCurrentIndex == 573)
			SC_Sounds.PlayRope();
			
		if(iCurrentIndex == 817 || iCurrentIndex == 837)
			SC_Sounds.PlayArrows();
				
		if(iCurrentIndex == 891)
			SC_Sounds.PlayFireHand();
		
		// Always runs last, so every completed effect passes through MoveCharacter. Its default
		// branch reopens input when the row has no slide.
		MoveCharacter();
	}
	
	/// <summary>
	/// Slides portraits to their standing spots for the current row, each tween lasting one second.
	/// When two portraits move, only one tween carries OnComplete(CallbackMoveEnd); both last one
	/// second, so the callback fires once as both arrive. Rows without a case reopen input at once.
	/// </summary>
	void MoveCharacter()
	{		
		switch(iCurrentIndex)
		{
			// Row 6: Sima to the left at -200, Rachel to the right at 190.
			case 6:
				GO_Sima.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Rachel.transform.DOLocalMoveX(190f, 1f, false);		
				break;
				
			case 19:
				GO_Liam.transform.DOLocalMoveX(-170f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 25:
				GO_Linda.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 33:
				// Shake rows use DOShakePosition on the Image's own transform: one second,
				// strength 5, vibrato 20, randomness 90, no snapping.
				Img_Rachel.transform.DOShakePosition(1f, 5f, 20, 90, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 43:
				GO_Liam.transform.DOLocalMoveX(170f, 1f, false);
				GO_Linda.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 49:
				GO_Linda.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Eric.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 99:
				GO_Blowfish.transform.DOLocalMoveX(-200f, 1f, false);
				GO_Eva.transform.DOLocalMoveX(230f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			// Shared cases cover rows from different stages. The switch looks only at the row
			// number, so a value added here fires whenever iCurrentIndex reaches it, whatever
			// triggered the call.
			case 100:
			case 211:
				GO_Clam.transform.DOLocalMoveX(200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 103:
			case 393:
				GO_Shrimp.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;	
				
			case 241: 
			case 109:
				GO_Jellyfish.transform.DOLocalMoveX(-180f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 208:
			case 114:
			case 290:
				GO_Tuna.transform.DOLocalMoveX(180f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 132:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Charlotte.transform.DOLocalMoveX(180f, 1f, false);
				break;
				
			case 143:
				GO_Leah.transform.DOLocalMoveX(-180f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 176:
				Img_Charlotte.transform.DOShakePosition(1f, 5f, 20, 90, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 184:
				GO_Eva.transform.DOLocalMoveX(230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Leah.transform.DOLocalMoveX(-180f, 1f, false);
				break;
				
			case 188:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Leah.transform.DOLocalMoveX(180f, 1f, false);
				break;
			
			case 193:
				GO_Charlotte.transform.DOLocalMoveX(-180f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 210:
				GO_Blowfish.transform.DOLocalMoveX(200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 238:
				GO_Shrimp.transform.DOLocalMoveX(200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 244:
				// Row 244 brings Blowfish to the center rather than to a side.
				GO_Blowfish.transform.DOLocalMoveX(0f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 330:
			case 252:
			case 261:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Blowfish.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 278:
			case 328:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Charlotte.transform.DOLocalMoveX(180f, 1f, false);
				break;
				
			case 281:
				GO_Olivia.transform.DOLocalMoveX(220f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 299:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 315:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Olivia.transform.DOLocalMoveX(220f, 1f, false);
				break;
				
			case 318:
				GO_Charlotte.transform.DOLocalMoveX(180f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 319:
				GO_Tuna.transform.DOLocalMoveX(-180f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 322:
				GO_Tuna.transform.DOLocalMoveX(-180f, 1f, false);
				GO_Olivia.transform.DOLocalMoveX(220f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 344:
				Img_Olivia.transform.DOShakePosition(1f, 5f, 20, 90, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 411:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Mark.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 427:
				GO_Kevin.transform.DOLocalMoveX(-260f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 478:
				GO_Lisa.transform.DOLocalMoveX(-175f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 512:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Jellyfish.transform.DOLocalMoveX(180f, 1f, false);
				break;
				
			case 792:
			case 520:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Olivia.transform.DOLocalMoveX(220f, 1f, false);
				break;
			
			case 545:
				GO_Rabbit.transform.DOLocalMoveX(200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 570:
			case 582:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Rabbit.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 590:
			case 598:
			case 699:
			case 813:
			case 830:
			case 869:
			case 892:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Blowfish.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 617:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Sima.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 619:
				GO_Rachel.transform.DOLocalMoveX(190f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 621:
				GO_Liam.transform.DOLocalMoveX(170f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 635:
				GO_Blowfish.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 642:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Liam.transform.DOLocalMoveX(170f, 1f, false);
				break;
				
			case 660:
				GO_Blowfish.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Sima.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 770:
			case 722:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Rachel.transform.DOLocalMoveX(190f, 1f, false);
				break;
				
			case 726:
				GO_Deer.transform.DOLocalMoveX(220f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 728:
				GO_Rabbit.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 729:
				GO_Pig.transform.DOLocalMoveX(210f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 755:
				GO_Tuna.transform.DOLocalMoveX(-180f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 763:
				GO_Rabbit.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Rachel.transform.DOLocalMoveX(190f, 1f, false);
				break;
				
			case 767:
				GO_Cow.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Rachel.transform.DOLocalMoveX(190f, 1f, false);
				break;
				
			case 781:
				GO_Blowfish.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Clam.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 785:
				GO_Deer.transform.DOLocalMoveX(-220f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Rachel.transform.DOLocalMoveX(190f, 1f, false);
				break;
				
			case 788:
				GO_Shrimp.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Clam.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 793:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Ethan.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 807:
				Img_Eva.transform.DOShakePosition(1f, 5f, 20, 90, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 819:
				GO_Blowfish.transform.DOLocalMoveX(-200f, 1f, false);
				GO_Shrimp.transform.DOLocalMoveX(200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 841:
				GO_Tuna.transform.DOLocalMoveX(-180f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Charlotte.transform.DOLocalMoveX(180f, 1f, false);
				break;
				
			case 854:
				Img_Shrimp.transform.DOShakePosition(1f, 5f, 20, 90, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 855:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Shrimp.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 857:
				GO_Clam.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Shrimp.transform.DOLocalMoveX(200f, 1f, false);
				break;
				
			case 865:
				GO_Blowfish.transform.DOLocalMoveX(200f, 1f, false);
				GO_Clam.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 876:
			case 888:
				GO_Eva.transform.DOLocalMoveX(-230f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Deer.transform.DOLocalMoveX(220f, 1f, false);
				break;
				
			case 904:
				GO_Sima.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Liam.transform.DOLocalMoveX(170f, 1f, false);
				break;
				
			case 909:
				Img_Sima.transform.DOShakePosition(1f, 5f, 20, 90, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 922:
				GO_Liam.transform.DOLocalMoveX(0f, 1f, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 924:
				Img_Liam.transform.DOShakePosition(1f, 5f, 20, 90, false).OnComplete(CallbackMoveEnd);
				break;
				
			case 926:
				GO_Eric.transform.DOLocalMoveX(-200f, 1f, false).OnComplete(CallbackMoveEnd);
				GO_Liam.transform.DOLocalMoveX(170f, 1f, false);
				break;

			// No slide for this row: input reopens right away, and Next stays hidden on the last
			// row so only End shows.
			default:
				bLoadEnd = true;
				if(iCurrentIndex != iEndIndex)
					GO_Next.SetActive(true);
				break;
		}
	}
	
	/// <summary>
	/// Completion of a slide, shake or MoveCenter. It reopens input, shows Next unless on the last
	/// row, then applies per-row after-effects such as sprite swaps, the knife overlay and the bomb
	/// sound.
	/// </summary>
	public void CallbackMoveEnd() 
	{
		bLoadEnd = true;
		
		if(iCurrentIndex != iEndIndex)
			GO_Next.SetActive(true);
					
		// Row 176: the shuriken overlay is hidden and Charlotte's sprite is swapped once her shake
		// ends.
		if(iCurrentIndex == 176)
			{
				GO_Shuriken.SetActive(false);
				Img_Charlotte.sprite = Resources.Load<Sprite>("Img_Character/21");
			}
			
		// Row 274: after Eva reaches the center, the knife-evade overlay appears on top.
		if(iCurrentIndex == 274)
		{
			GO_KnifeEvade.SetActive(true);
			GO_KnifeEvade.transform.SetAsLastSibling();
		}
		
		if(iCurrentIndex == 854)
			Img_Shrimp.sprite = Resources.Load<Sprite>("Img_Character/15");
		
		if(iCurrentIndex == 866)
			SC_Sounds.PlayBomb();
		
		if(iCurrentIndex == 909)
			Img_Sima.sprite = Resources.Load<Sprite>("Img_Character/08");
	}
}
