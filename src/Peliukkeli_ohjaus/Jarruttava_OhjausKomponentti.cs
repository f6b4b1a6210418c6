using UnityEngine;



namespace Peliukkeli_ohjaus {
/// <summary>
/// Brakes its axis while the bound controllable component is not steered, never past standstill.
/// </summary>
public class Jarruttava_OhjausKomponentti : Automaattinen_OhjausKomponentti
{
  public float jarrutusvoima;



  public Jarruttava_OhjausKomponentti(Vector2 p_suuntavektori, Peliukkelin_Ohjausvoiman_Hallitsija p_ohjausvoiman_hallitsija, float p_jarrutusvoima)
  : base(p_suuntavektori, p_ohjausvoiman_hallitsija)
  {
    jarrutusvoima = p_jarrutusvoima;
  }



  public override void Saada_ohjausvoimaa(){
    if(hallittava_ohjauskomponentti != null && hallittava_ohjauskomponentti.ohjaus_elementti.ohjataanko){
      return;
    }
    Peliukkelin_Liikkeen_Hallitsija liikkeen_hallitsija = ohjausvoiman_hallitsija.peliukkelin_liikkeen_hallitsija;
    float nopeus = liikkeen_hallitsija.current_velocity.voima[suunta_parametrit.suunta_komponentti];
    // the force that stops the character within this step
    float pysayttava_voima = Mathf.Abs(nopeus)*liikkeen_hallitsija.GetMass()/ohjausvoiman_hallitsija.delta_time;

    ohjausvoiman_hallitsija.kokonais_ohjausvoima.LisaaVektoriinArvo(suunta_parametrit, -Mathf.Sign(nopeus)*Mathf.Min(jarrutusvoima, pysayttava_voima));
  }
}
}
