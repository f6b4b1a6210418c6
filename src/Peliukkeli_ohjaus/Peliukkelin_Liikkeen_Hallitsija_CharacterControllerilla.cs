/*
 * Moves a character through Unity's CharacterController by building a per-step displacement. For
 * each axis it takes the controller's velocity times the time step, adds force times the squared
 * time step, and then cuts components that push into a wall, ceiling or floor. Collision flags
 * from the last Move set tormays_x and tormays_y, and when contact ends the matching
 * tormays_loppui entry is raised. Mass is fixed at 1, so the control force acts directly as an
 * acceleration.
 */
using UnityEngine;



using Ohjaus_2D;


namespace Peliukkeli_ohjaus {
public class Peliukkelin_Liikkeen_Hallitsija_CharacterControllerilla : Peliukkelin_Liikkeen_Hallitsija
{

  
  public CharacterController character_controller;
  /// <summary>
  /// Index 0 is positive x and index 1 is positive y, so LisaaVektoriinArvo adds values without
  /// flipping them.
  /// </summary>
  public VoimaVektori.SuuntaParametrit[] suunta_parametrit;

  public bool tormays_x = false;
  public bool tormays_y = false;
  public VoimaVektori motion = new VoimaVektori();
  



  // constructors
  public Peliukkelin_Liikkeen_Hallitsija_CharacterControllerilla(CharacterController p_character_controller)
  : base(p_character_controller.transform)
  {
    character_controller = p_character_controller;

    // CharacterController applies no gravity of its own, so this flag is set for this backend.
    lisaa_putoamiskiihtyvyys_manuaalisesti_ohjaukseen = true;

    suunta_parametrit = new VoimaVektori.SuuntaParametrit[2];
    suunta_parametrit[0] = new VoimaVektori.SuuntaParametrit(VoimaVektori.SuuntaParametrit.suunta_x, true);
    suunta_parametrit[1] = new VoimaVektori.SuuntaParametrit(VoimaVektori.SuuntaParametrit.suunta_y, true);
  }



  // functions
  public override void AsetaOhjausvoima(Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija){

    // An axis with no current velocity starts from zero displacement. The value itself comes from
    // the controller's velocity: for example, x velocity 4 with delta_time 0.02 gives 0.08.
    if(current_velocity.on_voimaa[VoimaVektori.SuuntaParametrit.suunta_x]){
      motion.Aseta(character_controller.velocity.x*ohjausvoiman_hallitsija.delta_time, VoimaVektori.SuuntaParametrit.suunta_x);
    }else{
      motion.Aseta(0.0f, VoimaVektori.SuuntaParametrit.suunta_x);
    }

    if(current_velocity.on_voimaa[VoimaVektori.SuuntaParametrit.suunta_y]){
      motion.Aseta(character_controller.velocity.y*ohjausvoiman_hallitsija.delta_time, VoimaVektori.SuuntaParametrit.suunta_y);
    }else{
      motion.Aseta(0.0f, VoimaVektori.SuuntaParametrit.suunta_y);
    }
    
    // Acceleration is added before the collision cut, so force pushing into a wall is cancelled
    // too.
    LisaaKiihdytysTekija(ohjausvoiman_hallitsija, suunta_parametrit[0]);
    LisaaKiihdytysTekija(ohjausvoiman_hallitsija, suunta_parametrit[1]);
    
    LisaaTormayslippujenVaikutus_Suunnassa_x(suunta_parametrit[0]);
    LisaaTormayslippujenVaikutus_Suunnassa_y(suunta_parametrit[1]);
    

    // z = 0 keeps movement in the side-view plane.
    character_controller.Move(motion.Convert_to_Vector3());
  }
  public void LisaaKiihdytysTekija(Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija, VoimaVektori.SuuntaParametrit suuntaparametrit){
    if(ohjausvoiman_hallitsija.kokonais_ohjausvoima.on_voimaa[suuntaparametrit.suunta_komponentti]){
      // Example: a force of -9.81 with delta_time 0.02 adds -9.81 × 0.0004 = -0.003924.
      motion.LisaaVektoriinArvo(suuntaparametrit, ohjausvoiman_hallitsija.kokonais_ohjausvoima.voima[suuntaparametrit.suunta_komponentti]*Mathf.Pow(ohjausvoiman_hallitsija.delta_time, 2.0f));
    }
  }
  public void LisaaTormayslippujenVaikutus_Suunnassa_x(VoimaVektori.SuuntaParametrit suuntaparametrit){
    // Motion is cut only when it still pushes the same way as the velocity into the wall.
    if((character_controller.collisionFlags & CollisionFlags.Sides) == CollisionFlags.Sides){
      // Zero x velocity leaves the motion untouched even while touching a side.
      if(character_controller.velocity.x>0.0f){
        if(motion.voima[VoimaVektori.SuuntaParametrit.suunta_x]>0.0f){
          motion.AsetaVektoriinArvo(suuntaparametrit, 0.0f);

          tormays_x = true;
        }else{
        }
      }else if(character_controller.velocity.x<0.0f){
        if(motion.voima[VoimaVektori.SuuntaParametrit.suunta_x]<0.0f){
          motion.AsetaVektoriinArvo(suuntaparametrit, 0.0f);

          tormays_x = true;
        }else{
        }
      }
      

      
    }else{
      // tormays_loppui is set only on the step when contact ends, and it is not cleared here.
      if(tormays_x){
        tormays_loppui[VoimaVektori.SuuntaParametrit.suunta_x] = true;
        
        tormays_x = false;
      }
    }
  }
  public void LisaaTormayslippujenVaikutus_Suunnassa_y(VoimaVektori.SuuntaParametrit suuntaparametrit){
    // Upward motion into a ceiling is cancelled.
    if((character_controller.collisionFlags & CollisionFlags.Above) == CollisionFlags.Above){
      if(character_controller.velocity.y>0.0f){
        if(motion.voima[VoimaVektori.SuuntaParametrit.suunta_y]>0.0f){
          motion.AsetaVektoriinArvo(suuntaparametrit, 0.0f);

          tormays_y = true;
        }else{
        }
      }


    }else if((character_controller.collisionFlags & CollisionFlags.Below) == CollisionFlags.Below){
      // Downward motion onto the floor is zeroed only while the velocity is also downward.
      if(character_controller.velocity.y<0.0f){
        if(motion.voima[VoimaVektori.SuuntaParametrit.suunta_y]<0.0f){
          motion.AsetaVektoriinArvo(suuntaparametrit, 0.0f);

          tormays_y = true;
        }
      }
    }else{
      // The y contact ends only when neither the ceiling nor the floor is touched.
      if(tormays_y){
        tormays_loppui[VoimaVektori.SuuntaParametrit.suunta_y] = true;
        
        tormays_y = false;
      }
    }
  
  }

  public override float GetMass(){
    return 1.0f;
  }
  public override Vector2 GetVelocity(){
    return Ohjattava_2D.Convert_to_Vector2(character_controller.velocity);
  }
  public override bool IsGrounded(){
    return character_controller.isGrounded;
  }

  /// <summary>
  /// Unlike IsGrounded, this returns false instead of dereferencing when no controller is set.
  /// </summary>
  public override bool IsGrounded2(){
    if(character_controller != null){
      return character_controller.isGrounded;
    }else{
      return false;
    }
  }
}
}
