/*
 * Makes instances of randomly picked prefabs on a timer. On each call Spawn asks its Spawner_Timer
 * how many objects are due. For each one it picks a prefab, draws a start and a target point from
 * the two samplers, and lets the prefab instantiate and aim the object. A random speed may then
 * replace the prefab's speed. Only the timer keeps state between calls: the time its next batch is
 * due.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Target_ohjaus {
    /// <summary>
    /// After each delay of its timer, instantiates random prefabs of its list at random start
    /// points, each heading for a random target point.
    /// </summary>
    public class GameObject_Spawner {
        public List<Prefab_and_instances> prefabs;
        public Spawner_Timer timer;
        public Ohjaus_2D.Get_RandomPoint_from_Shape initial_randompoint;
        public Ohjaus_2D.Get_RandomPoint_from_Shape target_randompoint;
        public bool set_random_speed;
        public float random_speed_min;
        public float random_speed_max;

        public GameObject_Spawner (List<Prefab_and_instances> p_prefabs, Spawner_Timer p_timer, Ohjaus_2D.Get_RandomPoint_from_Shape p_initial_randompoint, Ohjaus_2D.Get_RandomPoint_from_Shape p_target_randompoint, bool p_set_random_speed, float p_random_speed_min, float p_random_speed_max) {
            prefabs = p_prefabs;
            timer = p_timer;
            initial_randompoint = p_initial_randompoint;
            target_randompoint = p_target_randompoint;
            set_random_speed = p_set_random_speed;
            random_speed_min = p_random_speed_min;
            random_speed_max = p_random_speed_max;
        }

        // called every frame
        public void Spawn () {
            // Anna_Maara gives 0 on most frames, so the loop usually does nothing.
            for (int i = timer.Anna_Maara (); i > 0; i--) {
                Prefab_and_instances prefab = prefabs[Random.Range (0, prefabs.Count)];
                // The start point is drawn before the target point, because C# evaluates arguments
                // left to right.
                Prefab_and_instances.Modified_GameObject instance = prefab.Instantiate_GameObject (initial_randompoint.Get_Point (), target_randompoint.Get_Point ());
                // This runs after Instantiate_GameObject, so the random speed overwrites the
                // moving parameters' speed.
                if (set_random_speed)
                    instance.speed = Random.Range (random_speed_min, random_speed_max);
            }
        }

        public class Spawner_Timer {
            public float delaytime;
            public int min_nmb_of_gameobjects_to_spawn_at_time;
            public int max_nmb_of_gameobjects_to_spawn_at_time;
            float seuraava_aika;

            public Spawner_Timer (float p_delaytime, int p_min, int p_max) {
                delaytime = p_delaytime;
                min_nmb_of_gameobjects_to_spawn_at_time = p_min;
                max_nmb_of_gameobjects_to_spawn_at_time = p_max;
                // The first batch comes one delay after the timer is made, not at once.
                seuraava_aika = Time.time + delaytime;
            }

            /// <summary>
            /// 0 until the delay has passed; then a random count in [min, max], and the next delay starts.
            /// </summary>
            public int Anna_Maara () {
                if (Time.time < seuraava_aika)
                    return 0;
                // The next delay counts from now, not from the due time, so missed batches are
                // never made up: with delay 2 and a call at 2.05, the next batch is due at 4.05.
                seuraava_aika = Time.time + delaytime;
                // One is added because the integer Range excludes its max: with min 1 and max 3
                // this gives 1, 2 or 3.
                return Random.Range (min_nmb_of_gameobjects_to_spawn_at_time, max_nmb_of_gameobjects_to_spawn_at_time + 1);
            }
        }
    }
}
