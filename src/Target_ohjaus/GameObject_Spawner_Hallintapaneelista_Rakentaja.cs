/*
 * Builds a GameObject_Spawner for a prefab from panel settings, with its timer and its two
 * random-point shapes made by their own builders, and adds it to
 * Target_ohjaus.Instance.gameObject_Spawners.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Target_ohjaus {
    public class GameObject_Spawner_Hallintapaneelista_Rakentaja {
        public GameObject_Spawner Rakenna (GameObject_Spawner_Parametrit_Hallintapaneeliin parametrit, GameObject thePrefab) {
            // Appends to the caller's list itself, so the settings still hold thePrefab in
            // lisaa_muita_prefabeja after the call.
            parametrit.lisaa_muita_prefabeja.Add (thePrefab);
            // An empty tag list means only the named prefabs are used, each one registered by name
            // if it is new.
            List<Prefab_and_instances> spawner_prefabs = Prefab_and_instances_Hallintapaneelista_Rakentaja.Tee_Lista_Gameobject_ja_Tag_Listasta (new List<string> (), parametrit.lisaa_muita_prefabeja);
            Ohjaus_2D.Get_RandomPoint_from_Shape initial_randompoint = new Ohjaus_2D.Get_RandomPoint_from_Shape_Hallintapaneelista_Rakentaja ().Rakenna (parametrit.randoming_initial_point);
            Ohjaus_2D.Get_RandomPoint_from_Shape target_randompoint = new Ohjaus_2D.Get_RandomPoint_from_Shape_Hallintapaneelista_Rakentaja ().Rakenna (parametrit.randoming_target_point);
            GameObject_Spawner new_spawner = new GameObject_Spawner (spawner_prefabs, new GameObject_SpawnerTimer_Hallintapaneelista_Rakentaja ().Rakenna(parametrit.timer), initial_randompoint, target_randompoint, parametrit.set_random_speed, parametrit.random_speed_min, parametrit.random_speed_max);
            Target_ohjaus.Instance.gameObject_Spawners.Add (new_spawner);
            return new_spawner;
        }

       

    }
}
