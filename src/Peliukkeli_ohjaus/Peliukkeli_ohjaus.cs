/*
 * Player character control driven by a control device. Each SuoritaToiminnot call has the force
 * manager compute the controllable forces and then updates the animator parameters.
 * Laske_ja_AsetaOhjausvoima hands a time step to the manager and applies the force as a separate
 * call. The animator direction becomes 3 after the character has been airborne for a little over
 * 0.1 s. On the ground it is 0 or 1, depending on x speed and x input.
 */
using UnityEngine;

using Ohjaus_2D;
using Target_ohjaus;
using Menu;
using Ohjaus_laite;

namespace Peliukkeli_ohjaus {
public class Peliukkeli_ohjaus : Ohjauslaitteen_Kayttaja
{



    public Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija;
    public Hallittava_OhjausKomponentti x_suuntainen_ohjauskomponentti;

    public Animator_ParametersHandling animator_parametershandling;



    // start time when not grounded
    float start_time_not_grounded = 0.0f;


    
    // CONSTRUCTOR
    public Peliukkeli_ohjaus(Ohjaus_laite.Ohjaus_laite p_ohjaus_laite, Peliukkelin_Ohjausvoiman_Hallitsija p_ohjausvoiman_hallitsija, Animator p_animator, ForDestroyingInstantiated p_hyppyaani)
    : base(p_ohjaus_laite)
    {
      ohjausvoiman_hallitsija = p_ohjausvoiman_hallitsija;
      // Takes the first component on the x axis, whatever its sign.
      x_suuntainen_ohjauskomponentti = ohjausvoiman_hallitsija.hallittavat_ohjaus_komponentit.Find(obj => obj.suunta_parametrit.suunta_komponentti == VoimaVektori.SuuntaParametrit.suunta_x);
      
      animator_parametershandling = new Animator_ParametersHandling(p_animator, p_hyppyaani);
    }



    // ToString
    public override string ToString()
    {
      return "[Peliukkeli_ohjaus]";
    }
    


    // Override: SuoritaToiminnot
    public override void SuoritaToiminnot(){
      ohjausvoiman_hallitsija.LaskeHallittavatOhjausVoimat();

      MaaritaAnimatorParametrit_ja_AsetaNe();
    }


    // Lasketaan ja asetetaan ohjausvoima
    public void Laske_ja_AsetaOhjausvoima(float delta_time){
      // The time step must be stored before the call, because the movement backends read
      // delta_time from the manager.
      ohjausvoiman_hallitsija.delta_time = delta_time;
      ohjausvoiman_hallitsija.Laske_ja_AsetaOhjausvoima();
    }
    
    public void MaaritaAnimatorParametrit_ja_AsetaNe(){
      VoimaVektori.SuuntaParametrit suunta_parametrit = new VoimaVektori.SuuntaParametrit(VoimaVektori.SuuntaParametrit.suunta_x, true);
      
      if(!ohjausvoiman_hallitsija.peliukkelin_liikkeen_hallitsija.IsGrounded2()){
        // annetaan aikaa vivahteelle, jossa jarrutusnopeudet voivat klikata
        if(Time.time-start_time_not_grounded>0.1f){
          animator_parametershandling.Direction=3;
        }
      }else{
        // The timer resets on every grounded update, so airborne time counts from the last
        // grounded frame. For example, leaving the ground at 5.0 s shows direction 3 only after
        // 5.1 s.
        start_time_not_grounded = Time.time;
        // Direction is 0 when there is no x speed or the x control is not active, otherwise 1.
        if(!ohjausvoiman_hallitsija.OnkoNopeuttaJompaankumpaanOhjausSuuntaan(suunta_parametrit) || !x_suuntainen_ohjauskomponentti.ohjaus_elementti.ohjataanko){
          animator_parametershandling.Direction=0;
        }else{
          animator_parametershandling.Direction=1;
        }
      }
      
      // Aseta animator parametrit
      animator_parametershandling.AsetaParametrit();
    }
    


}
}
