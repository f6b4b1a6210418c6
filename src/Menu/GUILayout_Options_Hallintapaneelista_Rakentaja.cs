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
			GUILayout_Options Options_func = new GUILayout_Options();
			
			parametrit.ForEach
			( 
				delegate( GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin obj )
				{
				  // ExpandHeight and ExpandWidth read tila, and the size options read lukuarvo.
				  // The field that doesn't apply is ignored. An option value not listed here adds
				  // nothing.
				  if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.ExpandHeight )
						Options_func.Lisaa_GUILayoutOption( GUILayout.ExpandHeight( obj.tila ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.ExpandWidth )
						Options_func.Lisaa_GUILayoutOption( GUILayout.ExpandWidth( obj.tila ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.Height )
						Options_func.Lisaa_GUILayoutOption( GUILayout.Height( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MaxHeight )
						Options_func.Lisaa_GUILayoutOption( GUILayout.MaxHeight( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MaxWidth )
						Options_func.Lisaa_GUILayoutOption( GUILayout.MaxWidth( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MinHeight )
						Options_func.Lisaa_GUILayoutOption( GUILayout.MinHeight( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.MinWidth )
						Options_func.Lisaa_GUILayoutOption( GUILayout.MinWidth( obj.lukuarvo ) );
					else if( obj.option == GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin.Option.Width )
						Options_func.Lisaa_GUILayoutOption( GUILayout.Width( obj.lukuarvo ) );
				}
			);
			
			// Returns null when nothing was added, including for an empty list. Callers must
			// therefore check for null before calling Get_Array.
			if( Options_func.guilayoutOptions.Count > 0 )
				return Options_func;
			else
				return null;
		}	
	}
}
