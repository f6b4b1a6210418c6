using System.Collections.Generic;

using UnityEngine;

namespace Menu
{
	/// <summary>
	/// An on-screen button in its area. A touch on the area in an accepted phase presses it, and
	/// so does its virtual presser; the two presses are kept apart.
	/// </summary>
	public class Button_elem
	{
		public string teksti;
		/// <summary>
		/// In GUI coordinates: pixels from the top left of the screen.
		/// </summary>
		public Rect alue;
		public GUILayout_Options guilayout_options;
		public List<TouchPhase> hyvaksytyt_kosketukset;
		
		public bool painettu_kosketuksella = false;
		// the phase of the virtual press, null when not pressed, and the time it was set
		public TouchPhase? virtuaalinen_vaihe = null;
		public float virtuaalisen_vaiheen_aika;
		
		public bool painettu_virtuaalisesti
		{
			get { return virtuaalinen_vaihe.HasValue && Hyvaksyy( virtuaalinen_vaihe.Value ); }
		}
		
		public bool painettu
		{
			get { return painettu_kosketuksella || painettu_virtuaalisesti; }
		}
		
		public
		Button_elem( string p_teksti, Rect p_alue, GUILayout_Options p_guilayout_options, List<TouchPhase> p_hyvaksytyt_kosketukset )
		{
			teksti = p_teksti;
			alue = p_alue;
			guilayout_options = p_guilayout_options;
			// null from the builder means the default phases
			hyvaksytyt_kosketukset = p_hyvaksytyt_kosketukset ?? new List<TouchPhase> { TouchPhase.Began, TouchPhase.Moved, TouchPhase.Stationary };
		}
		
		public
		bool Hyvaksyy( TouchPhase vaihe )
		{
			return hyvaksytyt_kosketukset.Contains( vaihe );
		}
		
		public
		void LueKosketukset( Touch[] kosketukset )
		{
			// Like a touch, a virtual press is Began or Ended for one frame: a press that its presser
			// leaves on is Stationary from the next frame on.
			if( virtuaalinen_vaihe.HasValue && virtuaalisen_vaiheen_aika < Time.time )
				virtuaalinen_vaihe = virtuaalinen_vaihe == TouchPhase.Ended ? (TouchPhase?)null : TouchPhase.Stationary;
			
			painettu_kosketuksella = false;
			foreach( Touch kosketus in kosketukset )
			{
				// Touches count from the bottom of the screen, the area from the top.
				if( Hyvaksyy( kosketus.phase ) && alue.Contains( new Vector2( kosketus.position.x, Screen.height - kosketus.position.y ) ) )
					painettu_kosketuksella = true;
			}
		}
		
		public
		void Piirra()
		{
			GUILayout.BeginArea( alue );
			GUILayout.RepeatButton( teksti, guilayout_options == null ? new GUILayoutOption[0] : guilayout_options.Get_Array() );
			GUILayout.EndArea();
		}
	}
	
	[System.Serializable]
	public class Button_elem_Parametrit_Hallintapaneeliin
	{
		public string teksti;
		public Rect alue;
		public List<GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin> guilayout_options = new List<GUILayout_Options_Valinnat_Parametrit_Hallintapaneeliin>();
		public HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin hyvaksytyt_kosketukset = new HyvaksyttyjenKosketuksienMaarittaminen_Parametrit_Hallintapaneeliin();
	}
	
	public class
	Button_elem_Hallintapaneelista_Rakentaja
	{
		public
		Button_elem Rakenna( Button_elem_Parametrit_Hallintapaneeliin parametrit )
		{
			return new Button_elem(
				parametrit.teksti,
				parametrit.alue,
				new GUILayout_Options_Hallintapaneelista_Rakentaja().Rakenna( parametrit.guilayout_options ),
				new HyvaksyttyjenKosketuksienMaarittaminen_Hallintapaneelista_Rakentaja().Rakenna( parametrit.hyvaksytyt_kosketukset )
			);
		}
	}
}
