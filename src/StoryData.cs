/*
 * ScriptableObject asset holding a serializable list of entries, each with number, talker and
 * text.
 */
using UnityEngine;
using System.Collections.Generic;

public class StoryData : ScriptableObject {
	public List<Contents> Llist = new List<Contents>();
	[System.Serializable]
	public class Contents{
		public int iNumber;
		public string sTalker;
		public string sTalk;
	}
}
