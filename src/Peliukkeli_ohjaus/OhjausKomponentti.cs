/*
 * Control components get an axis and a sign from a 2D direction vector, attach to a force manager
 * and can compare their axes with one another. A nested pair of classes picks a parameter value by
 * the tag of the surface underneath: PaivitaNykyinenArvo looks the tag up in a list and falls back
 * to the default when the tag is absent.
 */
using System.Collections.Generic;
using UnityEngine;
using System;



using Ohjaus_2D;


namespace Peliukkeli_ohjaus {
public abstract class OhjausKomponentti_Vanhin
{

  public VoimaVektori.SuuntaParametrit suunta_parametrit;


  // constructors
  public OhjausKomponentti_Vanhin(VoimaVektori.SuuntaParametrit p_suunta_parametrit){
    suunta_parametrit = p_suunta_parametrit;
  }
  /// <summary>
  /// Only one nonzero component is expected. (-2,0) gives negative x. (0,0) gives negative y,
  /// because y is not above zero. A diagonal such as (1,1) logs an error and keeps the initial
  /// positive x.
  /// </summary>
  public OhjausKomponentti_Vanhin(Vector2 p_suuntavektori){
    uint suuntakomponentti = VoimaVektori.SuuntaParametrit.suunta_x;
    bool positiivinen = true;
    if(p_suuntavektori.x != 0.0f && p_suuntavektori.y != 0.0f){
      Debug.LogError("OhjausKomponentti: suuntavektorin on oltava x- tai y-suuntainen!");
    }else{
      if(p_suuntavektori.x != 0.0f){
        suuntakomponentti = VoimaVektori.SuuntaParametrit.suunta_x;
        if(p_suuntavektori.x>0.0f){
          positiivinen = true;
        }else{
          positiivinen = false;
        }
      }else{
        suuntakomponentti = VoimaVektori.SuuntaParametrit.suunta_y;
        if(p_suuntavektori.y>0.0f){
          positiivinen = true;
        }else{
          positiivinen = false;
        }
      }
    }

    suunta_parametrit = new VoimaVektori.SuuntaParametrit(suuntakomponentti, positiivinen);
  }

}



public abstract class OhjausKomponentti: OhjausKomponentti_Vanhin
{
  public Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija;


  public abstract void Saada_ohjausvoimaa();

  public OhjausKomponentti(Vector2 p_suuntavektori, Peliukkelin_Ohjausvoiman_Hallitsija p_ohjausvoiman_hallitsija)
  :base(p_suuntavektori)
  {
    ohjausvoiman_hallitsija = p_ohjausvoiman_hallitsija;
  }


  /// <summary>
  /// The axes must match. The sign is compared only when huomioi_suunta is true, so with false an
  /// upward and a downward component count as the same.
  /// </summary>
  public bool OnkoSamanSuuntainen_OhjausKomponentti(OhjausKomponentti ohjaus_komponentti, bool huomioi_suunta){
    bool onko_saman_suuntainen = true;
    if(suunta_parametrit.suunta_komponentti != ohjaus_komponentti.suunta_parametrit.suunta_komponentti){
      onko_saman_suuntainen = false;
    }
    if(huomioi_suunta){
      if(suunta_parametrit.positiivinen != ohjaus_komponentti.suunta_parametrit.positiivinen){
        onko_saman_suuntainen = false;
      }
    }

    return onko_saman_suuntainen;
  }

    [System.Serializable]
    public class AlustanMukainenParametri{

      public string alustan_tag;

      public float  parametrin_arvo;


      public AlustanMukainenParametri(string p_alustan_tag, float p_parametrin_arvo){
        alustan_tag     = p_alustan_tag;
        parametrin_arvo = p_parametrin_arvo;
      }


    }
    public class AlustanMukaanMukautuvaParametri{

      public float oletus_arvo;

      // oletusarvon kanssa nykyinen arvo on alussa sama
      public float nykyinen_arvo;


      /// <summary>
      /// The list may hold duplicate tags. The given list reference is stored as it is.
      /// </summary>
      public List<AlustanMukainenParametri> alustan_mukaiset_arvot;
      public AlustanMukaanMukautuvaParametri(float p_oletus_arvo, List<AlustanMukainenParametri> p_alustan_mukaiset_arvot){

        oletus_arvo   = p_oletus_arvo;
        nykyinen_arvo = oletus_arvo;

        alustan_mukaiset_arvot = p_alustan_mukaiset_arvot;

      }



      public void PaivitaNykyinenArvo(string p_alustan_tag){

        // The first entry whose tag compares equal under string.CompareTo is used, and any later
        // duplicates are ignored.
        AlustanMukainenParametri alustan_mukainen_parametri = alustan_mukaiset_arvot.Find(obj => p_alustan_tag.CompareTo(obj.alustan_tag) == 0);
        
        // An unknown tag resets the value to the default, so a value from an earlier surface does
        // not linger.
        if(alustan_mukainen_parametri == null){
          
          nykyinen_arvo = oletus_arvo;

        }else{
          nykyinen_arvo = alustan_mukainen_parametri.parametrin_arvo;
        }
      }

    }

}
}
