using UnityEngine;

using Menu;

namespace Ohjaus {
/// <summary>
/// The two buttons of one axis: positive and negative direction.
/// </summary>
public class Ohjaus_elementti
{
  public Button_elem positiivinen_ohjaus;
  public Button_elem negatiivinen_ohjaus;

  public Ohjaus_elementti(Button_elem p_positiivinen_ohjaus, Button_elem p_negatiivinen_ohjaus){
    positiivinen_ohjaus = p_positiivinen_ohjaus;
    negatiivinen_ohjaus = p_negatiivinen_ohjaus;
  }

  // steered while either button is pressed
  public bool ohjataanko {
    get { return positiivinen_ohjaus.painettu || negatiivinen_ohjaus.painettu; }
  }
}
}
