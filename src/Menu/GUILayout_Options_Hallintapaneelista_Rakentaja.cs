/*
 * Turns a list of serializable option entries into a GUILayout_Options by calling the matching
 * GUILayout factory for each entry, in list order, so the built options keep that order.
 * ExpandHeight and ExpandWidth read the bool tila, while the six size kinds read the numeric
 * lukuarvo.
 */
using System.Collections.Generic;

using UnityEngine;
using Ohjaus;

namespace Menu
{
	public class
	GUILayout_Options_Hallintapaneelista_Rakentaja
	{
		public
		GUILayout_Options
		Rakenna( List<GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin> parametrit )
		{
			GUILayout_Options guilayout_options = new GUILayout_Options();
			
			parametrit.ForEach
			( 
				delegate( GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin obj )
				{
				  // An option kind that matches none of the eight branches adds nothing, and the
				  // same kind listed twice adds two options.
				  if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.ExpandHeight )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.ExpandHeight( obj.tila ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.ExpandWidth )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.ExpandWidth( obj.tila ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.Height )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.Height( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MaxHeight )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.MaxHeight( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MaxWidth )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.MaxWidth( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MinHeight )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.MinHeight( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MinWidth )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.MinWidth( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.Width )
						guilayout_options.Lisaa_GUILayoutOption( GUILayout.Width( obj.lukuarvo ) );
				}
			);
			
			// Returns null rather than an empty container, so callers must check for null. For
			// example, an empty parametrit list, or one whose kinds match no branch, yields null.
			if( guilayout_options.guilayoutOptions.Count > 0 )
				return guilayout_options;
			else
				return null;
		}	
	}
}
