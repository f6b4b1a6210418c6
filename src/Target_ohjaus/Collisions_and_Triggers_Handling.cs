/*
 * Each Unity collision and trigger message on an object with
 * Collisions_and_Triggers_Handling_Valittaja becomes an event code from 0 to 6, and that code is
 * handed to every handler in Instance.collisions_and_Triggers_Handlers. Each handler then filters
 * it: the code must be one it listens for, the reporting object must belong to a group-1 prefab,
 * and the other object must belong to a group-2 prefab. On a match it runs its action, spawns its
 * prefab and destroys instances, in that order. When both objects report, only the report whose
 * sender is in group 1 gets past the filter.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Target_ohjaus {
    /// <summary>
    /// Handles the listed kinds of event between an object of group 1 and an object of group 2,
    /// once, on the group-1 object's message.
    /// </summary>
    public class Collisions_and_Triggers_Handling {
        /// <summary>
        /// Receives the group-1 prefab, whose kohde_Modified_GameObject has just been set to the
        /// reporting instance.
        /// </summary>
        public delegate void ToiminnonSuorittaja (Prefab_and_instances kohde);

        public List<Prefab_and_instances> joukko_1;
        public List<Prefab_and_instances> joukko_2;
        // codes 0-6 as Collisions_and_Triggers_Handling_Hallintapaneelista_Rakentaja gives them
        public List<int> col_events;
        public bool destroy_gameobject;
        public bool destroy_other_gameobject;
        public ForDestroyingInstantiated instantiate_new_prefab;
        public ToiminnonSuorittaja toiminto;
        public Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Kohdistus instantiate_kohdistus;

        public Collisions_and_Triggers_Handling (List<Prefab_and_instances> p_joukko_1, List<Prefab_and_instances> p_joukko_2, List<int> p_col_events, bool p_destroy_gameobject, bool p_destroy_other_gameobject, ForDestroyingInstantiated p_instantiate_new_prefab, ToiminnonSuorittaja p_toiminto, Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Kohdistus p_instantiate_kohdistus) {
            joukko_1 = p_joukko_1;
            joukko_2 = p_joukko_2;
            col_events = p_col_events;
            destroy_gameobject = p_destroy_gameobject;
            destroy_other_gameobject = p_destroy_other_gameobject;
            instantiate_new_prefab = p_instantiate_new_prefab;
            toiminto = p_toiminto;
            instantiate_kohdistus = p_instantiate_kohdistus;
        }

        public void Kasittele (int col_event, GameObject tama, GameObject toinen) {
            if (!col_events.Contains (col_event))
                return;
            // Find gives the first prefab in list order that knows the object, so if two prefabs
            // know it, the earlier one wins.
            Prefab_and_instances prefab_1 = joukko_1.Find (obj => obj.Get_Modified_GameObject (tama) != null);
            Prefab_and_instances prefab_2 = joukko_2.Find (obj => obj.Get_Modified_GameObject (toinen) != null);
            if (prefab_1 == null || prefab_2 == null)
                return;
            Prefab_and_instances.Modified_GameObject tama_instance = prefab_1.Get_Modified_GameObject (tama);
            Prefab_and_instances.Modified_GameObject toinen_instance = prefab_2.Get_Modified_GameObject (toinen);

            // This is set before the action so that the action can tell which instance set it off.
            prefab_1.kohde_Modified_GameObject = tama_instance;
            if (toiminto != null)
                toiminto (prefab_1);
            // Kohdistus.tama spawns at the reporting object, and any other value spawns at the
            // other one. The spawn point is read before either instance is destroyed.
            if (instantiate_new_prefab != null)
                instantiate_new_prefab.Instantiate ((instantiate_kohdistus == Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin.Kohdistus.tama ? tama_instance : toinen_instance).gameobject.transform);
            // through the prefabs, so that their own instantiate_in_destroying runs
            if (destroy_gameobject)
                prefab_1.Destroy_Instance (tama_instance);
            if (destroy_other_gameobject)
                prefab_2.Destroy_Instance (toinen_instance);
        }
    }

    /// <summary>
    /// Put on the colliding objects: hands their collision and trigger messages to every handler.
    /// </summary>
    public class Collisions_and_Triggers_Handling_Valittaja : MonoBehaviour {
        /// <summary>
        /// Every handler gets every message and filters it for itself.
        /// </summary>
        void Valita (int col_event, GameObject toinen) {
            Instance.collisions_and_Triggers_Handlers.ForEach (obj => obj.Kasittele (col_event, gameObject, toinen));
        }

        /// <summary>
        /// Codes: 0 to 2 are collision enter, exit and stay; 3 to 5 are trigger enter, exit and
        /// stay; 6 is a CharacterController hit.
        /// </summary>
        void OnCollisionEnter (Collision collision) { Valita (0, collision.gameObject); }
        void OnCollisionExit (Collision collision) { Valita (1, collision.gameObject); }
        void OnCollisionStay (Collision collision) { Valita (2, collision.gameObject); }
        void OnTriggerEnter (Collider other) { Valita (3, other.gameObject); }
        void OnTriggerExit (Collider other) { Valita (4, other.gameObject); }
        void OnTriggerStay (Collider other) { Valita (5, other.gameObject); }
        void OnControllerColliderHit (ControllerColliderHit hit) { Valita (6, hit.gameObject); }
    }
}
