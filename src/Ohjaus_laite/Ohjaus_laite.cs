using System.Collections.Generic;
using UnityEngine;

using Menu;

namespace Ohjaus_laite {
/// <summary>
/// The on-screen control device: each frame its buttons read the touches, then its users act.
/// </summary>
public class Ohjaus_laite
{
  public List<Button_elem> nappulat = new List<Button_elem>();
  public List<Ohjauslaitteen_Kayttaja> kayttajat = new List<Ohjauslaitteen_Kayttaja>();

  public Button_elem LisaaNappula(Button_elem nappula){
    nappulat.Add(nappula);
    return nappula;
  }

  public void Paivita(){
    nappulat.ForEach(obj => obj.LueKosketukset(Input.touches));
    kayttajat.ForEach(obj => obj.SuoritaToiminnot());
  }

  public void Piirra(){
    nappulat.ForEach(obj => obj.Piirra());
  }
}



public abstract class Ohjauslaitteen_Kayttaja
{
  public Ohjaus_laite ohjaus_laite;

  public Ohjauslaitteen_Kayttaja(Ohjaus_laite p_ohjaus_laite){
    ohjaus_laite = p_ohjaus_laite;
    ohjaus_laite.kayttajat.Add(this);
  }

  public abstract void SuoritaToiminnot();
}



/// <summary>
/// Presses a button as a touch would: off to on is Began, on to on Stationary and on to off
/// Ended, and the button is pressed only in the phases it accepts.
/// </summary>
public class VirtuaalisenNappulan_PainajaApuri
{
  public Button_elem nappula;
  public bool tila = false;

  public VirtuaalisenNappulan_PainajaApuri(Button_elem p_nappula){
    nappula = p_nappula;
  }

  public void AsetaUusiTila(bool uusi_tila){
    if(tila || uusi_tila){
      nappula.virtuaalinen_vaihe = tila ? (uusi_tila ? TouchPhase.Stationary : TouchPhase.Ended) : TouchPhase.Began;
    }else{
      nappula.virtuaalinen_vaihe = null;
    }
    nappula.virtuaalisen_vaiheen_aika = Time.time;
    tila = uusi_tila;
  }
}
}
