/*
 * Movement backend over a Rigidbody: each call passes the manager's total control force to
 * AddForce, and mass and velocity are read from the body. Both grounded checks report true
 * unconditionally.
 */
using UnityEngine;

using Ohjaus_2D;


namespace Peliukkeli_ohjaus {
public class Peliukkelin_Liikkeen_Hallitsija_Rigidbodylla : Peliukkelin_Liikkeen_Hallitsija
{

  
  public Rigidbody rigidbody;



  // constructors
  public  Peliukkelin_Liikkeen_Hallitsija_Rigidbodylla(Rigidbody p_rigidbody)
  : base(p_rigidbody.transform)
  {
    rigidbody = p_rigidbody;
  }



  // functions
  public override void AsetaOhjausvoima(Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija){
    // z is 0, so the force stays in the x-y plane.
    rigidbody.AddForce(ohjausvoiman_hallitsija.kokonais_ohjausvoima.Convert_to_Vector3());
  }
  public override float GetMass(){
    return rigidbody.mass;
  }
  public override Vector2 GetVelocity(){
    return Ohjattava_2D.Convert_to_Vector2(rigidbody.velocity);
  }
  public override bool IsGrounded(){
    return true;
  }

  public override bool IsGrounded2(){
    return true;
  }
}
}
