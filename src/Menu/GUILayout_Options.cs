/*
 * Collects GUILayoutOption values in a list that starts empty, and copies them in insertion order
 * into a fresh array for calls that take an option array.
 */
using System;
using System.Collections.Generic;

using UnityEngine; 

namespace Menu
{
	public class GUILayout_Options
	{
		public List<GUILayoutOption> guilayoutOptions;
		
		public
		void Lisaa_GUILayoutOption( GUILayoutOption option )
		{
			guilayoutOptions.Add( option );
		}

		public
		GUILayoutOption[] Get_Array()
		{
			GUILayoutOption[] array = new GUILayoutOption[guilayoutOptions.Count];
			guilayoutOptions.CopyTo( array );
			
			return array;
		}
		
		public
		GUILayout_Options()
		{
			guilayoutOptions = new List<GUILayoutOption>();
		}
	}
}
