/*
 * Plays the evade sound through the assigned SoundsController, and separately deactivates the
 * assigned knife GameObject.
 */
using UnityEngine;

public class KnifeEvadeSound : MonoBehaviour 
{
	public SoundsController SC_Sounds;
	public GameObject GO_Knife;

	public void PlaySoundEvade(){
		SC_Sounds.PlayEvade ();
	}

	public void SetFalseKnife(){
		GO_Knife.SetActive (false);
	}
}
