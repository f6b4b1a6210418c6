/*
 * Builds a Vaihda_prefab from panel settings. The base builder makes the counter and applies the
 * shared counter-action settings, and then each panel swap rule is copied in list order.
 */
using UnityEngine;
using Level_hallinta;

namespace Target_ohjaus_Level_hallintaan {
    public class Vaihda_prefab_Hallintapaneelista_Rakentaja : Muuta_laskuria_Hallintapaneelista_Rakentaja {
        public Vaihda_prefab Rakenna (Vaihda_prefab_Parametrit_Hallintapaneeliin parametrit, GameObject maaritykset) {
            Vaihda_prefab vaihda_prefab = new Vaihda_prefab (base.RakennaLaskuri (parametrit, maaritykset));
            base.AsetaParametrit (vaihda_prefab, parametrit);

            parametrit.vaihtolista.ForEach (obj => {
                vaihda_prefab.LisaaVaihto (obj.laskurin_arvo, obj.the_prefab);
            });
            return vaihda_prefab;
        }
    }
}
