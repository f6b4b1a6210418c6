using System;

using UnityEngine;

namespace Menu
{
	/// <summary>
	/// One GUILayout option: ExpandHeight and ExpandWidth take tila, the size options lukuarvo.
	/// </summary>
	[Serializable]
	public class GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin
	{
		public Option option; [Serializable] public enum Option { ExpandHeight, ExpandWidth, Height, MaxHeight, MaxWidth, MinHeight, MinWidth, Width }

		public bool tila;
		public float lukuarvo;
	}
}
