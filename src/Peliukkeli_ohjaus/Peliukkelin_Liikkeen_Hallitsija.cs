using UnityEngine;



using Ohjaus_2D;


namespace Peliukkeli_ohjaus {
/// <summary>
/// Base of the movers: the force controller hands them the total force each physics step.
/// </summary>
public abstract class Peliukkelin_Liikkeen_Hallitsija
{
  public Transform transform;

  // the force controller adds gravity into the force when this is set
  public bool lisaa_putoamiskiihtyvyys_manuaalisesti_ohjaukseen = false;
  public VoimaVektori current_velocity = new VoimaVektori();
  // raised per axis when a collision on that axis has ended
  public bool[] tormays_loppui = new bool[2];
  // 1 faces right, -1 left
  public int ukkelin_suunta = 1;



  public Peliukkelin_Liikkeen_Hallitsija(Transform p_transform){
    transform = p_transform;
  }

  public abstract void AsetaOhjausvoima(Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija);
  public abstract float GetMass();
  public abstract Vector2 GetVelocity();
  public abstract bool IsGrounded();
  public abstract bool IsGrounded2();

  public void PaivitaNopeus(){
    current_velocity.Nollaa();
    current_velocity.Aseta(GetVelocity());
    current_velocity.Selvita_OnkoVoimaa();
  }

  // turns the character to face along suunta.x; transform.right shows the way it faces
  public void KaannaUkkeli(Vector2 suunta){
    if(suunta.x != 0.0f){
      ukkelin_suunta = suunta.x > 0.0f ? 1 : -1;
      transform.rotation = Quaternion.Euler(0.0f, ukkelin_suunta > 0 ? 0.0f : 180.0f, 0.0f);
    }
  }
}
}
