/*
 * Adds nothing to Toiminnon_kohteen_Valitsin and serves as a separate serializable type.
 */
using UnityEngine;
using Level_hallinta;

namespace Target_ohjaus_Level_hallintaan {
    [System.Serializable]
    public class Toiminnon_kohteen_Valitsin_Kaikille : Toiminnon_kohteen_Valitsin { }

}
