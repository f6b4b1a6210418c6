using UnityEngine;



using Ohjaus;


namespace Peliukkeli_ohjaus {
/// <summary>
/// A component steered by its buttons: it gives its force in the pressed direction while the speed
/// that way is under its top speed, which follows the surface under the character.
/// </summary>
public class Hallittava_OhjausKomponentti : OhjausKomponentti
{
  public Ohjaus_elementti ohjaus_elementti;
  public float ohjausvoima;
  public AlustanMukaanMukautuvaParametri huippunopeus;



  public Hallittava_OhjausKomponentti(Vector2 p_suuntavektori, Peliukkelin_Ohjausvoiman_Hallitsija p_ohjausvoiman_hallitsija, Ohjaus_elementti p_ohjaus_elementti, float p_ohjausvoima, AlustanMukaanMukautuvaParametri p_huippunopeus)
  : base(p_suuntavektori, p_ohjausvoiman_hallitsija)
  {
    ohjaus_elementti = p_ohjaus_elementti;
    ohjausvoima = p_ohjausvoima;
    huippunopeus = p_huippunopeus;
  }



  public override void Saada_ohjausvoimaa(){
    if(!ohjaus_elementti.ohjataanko){
      return;
    }
    Peliukkelin_Liikkeen_Hallitsija liikkeen_hallitsija = ohjausvoiman_hallitsija.peliukkelin_liikkeen_hallitsija;
    // The ray starts inside the character's own collider, so it hits the surface under it.
    RaycastHit alusta;
    huippunopeus.PaivitaNykyinenArvo(Physics.Raycast(liikkeen_hallitsija.transform.position, -Vector3.up, out alusta) ? alusta.collider.gameObject.tag : "");

    VoimaVektori.SuuntaParametrit suunta = new VoimaVektori.SuuntaParametrit(suunta_parametrit.suunta_komponentti, ohjaus_elementti.positiivinen_ohjaus.painettu);
    if(liikkeen_hallitsija.current_velocity.AnnaVektorinKomponentinArvo(suunta) < huippunopeus.nykyinen_arvo){
      ohjausvoiman_hallitsija.kokonais_ohjausvoima.LisaaVektoriinArvo(suunta, ohjausvoima);
    }
  }
}
}
