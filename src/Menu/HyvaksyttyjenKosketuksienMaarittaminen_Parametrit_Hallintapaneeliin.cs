/*
 * Serializable settings read by the touch-phase builder: a mode choice and one flag for each
 * accepted TouchPhase.
 */
using System;

using UnityEngine;
using Ohjaus;

namespace Menu
{
	[Serializable]
	public class HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin
	{
		public Maaritetaanko maaritetaanko; [Serializable] public enum Maaritetaanko { oletusasetukset, maaritan_itse }

		public bool Began;
		public bool Stationary;
		public bool Moved;
		public bool Ended;
	}
}
