/*
 * Owns thirty AudioSource components on this GameObject and gives other scripts one parameterless
 * Play method per sound. Start binds each private field to a fixed position in the
 * GetComponents<AudioSource>() array, so the order of the sources on the GameObject decides which
 * clip each method plays. No Play method works until Start has run.
 */
using UnityEngine;

public class SoundsController : MonoBehaviour 
{
	private AudioSource AS_Click;
	private AudioSource AS_Play;
	private AudioSource AS_Back;
	private AudioSource AS_Action;
	private AudioSource AS_Punch1;
	private AudioSource AS_Punch2;
	private AudioSource AS_Shield;
	private AudioSource AS_Swing;

	private AudioSource AS_GroggyReady;
	private AudioSource AS_GroggyFinish;

	private AudioSource AS_Evade;
	private AudioSource AS_CloseDoor;
	private AudioSource AS_Knife;
	private AudioSource AS_Turn;

	private AudioSource AS_FireHand;
	private AudioSource AS_WaterHand;
	private AudioSource AS_Skill;

	private AudioSource AS_Shuriken;
	private AudioSource AS_ShieldSteel;
	private AudioSource AS_Slap;

	private AudioSource AS_Whip;
	private AudioSource AS_Bomb;
	private AudioSource AS_Sword;

	private AudioSource AS_WindowBroken;
	private AudioSource AS_Arrows;
	private AudioSource AS_OpenDoor;

	private AudioSource AS_Knock;
	private AudioSource AS_MissPunch;
	private AudioSource AS_Whistle;
	private AudioSource AS_Rope;

	/// <summary>
	/// Each field is taken by index from the array returned by GetComponents&lt;AudioSource&gt;(),
	/// which is fetched anew on every line; indices 0 to 29 map one to one onto the fields in
	/// declaration order. Reordering, adding or removing a source on the GameObject shifts every
	/// later mapping, e.g. inserting one before the first moves it to index 0, so PlayClick would
	/// play that new source. With fewer than 30 sources the first missing index throws
	/// IndexOutOfRangeException, Start stops there and every field from that index on stays null.
	/// </summary>
	void Start () 
	{
		AS_Click  			= this.GetComponents<AudioSource>()[ 0];
		AS_Play   			= this.GetComponents<AudioSource>()[ 1];
		AS_Back   			= this.GetComponents<AudioSource>()[ 2];
		AS_Action 			= this.GetComponents<AudioSource>()[ 3];
		AS_Punch1			= this.GetComponents<AudioSource>()[ 4];
		AS_Punch2 			= this.GetComponents<AudioSource>()[ 5];
		AS_Shield 			= this.GetComponents<AudioSource>()[ 6];
		AS_Swing  				= this.GetComponents<AudioSource>()[ 7];

		AS_GroggyReady  	= this.GetComponents<AudioSource>()[ 8];
		AS_GroggyFinish  	= this.GetComponents<AudioSource>()[ 9];

		AS_Evade  			= this.GetComponents<AudioSource>()[10];
		AS_CloseDoor 		= this.GetComponents<AudioSource>()[11];
		AS_Knife   			= this.GetComponents<AudioSource>()[12];
		AS_Turn    			= this.GetComponents<AudioSource>()[13];

		AS_FireHand			= this.GetComponents<AudioSource>()[14];
		AS_WaterHand		= this.GetComponents<AudioSource>()[15];
		AS_Skill			= this.GetComponents<AudioSource>()[16];

		AS_Shuriken			= this.GetComponents<AudioSource>()[17];
		AS_ShieldSteel		= this.GetComponents<AudioSource>()[18];
		AS_Slap				= this.GetComponents<AudioSource>()[19];

		AS_Whip				= this.GetComponents<AudioSource>()[20];
		AS_Bomb				= this.GetComponents<AudioSource>()[21];
		AS_Sword			= this.GetComponents<AudioSource>()[22];

		AS_WindowBroken		= this.GetComponents<AudioSource>()[23];
		AS_Arrows			= this.GetComponents<AudioSource>()[24];
		AS_OpenDoor			= this.GetComponents<AudioSource>()[25];

		AS_Knock			= this.GetComponents<AudioSource>()[26];
		AS_MissPunch		= this.GetComponents<AudioSource>()[27];
		AS_Whistle			= this.GetComponents<AudioSource>()[28];
		AS_Rope				= this.GetComponents<AudioSource>()[29];
	}

	/// <summary>
	/// Calls Play on the bound source; as with every method below, a call before Start or for a
	/// null field throws NullReferenceException, and calling while the clip is playing restarts it
	/// from the beginning.
	/// </summary>
	public void PlayClick(){
		AS_Click.Play ();
	}

	public void PlayPlay(){
		AS_Play.Play ();
	}

	public void PlayBack(){
		AS_Back.Play ();
	}

	public void PlayAction(){
		AS_Action.Play ();
	}

	public void PlayPunch1(){
		AS_Punch1.Play ();
	}

	public void PlayPunch2(){
		AS_Punch2.Play ();
	}

	public void PlayShield(){
		AS_Shield.Play ();
	}

	public void PlaySwing(){
		AS_Swing.Play ();
	}

	public void PlayGroggyReady(){
		AS_GroggyReady.Play ();
	}

	public void PlayGroggyFinish(){
		AS_GroggyFinish.Play ();
	}

	public void PlayEvade(){
		AS_Evade.Play ();
	}

	public void PlayCloseDoor(){
		AS_CloseDoor.Play ();
	}

	public void PlayKnife(){
		AS_Knife.Play ();
	}

	public void PlayTurn(){
		AS_Turn.Play ();
	}

	public void PlayFireHand(){
		AS_FireHand.Play ();
	}

	public void PlayWaterHand(){
		AS_WaterHand.Play ();
	}

	public void PlaySkill(){
		AS_Skill.Play ();
	}

	public void PlayShuriken(){
		AS_Shuriken.Play ();
	}

	public void PlayShieldSteel(){
		AS_ShieldSteel.Play ();
	}

	public void PlaySlap(){
		AS_Slap.Play ();
	}

	public void PlayWhip(){
		AS_Whip.Play ();
	}

	public void PlayBomb(){
		AS_Bomb.Play ();
	}

	public void PlaySword(){
		AS_Sword.Play ();
	}

	public void PlayWindowBroken(){
		AS_WindowBroken.Play ();
	}

	public void PlayArrows(){
		AS_Arrows.Play ();
	}

	public void PlayOpenDoor(){
		AS_OpenDoor.Play ();
	}

	public void PlayKnock(){
		AS_Knock.Play ();
	}

	/// <summary>
	/// Plays the source at index 27, held in AS_MissPunch; the method name does not match the field
	/// name.
	/// </summary>
	public void PlayMiss(){
		AS_MissPunch.Play ();
	}

	public void PlayWhistle(){
		AS_Whistle.Play ();
	}

	public void PlayRope(){
		AS_Rope.Play ();
	}
}
