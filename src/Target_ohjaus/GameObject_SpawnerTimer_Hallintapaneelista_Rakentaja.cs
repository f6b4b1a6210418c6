/*
 * Copies the delay and the minimum and maximum spawn count from the panel settings into a new
 * GameObject_Spawner.Spawner_Timer.
 */
using UnityEngine;

namespace Target_ohjaus {
    public class GameObject_SpawnerTimer_Hallintapaneelista_Rakentaja {
        public GameObject_Spawner.Spawner_Timer Rakenna (GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin parametrit) {
            return new GameObject_Spawner.Spawner_Timer (parametrit.delaytime, parametrit.min_nmb_of_gameobjects_to_spawn_at_time, parametrit.max_nmb_of_gameobjects_to_spawn_at_time);
        }

    }
}
