/*
 * Automatic control component that, when built, picks from the manager's controllable components
 * one lying on its own axis.
 */
using UnityEngine;



using Ohjaus_2D;


namespace Peliukkeli_ohjaus {
public abstract class Automaattinen_OhjausKomponentti : OhjausKomponentti
{
  public Hallittava_OhjausKomponentti hallittava_ohjauskomponentti = null;



  public Automaattinen_OhjausKomponentti(Vector2 p_suuntavektori, Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija)
  : base(p_suuntavektori, ohjausvoiman_hallitsija)
  {
    // The sign is ignored, so with several matches the last one wins, and with none the field
    // stays null.
    ohjausvoiman_hallitsija.hallittavat_ohjaus_komponentit.ForEach(delegate(Hallittava_OhjausKomponentti obj) {
      if(obj.OnkoSamanSuuntainen_OhjausKomponentti(this, false)){

        hallittava_ohjauskomponentti = obj;
        
      }
    });
    

  }

}
}
