/*
 * A two-component float vector used for both forces and displacements, indexed by
 * SuuntaParametrit.suunta_x (0) and suunta_y (1). Alongside the values it keeps per-axis flags for
 * whether a component is nonzero and for its sign, and only Selvita_OnkoVoimaa refreshes them.
 * Direction-aware helpers add, read and test components using the sign held in a SuuntaParametrit.
 */
using UnityEngine;

namespace Peliukkeli_ohjaus {
public class VoimaVektori
{


  
  // Voima
  public float[] voima = new float[2];
  

  public bool[] on_voimaa = new bool[2];
  public bool[] voima_on_positiivinen = new bool[2];

  



  // constructors
  public VoimaVektori(){
    Nollaa();
  }
  /// <summary>
  /// These constructors leave on_voimaa false, so Selvita_OnkoVoimaa must run before the direction
  /// tests.
  /// </summary>
  public VoimaVektori(float x, float y){
    voima[0] = x;
    voima[1] = y;
  }
  public VoimaVektori(Vector2 voimavektori){
    voima[0] = voimavektori.x;
    voima[1] = voimavektori.y;
  }

  // functions
  public void Nollaa(){
    voima[0] = 0.0f;
    voima[1] = 0.0f;
    
    // The sign flags are kept, so they stay stale until the next nonzero value.
    on_voimaa[0] = false;
    on_voimaa[1] = false;

  }


  /// <summary>
  /// Flags are only ever set to true here, so a component that returns to zero keeps on_voimaa true
  /// until Nollaa.
  /// </summary>
  public void Selvita_OnkoVoimaa(){
    if(voima[0] != 0.0f){
      on_voimaa[0] = true;
      if(voima[0]>0.0f){
        voima_on_positiivinen[0] = true;
      }else{
        voima_on_positiivinen[0] = false;
      }
    }
    if(voima[1] != 0.0f){
      on_voimaa[1] = true;
      if(voima[1]>0.0f){
        voima_on_positiivinen[1] = true;
      }else{
        voima_on_positiivinen[1] = false;
      }
    }
  }


  public Vector2 Convert_to_Vector2(){
    return new Vector2(voima[0], voima[1]);
  }
  public Vector3 Convert_to_Vector3(){
    return new Vector3(voima[0], voima[1], 0.0f);
  }

  // asettaa vektorin x ja y -komponentit
  public void Aseta(Vector2 vektori){
    voima[0] = vektori.x;
    voima[1] = vektori.y;
  }
  public void Aseta(Vector3 vektori){
    voima[0] = vektori.x;
    voima[1] = vektori.y;
  }
  // asettaa vektorin x ja y -komponentit toisesta vektoriarvosta
  public void Aseta(VoimaVektori vektori){
    voima[0] = vektori.voima[0];
    voima[1] = vektori.voima[1];
  }

  // Aseta vektorin määrätty komponentti määrätyn arvon mukaan
  public void Aseta(float arvo, uint suunta){
    // suunta must be 0 or 1, since any other index is out of range of the two-element array.
    voima[suunta] = arvo;
  }
  // Aseta vektorin määrätty komponentti määrätyn arvon mukaan
  public void AsetaVektoriinArvo(SuuntaParametrit suunta_parametrit, float arvo){
    voima[suunta_parametrit.suunta_komponentti] = arvo;
  }
  
  // lisää vektorin määrättyyn komponenttiin määrätyn arvon
  public void LisaaVektoriinArvo(SuuntaParametrit suunta_parametrit, float arvo){
    // With a negative direction the value is subtracted: adding 3 toward negative x to 1 gives -2.
    if(suunta_parametrit.positiivinen){
      voima[suunta_parametrit.suunta_komponentti] += arvo;
    }else{
      voima[suunta_parametrit.suunta_komponentti] -= arvo;
    }
  }
  
  public float AnnaVektorinKomponentinArvo(SuuntaParametrit suunta_parametrit){
    // Reading is relative to the sign: an x value of -2 read toward negative x returns 2.
    if(suunta_parametrit.positiivinen){
      return voima[suunta_parametrit.suunta_komponentti];
    }else{
      return -voima[suunta_parametrit.suunta_komponentti];
    }
  }

  // Onko voimaa määrättyyn suuntaan
  public bool OnkoVoimaaSuuntaan(SuuntaParametrit suunta_parametrit){
    if(on_voimaa[suunta_parametrit.suunta_komponentti]){
      // The test relies on the flags, not on voima, so values set since the last
      // Selvita_OnkoVoimaa are not seen.
      if(voima_on_positiivinen[suunta_parametrit.suunta_komponentti] == suunta_parametrit.positiivinen){
        return true;
      }
    }
    return false;
  }

  // Onko voimaa jompaankumpaan suuntaan
  public bool OnkoVoimaaJompaankumpaanSuuntaan(SuuntaParametrit suunta_parametrit){
    if(on_voimaa[suunta_parametrit.suunta_komponentti]){
      return true;
    }
    return false;
  }
  





  public class SuuntaParametrit
  {
    public const uint suunta_x = 0;
    public const uint suunta_y = 1;

    public uint suunta_komponentti;
    public bool positiivinen;

    public SuuntaParametrit(uint p_suunta_komponentti, bool p_positiivinen){
      suunta_komponentti = p_suunta_komponentti;
      positiivinen = p_positiivinen;
    }
  }



}


}
