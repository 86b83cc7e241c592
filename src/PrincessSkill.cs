/*
 * Forwards three calls to the assigned GameController callbacks and SoundsController; OnDestroy
 * clears both references, so later calls would hit null.
 */
using UnityEngine;

public class PrincessSkill : MonoBehaviour 
{
	public GameController GC_Controller;
	public SoundsController SC_Controller;

	void OnDestroy(){
		this.GC_Controller = null;
		this.SC_Controller = null;
	}

	public void EndSkillAnimation(){
		GC_Controller.CallbackHidePrincessFace ();
	}

	public void PlaySkillSound(){
		SC_Controller.PlaySkill ();
	}

	public void EndSkillEffect(){
		GC_Controller.CallbackPostPrincessSkill ();
	}
}
