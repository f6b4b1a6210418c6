/*
 * Keeps one counter per game object instance behind a shared representative counter.
 * InstanssikohtainenLaskuriHallitsija hands out a copy of the representative the first time each
 * instance asks. After each update it drops the previously updated entry if its object is
 * destroyed, keeps entries grouped by value, and copies a value into the representative when the
 * update allows it.
 */
using UnityEngine;
using System.Collections.Generic;
using Level_hallinta;


namespace Target_ohjaus_Level_hallintaan {



    public class Instanssikohtainen_Laskuri {
        public Laskuri laskuri;
        public Target_ohjaus.Prefab_and_instances.Modified_GameObject modified_gameObject;

        public Instanssikohtainen_Laskuri (Laskuri p_laskuri, Target_ohjaus.Prefab_and_instances.Modified_GameObject p_modified_gameObject) {
            laskuri = p_laskuri;
            modified_gameObject = p_modified_gameObject;
        }

        public Tila AnnaLaskuri_JosKuuluuInstanssille (Target_ohjaus.Prefab_and_instances.Modified_GameObject p_modified_gameObject) {
            if (p_modified_gameObject.Equals (modified_gameObject))
                return laskuri;
            return null;
        }
    }
    public class InstanssikohtainenLaskuriHallitsija {
        public Laskuri edustaja;
        public List<Instanssikohtainen_Laskuri> instanssikohtaiset_laskurit;
        /// <summary>
        /// The entry touched by the last PaivitaEdustajanTila call; it is checked for destruction
        /// at the start of the next call.
        /// </summary>
        public Instanssikohtainen_Laskuri edel_paivitetty = null;
        /// <summary>
        /// Id for the next copy, starting at 0 and rising by one for each new instance counter.
        /// </summary>
        private int seur_id = 0;
        public InstanssikohtainenLaskuriHallitsija (Laskuri p_edustaja) {
            edustaja = p_edustaja;
            instanssikohtaiset_laskurit = new List<Instanssikohtainen_Laskuri> ();
        }
        public Instanssikohtainen_Laskuri AnnaInstanssikohtainenLaskuri (Target_ohjaus.Prefab_and_instances.Modified_GameObject p_modified_gameObject) {
            Instanssikohtainen_Laskuri ret_laskuri = instanssikohtaiset_laskurit.Find (obj => obj.modified_gameObject.Equals (p_modified_gameObject));
            if (ret_laskuri == null) {
                // A new copy takes the next id, and the representative then takes the copy's
                // value.
                ret_laskuri = new Instanssikohtainen_Laskuri (edustaja.AnnaKopio (seur_id), p_modified_gameObject);
                seur_id++;
                instanssikohtaiset_laskurit.Add (ret_laskuri);
                edustaja.arvo = ret_laskuri.laskuri.arvo;
            }
            return ret_laskuri;
        }
        public void PaivitaEdustajanTila (Laskuri paivitettu_laskuri) {
            // Only the previously updated entry is checked here, so other destroyed instances stay
            // in the list.
            if (edel_paivitetty != null)
                if (edel_paivitetty.modified_gameObject.IsDestroyed ()) {
                    instanssikohtaiset_laskurit.Remove (edel_paivitetty);
                }

            if (instanssikohtaiset_laskurit.Count == 1) {
                edustaja.arvo = paivitettu_laskuri.arvo;
                edel_paivitetty = instanssikohtaiset_laskurit[0];
            } else {
                int index = instanssikohtaiset_laskurit.FindIndex (obj => obj.laskuri.Equals (paivitettu_laskuri));
                edel_paivitetty = instanssikohtaiset_laskurit[index];
                // When the updated entry is last, the representative takes its value only if the
                // entry before it already has the same value.
                if (index == instanssikohtaiset_laskurit.Count - 1) {
                    if (instanssikohtaiset_laskurit[index-1].laskuri.arvo == paivitettu_laskuri.arvo) {
                        edustaja.arvo = paivitettu_laskuri.arvo;
                    }
                } else {
                    // index2 is found before the removal. The updated entry itself matches, so
                    // index2 is never greater than index and stays valid after RemoveAt. For
                    // example, values [3, 1, 1] with the middle entry updated to 3 give index2 0
                    // and the order [updated 3, old 3, 1].
                    int index2 = instanssikohtaiset_laskurit.FindIndex (obj => (obj.laskuri.arvo == paivitettu_laskuri.arvo));
                    Instanssikohtainen_Laskuri mover = instanssikohtaiset_laskurit[index];
                    instanssikohtaiset_laskurit.RemoveAt (index);
                    instanssikohtaiset_laskurit.Insert (index2, mover);

                }

            }

        }

    }

    public class Target_ohjaus_Tapahtumien_rekisteroija<T> : Tapahtumien_rekisteroija<T> {

        public Target_ohjaus_Tapahtumien_rekisteroija (Toiminnon_suorittaja p_toiminto, bool ohita_levelin_tila = false) : base (p_toiminto, ohita_levelin_tila) {

        }
    }
}
