/*
 * Turns inspector settings into a counter and an action that changes it: RakennaLaskuri makes a
 * Laskuri at the set start value, and AsetaParametrit copies the step onto a Muuta_laskuria.
 */
using UnityEngine;

namespace Level_hallinta {
    [System.Serializable]
    public class Toiminnon_kohteen_Valitsin { }

    [System.Serializable]
    public class Muuta_laskuria_Parametrit_Hallintapaneeliin {
        public int laskurin_alkuarvo;
        /// <summary>
        /// Added to the counter each time the action runs, so -1 counts down by one.
        /// </summary>
        public int muutos = 1;
    }

    public class Muuta_laskuria_Hallintapaneelista_Rakentaja {
        public Laskuri RakennaLaskuri (Muuta_laskuria_Parametrit_Hallintapaneeliin parametrit, GameObject maaritykset) {
            return new Laskuri (parametrit.laskurin_alkuarvo);
        }

        public void AsetaParametrit (Muuta_laskuria toiminto, Muuta_laskuria_Parametrit_Hallintapaneeliin parametrit) {
            toiminto.muutos = parametrit.muutos;
        }
    }
}
