/*
 * Converts inspector touch settings into the accepted TouchPhase values. With maaritan_itse, each
 * set flag adds its phase in the order Began, Stationary, Moved, Ended; any other mode returns
 * null.
 */
using System.Collections.Generic;

using UnityEngine;
using Ohjaus;

namespace Menu
{
	public class
	HyvaksyttyjenKosketuksienMaarittaminen_Hallintapaneelista_Rakentaja
	{
		public
		List<TouchPhase> Rakenna( HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin parametrit )
		{
			List<TouchPhase> hyvaksyttavat = new List<TouchPhase>();
			
			// With maaritan_itse but no flag set, the result is an empty list, not null.
			if( parametrit.maaritetaanko == HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin.Maaritetaanko.maaritan_itse )
			{
				if( parametrit.Began )
					hyvaksyttavat.Add( TouchPhase.Began );
				
				if( parametrit.Stationary )
					hyvaksyttavat.Add( TouchPhase.Stationary );
				
				if( parametrit.Moved )
					hyvaksyttavat.Add( TouchPhase.Moved );
				
				if( parametrit.Ended )
					hyvaksyttavat.Add( TouchPhase.Ended );
			}
			else
				hyvaksyttavat = null;
			
			return hyvaksyttavat;
		}
	}
}
