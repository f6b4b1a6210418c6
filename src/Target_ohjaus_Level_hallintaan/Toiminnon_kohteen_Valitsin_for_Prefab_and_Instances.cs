using UnityEngine;
using Level_hallinta;

namespace Target_ohjaus_Level_hallintaan {
    // Tämä mahdollistaa sen, että editorin hallintapaneelissa kaikissa kaikissa kategorioissahan levelin GUI:n valikossa voidaan valita kaikki halutut laskurit,
    // mutta ne jotka näytetään editorissa valitettavassa kategoriassa määräytyvät Valitsin-arvon kautta!
    // (Epäsuorasti, koska levelin gui tietää, että editori lähettää alla olevan tyyppiset Valitsin-olion)
    [System.Serializable]
    public class Toiminnon_kohteen_Valitsin_for_Prefab_and_Instances : Toiminnon_kohteen_Valitsin_Kaikille {
        [System.Serializable]
        public enum Tyyppilista2 {
            Valitse_listasta_1,
            Vaihda_prefab
        }
        public Tyyppilista2 tyyppilista2;
    }
}
