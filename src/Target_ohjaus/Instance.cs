/*
 * Shared static tables. The control panel's Update spawns with every entry of gameObject_Spawners
 * and moves the instances of every entry of gameObject_Prefabs. The lookups search
 * gameObject_Prefabs by its templates' names or tags.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Target_ohjaus {
    /// <summary>
    /// The global tables of the registered prefabs, spawners and collision handlers.
    /// </summary>
    public static class Instance {
        public static List<Prefab_and_instances> gameObject_Prefabs = new List<Prefab_and_instances> ();
        public static List<Prefab_and_instances> gameObject_Prefabs_before_cleaning = new List<Prefab_and_instances> ();
        public static List<GameObject_Spawner> gameObject_Spawners = new List<GameObject_Spawner> ();
        public static List<Collisions_and_Triggers_Handling> collisions_and_Triggers_Handlers = new List<Collisions_and_Triggers_Handling> ();
        public static bool clean_suoritettu = false;

        /// <summary>
        /// Gives the first match in list order, or null when no prefab has that name.
        /// </summary>
        public static Prefab_and_instances Get_Prefab_with_Name (string name) {
            return gameObject_Prefabs.Find (obj => obj.thePrefab.name == name);
        }

        /// <summary>
        /// Gives every match, or an empty list when there is none.
        /// </summary>
        public static List<Prefab_and_instances> Get_Prefabs_with_Tag (string tag) {
            return gameObject_Prefabs.FindAll (obj => obj.thePrefab.tag == tag);
        }
    }
}
