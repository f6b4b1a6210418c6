/*
 * Turns panel settings into a ready behaviour handler for one game object. The top builder creates
 * the handler, optionally attaches a target detector and an obstacle detector, then makes one mode
 * per settings entry through ToimintaMoodi_Hallintapaneelista_Rakentaja. That builder makes a
 * mover with Liikuttaja_Hallintapaneelista_Rakentaja, an optional shooter and a movement-target
 * resolver. The two distance values pass unchanged from the top settings into the obstacle
 * detector and into every mode's resolver.
 */
using System.Collections.Generic;
using UnityEngine;
using Menu;
using Target_ohjaus;
using static Target_ohjaus.Prefab_and_instances;
using Peliukkeli_ohjaus;

namespace Artificial_Intelligence
{ 
    public class Artificial_Intelligence_Handling_Hallintapaneelista_Rakentaja
    {
    	/// <summary>
    	/// toimintamoodi_valinnat must not be null, since the foreach below reads it directly and a
    	/// null list throws. The movement controller, component list and button are passed as the
    	/// same references to every part built here.
    	/// </summary>
    	public Artificial_Intelligence_Handling Rakenna(
		    Artificial_Intelligence_Handling_Parametrit_Hallintapaneeliin parametrit,
		    GameObject gameobject,
		    Peliukkelin_Liikkeen_Hallitsija peliukkelin_liikkeen_hallitsija,
		    List<Hallittava_OhjausKomponentti> hallittavat_ohjauskomponentit,
		    Button_elem ampumis_nappula
		)
		{
			// The detectors and modes below use tekoaly.this_Modified_GameObject, so the handler
			// is created first.
			Artificial_Intelligence_Handling tekoaly = new Artificial_Intelligence_Handling(gameobject);
			
			
		    // alla havaitsijoiden valinta
		    if (parametrit.lisaa_targetin_havaitsija)
				tekoaly.LisaaTargetinHavaitsija(
    				new TargetinHavaitsija_Hallintapaneelista_Rakentaja().Rakenna(parametrit.targetin_havaitsija, tekoaly)	
    			);
    		
    		// Unlike the target detector, which gets the handler itself, this detector gets only
    		// the handler's game object plus the movement objects and both distance values.
    		if (parametrit.lisaa_esteen_havaitsija)
				tekoaly.LisaaEsteenHavaitsija(
    				new EsteenHavaitsija_Hallintapaneelista_Rakentaja().Rakenna(
    					parametrit.esteen_havaitsija,
    					tekoaly.this_Modified_GameObject,
    					peliukkelin_liikkeen_hallitsija,
    					hallittavat_ohjauskomponentit,
    					parametrit.liipaisuetaisyys_kohdepositiossa,
    					parametrit.jumiutuneeksi_rajatun_alueen_sade
    				)	
    			);   			
    			
		    // One mode builder is reused for every entry; an empty toimintamoodi_valinnat list
		    // produces a handler with no modes.
		    ToimintaMoodi moodi;
		    ToimintaMoodi_Hallintapaneelista_Rakentaja moodi_rakentaja = new ToimintaMoodi_Hallintapaneelista_Rakentaja();
		    // Modes are added in list order, so with two entries the first list entry is added to
		    // the handler first.
		    foreach(var obj in parametrit.toimintamoodi_valinnat)
		    {
				// Each entry gets only its own asetukset; the other arguments are identical for
				// every iteration.
				moodi = moodi_rakentaja.Rakenna(
					obj.asetukset,
					tekoaly.this_Modified_GameObject,
					peliukkelin_liikkeen_hallitsija,
					hallittavat_ohjauskomponentit,
					ampumis_nappula,
					parametrit.liipaisuetaisyys_kohdepositiossa,
					parametrit.jumiutuneeksi_rajatun_alueen_sade
				);	
				// Flag order must match the LisaaToimintaMoodi parameters; swapping them would tie
				// the mode to the wrong detection state.
				tekoaly.LisaaToimintaMoodi(moodi, obj.ei_havaintoa, obj.havainto_tehty, obj.nakee, obj.nakee_takana);
			    
		    }
		    
		                   
            // The handler is returned with whatever detectors and modes the flags and list
            // selected, possibly none.
            return tekoaly;
        }
    }
    
    public class ToimintaMoodi_Hallintapaneelista_Rakentaja
    {
    	/// <summary>
    	/// Builds the mover first because the optional shooter needs it.
    	/// </summary>
    	public ToimintaMoodi Rakenna(
    		ToimintaMoodi_Parametrit_Hallintapaneeliin parametrit,
    		Modified_GameObject modified_gameobject,
    		Peliukkelin_Liikkeen_Hallitsija peliukkelin_liikkeen_hallitsija,
    		List<Hallittava_OhjausKomponentti> hallittavat_ohjauskomponentit,
    		Button_elem ampumis_nappula,
    		float liipaisuetaisyys_kohdepositiossa,
    		float jumiutuneeksi_rajatun_alueen_sade
    	)
    	{
			// pakollinen liikuttaja
			Liikuttaja liikuttaja = new Liikuttaja_Hallintapaneelista_Rakentaja().Rakenna(
				parametrit.liikuttaja,
				modified_gameobject,
				peliukkelin_liikkeen_hallitsija,
				hallittavat_ohjauskomponentit
			);
			
			// ampuja
			AseenKayttaja ampuja = null;
			// The shooter is built from the same liikuttaja as the mode, so shooting and movement
			// share one mover.
			if (parametrit.lisaa_ampuja)
				ampuja = new 
					AseenKayttaja_Hallintapaneelista_Rakentaja().Rakenna(parametrit.ampuja, liikuttaja, ampumis_nappula);
			
			// The resolver is built without the mover and gets only the game object and the two
			// distances; ampuja may be null here.
			return 
				new ToimintaMoodi(
						new LiikeKohteidenMaarittaja_Hallintapaneelista_Rakentaja()
					    	.Rakenna(
					    		parametrit.liikekohteiden_maarittaja,
					    		modified_gameobject,
					    		liipaisuetaisyys_kohdepositiossa,
					    		jumiutuneeksi_rajatun_alueen_sade
					    	),
	    				liikuttaja,
	    				ampuja
					);
		
		
    	}
    }
    
    public class Liikuttaja_Hallintapaneelista_Rakentaja
    {
    	public Liikuttaja Rakenna(
    		Liikuttaja_Parametrit_Hallintapaneeliin parametrit,
    		Modified_GameObject modified_gameobject,
    		Peliukkelin_Liikkeen_Hallitsija peliukkelin_liikkeen_hallitsija,
    		List<Hallittava_OhjausKomponentti> hallittavat_ohjauskomponentit
    	)
    	{

    		// Controlled axes: x covers horizontal movement, y vertical. Walkers get (1,0),
    		// fliers (1,1). An unlisted enum value leaves (0,0) and no jump.
    		Vector2 hallittavat_suunnat = Vector2.zero;
    		// Only Kavelija_ja_hyppy turns jumping on.
    		bool hypyn_mahdollisuus = false;
    		// Example: Lentaja falls through to the last branch, giving (1,1) with no jump, while
    		// Kavelija gives (1,0) with no jump.
    		if (parametrit.liikkumistapa == Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Kavelija)
    			hallittavat_suunnat = new Vector2(1,0);    			
    		else if 
    		(
    			parametrit.liikkumistapa == 
    			Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Kavelija_ja_hyppy
    		)
    		{
    			hallittavat_suunnat = new Vector2(1,0);    			
    			hypyn_mahdollisuus = true;
    		}
    		else if (parametrit.liikkumistapa == Liikuttaja_Parametrit_Hallintapaneeliin.Tyyppi.Lentaja)
    			hallittavat_suunnat = new Vector2(1,1);    					
    	
    		
    		// A new Liikuttaja is made on every call, so each mode gets its own mover.
    		return new Liikuttaja(modified_gameobject, peliukkelin_liikkeen_hallitsija, hallittavat_ohjauskomponentit, hallittavat_suunnat, hypyn_mahdollisuus);
    	}
    }
}
