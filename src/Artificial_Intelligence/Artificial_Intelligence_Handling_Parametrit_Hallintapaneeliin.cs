/*
 * Declares plain serializable settings classes that Unity can store with a component and show in
 * the Inspector; apart from one constructor they hold no logic, only fields and defaults. The
 * top-level class holds shared values, optional target and obstacle detector settings each paired
 * with a bool, and a list of mode entries. Each mode entry pairs one mode's settings with four
 * bool conditions. A mode's settings group the movement-target, mover and weapon-user settings,
 * and the movement-target settings select one of two nested settings objects by an enum.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Menu;
using static Target_ohjaus.Prefab_and_instances;
using Peliukkeli_ohjaus;
using Target_ohjaus;

namespace Artificial_Intelligence
{ 
	// yleinen
	
	[Serializable]
    public class Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin
    {
    	// metatiedot ja asetukset yleinen
    	public	float liipaisuetaisyys_kohdepositiossa= 2;
        public	float jumiutuneeksi_rajatun_alueen_sade= 1;
       
    	// sijainnin palauttajat
    	public bool lisaa_targetin_havaitsija;
    	/// <summary>
    	/// The settings object is serialized whether or not the flag above is set, so clearing the
    	/// flag keeps the stored values.
    	/// </summary>
    	public TargetinHavaitsija_Parametrit_Hallintapaneeliin targetin_havaitsija;
    	
    	public bool lisaa_esteen_havaitsija;
    	public EsteenHavaitsija_Parametrit_Hallintapaneeliin esteen_havaitsija;
    	
    	// toiminta moodit
    	
    	public List<ToimintaMoodiValinnat> toimintamoodi_valinnat;
    	
        [Serializable]
        public class ToimintaMoodiValinnat
        {
        	// "yksittäisen" toimintamoodi parametrit rakentajalle
        	public ToimintaMoodi_Parametrit_Hallintapaneeliin asetukset;
        	
        	//  moodin valinnat
        	public bool ei_havaintoa;
        	/// <summary>
        	/// These four flags are independent bools; nothing here stops several from being set at
        	/// once, or none.
        	/// </summary>
        	public bool havainto_tehty;
        	public bool nakee;
        	public bool nakee_takana;
        	
        }
        
    }
    
    [Serializable]
    public class TargetinHavaitsija_Parametrit_Hallintapaneeliin
    {
    	public float max_distance_to_target = 10;
    	public	float nakokentta_asteina= 135;
    	/// <summary>
    	/// An int of -1 has all 32 bits set, so the mask starts with every layer included.
    	/// </summary>
    	public LayerMask layerMask = -1; //oletusarvo kaikki rajapinnat
    	
    	public float hakuvali_kun_ei_targettia = 1f;
    
        public float hakuvali_kun_on_target= 1f;
    	public float nakoyhteyden_testausvali= 0.2f;

    }
    
    
    [Serializable]
    public class ToimintaMoodi_Parametrit_Hallintapaneeliin
    {
    	public LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin liikekohteiden_maarittaja;
		public Liikuttaja_Parametrit_Hallintapaneeliin liikuttaja;
		
		public AseenKayttaja_Parametrit_Hallintapaneeliin ampuja;
		/// <summary>
		/// The weapon-user settings are kept even while this flag is false.
		/// </summary>
		public bool lisaa_ampuja=false;
	
			
    }
    
    [Serializable]
    public class LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin
    {
    	/// <summary>
    	/// Both settings fields below always exist side by side; only this enum value tells which
    	/// one is meant.
    	/// </summary>
    	public LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.Tyyppi tyyppi;
    	
    	// tyyppien  vaatimat asetukset
    	public Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin asetukset_staattinen;
    	public Targetin_Sijainnista_Riippuva_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin asetukset_Targetin_Sijainnista_Riippuva;
    	
    	// asetusten määritykset
    	[Serializable]
    	public enum Tyyppi
    	{
    		/// <summary>
    		/// Unity stores enum fields by their integer value, so inserting or reordering members
    		/// shifts what saved assets mean.
    		/// </summary>
    		Staattinen,
    		Targetin_sijainnista_riippuva
    	}
    
	}
	
	[Serializable]
    public class Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin
    {
		[Serializable]
		public class Kohteet
		{
			public Vector2 koordinaatti;
			public GameObject sijainti;
			
			/// <summary>
			/// The constructor copies both arguments as given, so either field can end up null or
			/// zero if the caller passes that.
			/// </summary>
			public Kohteet(Vector2 p_koordinaatti, GameObject p_sijainti)
			{
				koordinaatti=p_koordinaatti;
				sijainti=p_sijainti;
			}
		}
		
		public Staattinen_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin.KohteidenMaaritys kohteiden_maaritystapa;	
		public List<Kohteet> kohteet;
		
		public float odotusviive_kaannyttaessa;
		
		
		// asetusten määritykset
    	[Serializable]
    	public enum KohteidenMaaritys
    	{
    		Suhteellisena_alkupositioon,
    		Absoluuttisena
    	}
	}
	
	
	
	[Serializable]
	    public class Targetin_Sijainnista_Riippuva_LiikeKohteidenMaarittaja_Parametrit_Hallintapaneeliin
    {
		public Koordinaattiasetukset_Hallintapaneeliin target_position_parameters;

	}
	
	
	
	[Serializable]
    public class Liikuttaja_Parametrit_Hallintapaneeliin
    {
    	public Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi liikkumistapa;
    	
    	[Serializable]
    	public enum Tyyppi
    	{
    		Kavelija,
    		Kavelija_ja_hyppy,
    		Lentaja
    	}

	}
	
	[Serializable]
    public class AseenKayttaja_Parametrit_Hallintapaneeliin
    {	
    	public GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin spawnerin_asetukset;

	}
	
	
}
