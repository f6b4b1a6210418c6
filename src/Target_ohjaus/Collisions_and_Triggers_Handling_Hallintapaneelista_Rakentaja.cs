/*
 * Turns panel settings for one collision rule into a Collisions_and_Triggers_Handling object and
 * adds it to Target_ohjaus.Instance.collisions_and_Triggers_Handlers. Both participant sets are
 * resolved through Prefab_and_instances_Hallintapaneelista_Rakentaja, which may register prefabs
 * not yet known. The selected event kinds are turned into integer codes. The optional spawn-on-hit
 * part and the extra action are built only when they are enabled. Problems in the settings are
 * logged, but construction still goes on.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Target_ohjaus {
    public class Collisions_and_Triggers_Handling_Hallintapaneelista_Rakentaja {

        /// <summary>
        /// Supplies the extra action on demand; Rakenna calls it only when suorita_lisatoiminto is
        /// set, so otherwise no action is created.
        /// </summary>
        public delegate Collisions_and_Triggers_Handling.ToiminnonSuorittaja LisatoiminnonSuorittajaDelegaatinPalauttaja ();

        public Collisions_and_Triggers_Handling Rakenna (Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin parametrit, GameObject tormays_prefab, LisatoiminnonSuorittajaDelegaatinPalauttaja lisatoiminto_delegaatin_palauttaja) {

            List<Prefab_and_instances> joukko_1, joukko_2;
            joukko_1 = Prefab_and_instances_Hallintapaneelista_Rakentaja.Tee_Lista_Gameobject_ja_Tag_Listasta (parametrit.joukko1.prefab_tags, parametrit.joukko1.prefab_list);
            joukko_2 = Prefab_and_instances_Hallintapaneelista_Rakentaja.Tee_Lista_Gameobject_ja_Tag_Listasta (parametrit.joukko2.prefab_tags, parametrit.joukko2.prefab_list);

            List<int> col_events = new List<int> ();
            // Codes follow the order of the checks, from OnCollisionEnter as 0 to
            // OnControllerColliderHit as 6, so [OnTriggerEnter, OnCollisionExit] gives [3, 1].
            // List order and duplicates are kept, and any other value adds nothing.
            parametrit.col_events.ForEach ((obj) => {
                if (obj == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnCollisionEnter)
                    col_events.Add (0);
                else if (obj == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnCollisionExit)
                    col_events.Add (1);
                else if (obj == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnCollisionStay)
                    col_events.Add (2);
                else if (obj == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnTriggerEnter)
                    col_events.Add (3);
                else if (obj == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnTriggerExit)
                    col_events.Add (4);
                else if (obj == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnTriggerStay)
                    col_events.Add (5);
                else if (obj == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Col_event.OnControllerColliderHit)
                    col_events.Add (6);

            });

            // tormays_prefab is used here only for its name in the message, and an empty set does
            // not stop construction.
            if (joukko_1.Count == 0 || joukko_2.Count == 0)
                Debug.LogWarning ("Tormaysjoukon listassa ei ole yhtaan osapuolta! : " + tormays_prefab.name);
            if (col_events.Count == 0)
                Debug.LogError ("Yhtaan tormaystapahtuman tyyppia ei ole maaritetty!");

            ForDestroyingInstantiated instantiate_new_prefab = null;
            // Stays null unless enabled; the inner builder also returns null when no prefab is
            // set.
            if (parametrit.instantiate_new_prefab == Kylla_Ei.kylla)
                instantiate_new_prefab = new ForDestroyingInstantiated_Hallintapaneelista_Rakentaja ().Rakenna (parametrit.prefab_to_instantiate);

            Collisions_and_Triggers_Handling.ToiminnonSuorittaja toiminto = null;
            if (parametrit.suorita_lisatoiminto) {
                toiminto = lisatoiminto_delegaatin_palauttaja();
            }

            Collisions_and_Triggers_Handling collisions_and_triggers_handler = new Collisions_and_Triggers_Handling (joukko_1, joukko_2, col_events, parametrit.destroy_gameobject, parametrit.destroy_other_gameobject, instantiate_new_prefab, toiminto, parametrit.instantiate_kohdistus);
            // The same object is both registered globally and returned to the caller.
            Target_ohjaus.Instance.collisions_and_Triggers_Handlers.Add (collisions_and_triggers_handler);
            return collisions_and_triggers_handler;
        }

       

    }
}
