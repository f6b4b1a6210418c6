/*
 * Inspector fields hold the settings for five buttons and for the forces and top speeds of two
 * axes. Awake turns them into one control device and one force controller, whose components read
 * the device's buttons. Update refreshes the button state from the touches, and FixedUpdate then
 * works from the state most recently read. Every button reaches the device through LisaaNappula,
 * so each one is read in Update and drawn in OnGUI. The forces reach the character only through
 * the mover that Awake picks.
 */
using System.Collections.Generic;
using UnityEngine;

using Ohjaus;
using Target_ohjaus;
using Menu;

namespace Peliukkeli_ohjaus {
/// <summary>
/// Put on a character with a Rigidbody or a CharacterController, and an Animator. Awake builds its
/// control; Update runs the device, FixedUpdate the forces, OnGUI draws the buttons.
/// </summary>
public class Peliukkeli_ohjaus_Hallintapaneeli : MonoBehaviour
{
  public Button_elem_Parametrit_Hallintapaneeliin nappula_oikealle = new Button_elem_Parametrit_Hallintapaneeliin();
  public Button_elem_Parametrit_Hallintapaneeliin nappula_vasemmalle = new Button_elem_Parametrit_Hallintapaneeliin();
  public Button_elem_Parametrit_Hallintapaneeliin nappula_ylos = new Button_elem_Parametrit_Hallintapaneeliin();
  public Button_elem_Parametrit_Hallintapaneeliin nappula_alas = new Button_elem_Parametrit_Hallintapaneeliin();
  public Button_elem_Parametrit_Hallintapaneeliin nappula_ampuminen = new Button_elem_Parametrit_Hallintapaneeliin();

  public float ohjausvoima_x = 20.0f;
  public float ohjausvoima_y = 300.0f;
  public float jarrutusvoima_x = 20.0f;

  public float huippunopeus_x = 5.0f;
  public List<OhjausKomponentti.AlustanMukainenParametri> huippunopeudet_x_alustoittain = new List<OhjausKomponentti.AlustanMukainenParametri>();
  public float huippunopeus_y = 5.0f;
  public List<OhjausKomponentti.AlustanMukainenParametri> huippunopeudet_y_alustoittain = new List<OhjausKomponentti.AlustanMukainenParametri>();

  public ForDestroyingInstantiated_Parametrit_Hallintapaneeliin hyppyaani = new ForDestroyingInstantiated_Parametrit_Hallintapaneeliin();

  public Ohjaus_laite.Ohjaus_laite ohjaus_laite;
  public Peliukkelin_Liikkeen_Hallitsija liikkeen_hallitsija;
  public Peliukkeli_ohjaus peliukkeli_ohjaus;
  public Button_elem ampumis_nappula;



  /// <summary>
  /// A CharacterController is used whenever one is present, even if a Rigidbody is also attached;
  /// the Rigidbody mover is made only when no CharacterController is found.
  /// </summary>
  void Awake(){
    CharacterController character_controller = GetComponent<CharacterController>();
    if(character_controller != null){
      liikkeen_hallitsija = new Peliukkelin_Liikkeen_Hallitsija_CharacterControllerilla(character_controller);
    }else{
      liikkeen_hallitsija = new Peliukkelin_Liikkeen_Hallitsija_Rigidbodylla(GetComponent<Rigidbody>());
    }
    Peliukkelin_Ohjausvoiman_Hallitsija ohjausvoiman_hallitsija = new Peliukkelin_Ohjausvoiman_Hallitsija(liikkeen_hallitsija);

    ohjaus_laite = new Ohjaus_laite.Ohjaus_laite();
    Button_elem_Hallintapaneelista_Rakentaja rakentaja = new Button_elem_Hallintapaneelista_Rakentaja();
    // The first button of each pair is its positive direction, right for x and up for y, because
    // the components push and turn the character that way while positiivinen_ohjaus is pressed.
    Ohjaus_elementti ohjaus_x = new Ohjaus_elementti(ohjaus_laite.LisaaNappula(rakentaja.Rakenna(nappula_oikealle)), ohjaus_laite.LisaaNappula(rakentaja.Rakenna(nappula_vasemmalle)));
    Ohjaus_elementti ohjaus_y = new Ohjaus_elementti(ohjaus_laite.LisaaNappula(rakentaja.Rakenna(nappula_ylos)), ohjaus_laite.LisaaNappula(rakentaja.Rakenna(nappula_alas)));
    // The shooting button is read and drawn with the others, but no force component here reads it;
    // it is kept in ampumis_nappula.
    ampumis_nappula = ohjaus_laite.LisaaNappula(rakentaja.Rakenna(nappula_ampuminen));

    // The x and y components get their own top speeds, each a default plus a per-surface list, and
    // each step the component picks a value by the tag under the character. The step forces differ
    // a lot: 20 for x and 300 for y by default.
    ohjausvoiman_hallitsija.hallittavat_ohjaus_komponentit.Add(new Hallittava_OhjausKomponentti(Vector2.right, ohjausvoiman_hallitsija, ohjaus_x, ohjausvoima_x, new OhjausKomponentti.AlustanMukaanMukautuvaParametri(huippunopeus_x, huippunopeudet_x_alustoittain)));
    ohjausvoiman_hallitsija.hallittavat_ohjaus_komponentit.Add(new Hallittava_OhjausKomponentti(Vector2.up, ohjausvoiman_hallitsija, ohjaus_y, ohjausvoima_y, new OhjausKomponentti.AlustanMukaanMukautuvaParametri(huippunopeus_y, huippunopeudet_y_alustoittain)));
    // bound to the x component above, so built after it
    ohjausvoiman_hallitsija.automaattiset_ohjaus_komponentit.Add(new Jarruttava_OhjausKomponentti(Vector2.right, ohjausvoiman_hallitsija, jarrutusvoima_x));

    // The jump sound's settings are built here into the object that Animator_ParametersHandling
    // instantiates when Direction turns to 3.
    peliukkeli_ohjaus = new Peliukkeli_ohjaus(ohjaus_laite, ohjausvoiman_hallitsija, GetComponent<Animator>(), new ForDestroyingInstantiated_Hallintapaneelista_Rakentaja().Rakenna(hyppyaani));
  }

  void Update(){
    ohjaus_laite.Paivita();
  }

  /// <summary>
  /// Forces are worked out once per physics step, with that step's fixed length.
  /// </summary>
  void FixedUpdate(){
    peliukkeli_ohjaus.Laske_ja_AsetaOhjausvoima(Time.fixedDeltaTime);
  }

  /// <summary>
  /// OnGUI can run several times a frame; drawing only reads button state, so repeats change
  /// nothing.
  /// </summary>
  void OnGUI(){
    ohjaus_laite.Piirra();
  }
}
}
