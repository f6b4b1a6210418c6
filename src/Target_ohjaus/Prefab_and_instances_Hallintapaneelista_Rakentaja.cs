/*
 * Keeps the global prefab table in Instance and fills in per-prefab settings from panel data.
 * Prefabs are identified by name. Rekisteroi_Prefab adds a name only once.
 * Tee_Lista_Gameobject_ja_Tag_Listasta turns tag and prefab lists into table entries through it.
 * Rakenna completes an entry already in the table with targets, movement, destroy-spawn settings
 * and an optional spawner.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Target_ohjaus {
    public class Prefab_and_instances_Hallintapaneelista_Rakentaja {

        // jos nimella on jo rekisteroity prefab, palautetaan se,
        // tama mahdollistaa spawneri-prefabien (tai ainakin yhden spawneri prefabien) kasittelyn
        // niiden erillisten script-instanssien ominaisuuksina, eli ne kuuluvat GLOBAL-taulukkojen sijaan
        // tietyn scriptin instanssiin.
        public Prefab_and_instances_Hallintapaneelista_Rakentaja () {

        }

        /// <summary>
        /// Set only by Rakenna when luo_prefabille_spawneri is on; it stays null otherwise.
        /// </summary>
        public Target_ohjaus.GameObject_Spawner gameobject_spawner = null;

        public Prefab_and_instances Rekisteroi_Prefab (GameObject thePrefab) {

            // Two prefabs with the same name share one entry.
            Prefab_and_instances prefab_instances = Instance.Get_Prefab_with_Name (thePrefab.name);
            if (prefab_instances == null) {
                prefab_instances = new Prefab_and_instances (thePrefab);
                Instance.gameObject_Prefabs.Add (prefab_instances);
                // Entries added after clean_suoritettu is set go only to gameObject_Prefabs.
                if (!Instance.clean_suoritettu)
                    Instance.gameObject_Prefabs_before_cleaning.Add (prefab_instances);
            }
            return prefab_instances;

        }

        public Prefab_and_instances Rakenna (Prefab_and_instances_Parametrit_Hallintapaneeliin parametrit, GameObject thePrefab) {

            // thePrefab must already be registered under its name, because the lookup result is
            // used below without a null check.
            Prefab_and_instances prefab_instances = Instance.Get_Prefab_with_Name (thePrefab.name);
            List<Prefab_and_instances> target_instances = Tee_Lista_Gameobject_ja_Tag_Listasta (parametrit.targetPrefabs_with_Tags, parametrit.targetPrefabs);
            Prefab_and_instances.Moving_Gameobject moving_parameters = new Moving_Gameobject_Hallintapaneelista_Rakentaja ().Rakenna (parametrit.moving_parameters);
            ForDestroyingInstantiated instantiate_in_destroying = new ForDestroyingInstantiated_Hallintapaneelista_Rakentaja().Rakenna (parametrit.handling_instantiate_in_destroying);
            prefab_instances.TaydennaParametrit (target_instances, parametrit.allowed_area, moving_parameters, instantiate_in_destroying);
            if (parametrit.luo_prefabille_spawneri)
                gameobject_spawner = new GameObject_Spawner_Hallintapaneelista_Rakentaja ().Rakenna (parametrit.spawnerin_asetukset, thePrefab);
            
            return prefab_instances;
        }

        /// <summary>
        /// Tagged entries come first, in list order, and then the named ones. Nothing is
        /// deduplicated, so an entry returned for a tag and again for a name is added twice.
        /// Unknown names are registered along the way, which changes Instance.gameObject_Prefabs.
        /// </summary>
        public static List<Prefab_and_instances> Tee_Lista_Gameobject_ja_Tag_Listasta (List<string> Prefabs_with_Tags, List<GameObject> Prefabs) {

            Prefab_and_instances_Hallintapaneelista_Rakentaja prefab_and_instances_rakentaja = new Prefab_and_instances_Hallintapaneelista_Rakentaja ();
            List<Prefab_and_instances> prefab_and_instances = new List<Prefab_and_instances> ();
            Prefabs_with_Tags.ForEach ((obj) => {
                prefab_and_instances.AddRange (Instance.Get_Prefabs_with_Tag (obj));
            });
            Prefab_and_instances item;
            Prefabs.ForEach ((obj) => {
                item = Instance.Get_Prefab_with_Name (obj.name);
                if (item == null)
                    item = prefab_and_instances_rakentaja.Rekisteroi_Prefab (obj); 
                prefab_and_instances.Add (item);
            });
            return prefab_and_instances;

        }
    }
}
