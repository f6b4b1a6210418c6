/*
 * Serializable panel data for Vaihda_prefab, listing the counter value and prefab pairs that the
 * builder copies into runtime swap rules.
 */
using UnityEngine;
using System.Collections.Generic;
using Level_hallinta;

namespace Target_ohjaus_Level_hallintaan {
    [System.Serializable]
    public class Vaihda_prefab_Parametrit_Hallintapaneeliin : Muuta_laskuria_Parametrit_Hallintapaneeliin {

        
        [System.Serializable]
        public class Prefabin_vaihto_laskurin_arvolla {
            public int laskurin_arvo;
            public GameObject the_prefab;
        }
        public List<Prefabin_vaihto_laskurin_arvolla> vaihtolista;
    }
}
