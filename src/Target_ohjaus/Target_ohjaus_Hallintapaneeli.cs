/*
 * Unity runs every Awake before any Start, so every listed prefab is registered before any prefab
 * or collision handler is built from its settings. Each frame Update first runs all spawners and
 * then moves all instances, so objects made this frame already move. The camera follows last,
 * after the objects have moved.
 */
using UnityEngine;
using System.Collections.Generic;
using Target_ohjaus_Level_hallintaan;

namespace Target_ohjaus {
    /// <summary>
    /// Put on a scene object. Awake registers the prefabs, Start builds them with their spawners,
    /// the collision handlers and the camera, and Update runs them.
    /// </summary>
    public class Target_ohjaus_Hallintapaneeli : MonoBehaviour {
        [System.Serializable]
        public class Prefabin_asetukset {
            public GameObject prefab;
            /// <summary>
            /// Set here so a new entry starts with settings rather than null.
            /// </summary>
            public Prefab_and_instances_Parametrit_Hallintapaneeliin asetukset = new Prefab_and_instances_Parametrit_Hallintapaneeliin ();
        }

        public List<Prefabin_asetukset> prefabit = new List<Prefabin_asetukset> ();
        public List<Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin> tormaykset = new List<Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin> ();
        // the extra action of a collision that has suorita_lisatoiminto
        public Vaihda_prefab_Parametrit_Hallintapaneeliin vaihda_prefab_asetukset = new Vaihda_prefab_Parametrit_Hallintapaneeliin { vaihtolista = new List<Vaihda_prefab_Parametrit_Hallintapaneeliin.Prefabin_vaihto_laskurin_arvolla> () };
        public SmoothCamera_Asetukset_Hallintapaneeliin kameran_asetukset = new SmoothCamera_Asetukset_Hallintapaneeliin ();

        public List<Vaihda_prefab> vaihda_prefabit = new List<Vaihda_prefab> ();
        /// <summary>
        /// Stays null when kamera_kaytossa is off, and Update then skips the camera.
        /// </summary>
        public SmoothCamera smooth_camera = null;

        void Awake () {
            prefabit.ForEach (obj => new Prefab_and_instances_Hallintapaneelista_Rakentaja ().Rekisteroi_Prefab (obj.prefab));
        }

        void Start () {
            prefabit.ForEach (obj => new Prefab_and_instances_Hallintapaneelista_Rakentaja ().Rakenna (obj.asetukset, obj.prefab));
            tormaykset.ForEach (obj => new Collisions_and_Triggers_Handling_Hallintapaneelista_Rakentaja ().Rakenna (obj, gameObject, RakennaVaihda_prefab));
            if (kameran_asetukset.kamera_kaytossa)
                smooth_camera = new SmoothCamera_Hallintapaneelista_Rakentaja ().Rakenna (kameran_asetukset);
        }

        /// <summary>
        /// Handed to each collision builder as a factory. Every call builds a new Vaihda_prefab
        /// from the one shared vaihda_prefab_asetukset. It keeps that object in vaihda_prefabit and
        /// returns the registrar's Rekisteroi as the action.
        /// </summary>
        Collisions_and_Triggers_Handling.ToiminnonSuorittaja RakennaVaihda_prefab () {
            Vaihda_prefab vaihda_prefab = new Vaihda_prefab_Hallintapaneelista_Rakentaja ().Rakenna (vaihda_prefab_asetukset, gameObject);
            Target_ohjaus_Tapahtumien_rekisteroija<Prefab_and_instances> rekisteroija = new Target_ohjaus_Tapahtumien_rekisteroija<Prefab_and_instances> (vaihda_prefab);
            // The registrar was made with vaihda_prefab, and this links vaihda_prefab back to it,
            // so both refer to each other before the action is handed out.
            vaihda_prefab.AsetaTapahtumien_rekisteroija (rekisteroija);
            vaihda_prefabit.Add (vaihda_prefab);
            return rekisteroija.Rekisteroi;
        }

        void Update () {
            Instance.gameObject_Spawners.ForEach (obj => obj.Spawn ());
            Instance.gameObject_Prefabs.ForEach (obj => obj.Liikuta_Instansseja ());
            if (smooth_camera != null)
                smooth_camera.Paivita ();
        }
    }
}
