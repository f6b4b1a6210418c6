/*
 * Changes a counter per game object and swaps that object's prefab when its counter reaches a
 * listed value. Suorita needs tapahtuman_rekisteroija set through AsetaTapahtumien_rekisteroija
 * first, because it reads the event's target object from it. The counter for that object comes
 * from InstanssikohtainenLaskuriHallitsija. Every swapped object is remembered so Nollaa can undo
 * the swaps.
 */
using UnityEngine;
using System.Collections.Generic;
using Level_hallinta;

namespace Target_ohjaus_Level_hallintaan {
    public class Vaihda_prefab : Muuta_laskuria {

        /// <summary>
        /// One runtime rule: when an instance's counter equals laskurin_arvo, its prefab becomes
        /// the_prefab.
        /// </summary>
        public class Prefabin_vaihto_laskurin_arvolla {
            public int laskurin_arvo;
            public GameObject the_prefab;
            public Prefabin_vaihto_laskurin_arvolla (int p_laskurin_arvo, GameObject p_the_prefab) {
                laskurin_arvo = p_laskurin_arvo;
                the_prefab = p_the_prefab;
            }
        }

        public Target_ohjaus_Tapahtumien_rekisteroija<Target_ohjaus.Prefab_and_instances> tapahtuman_rekisteroija;
        public InstanssikohtainenLaskuriHallitsija instanssi_kohtainen_laskurihallitsija;
        public List<Prefabin_vaihto_laskurin_arvolla> vaihtolista;
        /// <summary>
        /// Can hold the same instance more than once if it is swapped repeatedly.
        /// </summary>
        public List<Target_ohjaus.Prefab_and_instances.Modified_GameObject> korvatut_instanssit;

        public Vaihda_prefab (Laskuri p_toiminnon_kohde) : base (p_toiminnon_kohde) {
            // The manager's representative is the shared counter passed to the constructor.
            instanssi_kohtainen_laskurihallitsija = new InstanssikohtainenLaskuriHallitsija (toiminnon_kohde);
            instanssi_kohtainen_laskurihallitsija.edustaja = p_toiminnon_kohde;
            vaihtolista = new List<Prefabin_vaihto_laskurin_arvolla> ();
            korvatut_instanssit = new List<Target_ohjaus.Prefab_and_instances.Modified_GameObject> ();
        }

        public void AsetaTapahtumien_rekisteroija (Target_ohjaus_Tapahtumien_rekisteroija<Target_ohjaus.Prefab_and_instances> p_tapahtuman_rekisteroija) {
            tapahtuman_rekisteroija = p_tapahtuman_rekisteroija;
        }

        public void LisaaVaihto (int laskurin_arvo, GameObject the_prefab) {
            vaihtolista.Add (new Prefabin_vaihto_laskurin_arvolla (laskurin_arvo, the_prefab));
        }

        /// <summary>
        /// Puts every swapped instance that still exists back to its own original prefab and
        /// forgets the swaps, then resets every instance's counter and the shared counter.
        /// </summary>
        public void Nollaa () {
            // The original prefab is the table entry whose instances list holds the object.
            korvatut_instanssit.ForEach ((obj) => {
                if (!obj.IsDestroyed ())
                    obj.Change_the_Prefab (Target_ohjaus.Instance.gameObject_Prefabs.Find (p => p.instances.Contains (obj)).thePrefab);
            });
            korvatut_instanssit.Clear ();
            instanssi_kohtainen_laskurihallitsija.instanssikohtaiset_laskurit.ForEach ((obj) => obj.laskuri.Nollaa ());
            instanssi_kohtainen_laskurihallitsija.edustaja.Nollaa ();
        }

        public override bool Suorita () {
            // Points the base action at this instance's own counter, creating that counter on
            // first use, before base.Suorita changes it.
            toiminnon_kohde = instanssi_kohtainen_laskurihallitsija.AnnaInstanssikohtainenLaskuri (tapahtuman_rekisteroija.kohde_olio.kohde_Modified_GameObject).laskuri;
            bool ret_bool = base.Suorita ();
            // The value is read after base.Suorita has run. When several rules share a value the
            // first one wins, and with no match the prefab stays as it is.
            Prefabin_vaihto_laskurin_arvolla vaihtaja = vaihtolista.Find (obj => obj.laskurin_arvo == (toiminnon_kohde.arvo));
            if (vaihtaja != null) {
                tapahtuman_rekisteroija.kohde_olio.kohde_Modified_GameObject.Change_the_Prefab (vaihtaja.the_prefab);
                korvatut_instanssit.Add (tapahtuman_rekisteroija.kohde_olio.kohde_Modified_GameObject);
            }
            // jotta arvon paivitetty kayttaa edustajan tilaa oikein, koska edellinen objekti (laskuri) voi funktion suoritusvaiheita aiheuttaa
            // laskurin valikon siirtymisen muihinkin laskureihin, joten edellisesta tilasta ei voi paatella seuraavan laskurin tilaa
            instanssi_kohtainen_laskurihallitsija.PaivitaEdustajanTila (toiminnon_kohde);
            // Returns the base result whether or not a swap happened.
            return ret_bool;
        }
    }
}
