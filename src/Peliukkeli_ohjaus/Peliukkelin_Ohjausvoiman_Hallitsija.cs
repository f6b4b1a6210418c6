/*
 * Each physics step runs in a fixed order: the mover's velocity is refreshed, the total force is
 * zeroed, the controllable components add their forces and turn the character, and then the
 * automatic components add theirs. Gravity is added only when the mover asks for it. Finally the
 * mover applies the total. The components write into kokonais_ohjausvoima and read
 * current_velocity, which is why the velocity is refreshed before any of them runs.
 */
using System.Collections.Generic;
using UnityEngine;



using Ohjaus_2D;


namespace Peliukkeli_ohjaus {
/// <summary>
/// Sums the forces of the control components each physics step and hands the total to the mover.
/// </summary>
public class Peliukkelin_Ohjausvoiman_Hallitsija
{
  public List<Hallittava_OhjausKomponentti> hallittavat_ohjaus_komponentit = new List<Hallittava_OhjausKomponentti>();
  public List<Automaattinen_OhjausKomponentti> automaattiset_ohjaus_komponentit = new List<Automaattinen_OhjausKomponentti>();

  public VoimaVektori kokonais_ohjausvoima = new VoimaVektori();
  /// <summary>
  /// Read by Jarruttava_OhjausKomponentti to size a force that stops the character within one step.
  /// </summary>
  public float delta_time;

  public Peliukkelin_Liikkeen_Hallitsija peliukkelin_liikkeen_hallitsija;



  public Peliukkelin_Ohjausvoiman_Hallitsija(Peliukkelin_Liikkeen_Hallitsija p_peliukkelin_liikkeen_hallitsija){
    peliukkelin_liikkeen_hallitsija = p_peliukkelin_liikkeen_hallitsija;
  }



  // The total starts from the controllable forces; the character faces the way its x control is steered.
  public void LaskeHallittavatOhjausVoimat(){
    // Without this reset the forces of earlier steps would add up.
    kokonais_ohjausvoima.Nollaa();
    hallittavat_ohjaus_komponentit.ForEach(delegate(Hallittava_OhjausKomponentti obj) {
      obj.Saada_ohjausvoimaa();
      // Only the x component turns the character, and only while it is steered, so a character
      // standing still keeps its facing.
      if(obj.suunta_parametrit.suunta_komponentti == VoimaVektori.SuuntaParametrit.suunta_x && obj.ohjaus_elementti.ohjataanko){
        peliukkelin_liikkeen_hallitsija.KaannaUkkeli(obj.ohjaus_elementti.positiivinen_ohjaus.painettu ? Vector2.right : -Vector2.right);
      }
    });
  }

  public void Laske_ja_AsetaOhjausvoima(){
    peliukkelin_liikkeen_hallitsija.PaivitaNopeus();
    LaskeHallittavatOhjausVoimat();
    automaattiset_ohjaus_komponentit.ForEach(obj => obj.Saada_ohjausvoimaa());

    if(peliukkelin_liikkeen_hallitsija.lisaa_putoamiskiihtyvyys_manuaalisesti_ohjaukseen){
      // Gravity times mass gives a force. With gravity at -9.81 and a mass of 2, this adds -19.62
      // along positive y, which pulls the character down.
      kokonais_ohjausvoima.LisaaVektoriinArvo(new VoimaVektori.SuuntaParametrit(VoimaVektori.SuuntaParametrit.suunta_y, true), Physics.gravity.y*peliukkelin_liikkeen_hallitsija.GetMass());
    }
    kokonais_ohjausvoima.Selvita_OnkoVoimaa();

    peliukkelin_liikkeen_hallitsija.AsetaOhjausvoima(this);
  }

  public bool OnkoNopeuttaJompaankumpaanOhjausSuuntaan(VoimaVektori.SuuntaParametrit suunta_parametrit){
    return peliukkelin_liikkeen_hallitsija.current_velocity.OnkoVoimaaJompaankumpaanSuuntaan(suunta_parametrit);
  }
}
}
