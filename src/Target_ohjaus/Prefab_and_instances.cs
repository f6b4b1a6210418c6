using UnityEngine;
using System.Collections.Generic;
using Ohjaus_2D;

namespace Target_ohjaus {
    /// <summary>
    /// A prefab and the instances made of it. Its objects are its instances, plus the prefab
    /// itself when that is an active scene object (such as the player, registered by name).
    /// </summary>
    public class Prefab_and_instances {
        public GameObject thePrefab;
        public List<Modified_GameObject> instances;
        // the instance that an event is about, set before the event's action runs
        public Modified_GameObject kohde_Modified_GameObject;
        Modified_GameObject thePrefab_itse = null;

        // Until TaydennaParametrit is called there is no allowed area and no movement.
        public bool parametrit_taydennetty = false;
        public List<Prefab_and_instances> targets;
        public Rect allowed_area;
        public Moving_Gameobject moving_parameters;
        public ForDestroyingInstantiated instantiate_in_destroying;

        public Prefab_and_instances (GameObject p_thePrefab) {
            thePrefab = p_thePrefab;
            instances = new List<Modified_GameObject> ();
            targets = new List<Prefab_and_instances> ();
        }

        public void TaydennaParametrit (List<Prefab_and_instances> p_targets, Rect p_allowed_area, Moving_Gameobject p_moving_parameters, ForDestroyingInstantiated p_instantiate_in_destroying) {
            targets = p_targets;
            allowed_area = p_allowed_area;
            moving_parameters = p_moving_parameters;
            instantiate_in_destroying = p_instantiate_in_destroying;
            parametrit_taydennetty = true;
        }

        /// <summary>
        /// The new instance heads for target_position at the speed of the moving parameters.
        /// </summary>
        public Modified_GameObject Instantiate_GameObject (Vector2 position, Vector2 target_position) {
            Modified_GameObject instance = new Modified_GameObject (Object.Instantiate (thePrefab, position, thePrefab.transform.rotation));
            instance.target_position = target_position;
            instance.suunta = (target_position - position).normalized;
            if (moving_parameters != null)
                instance.speed = moving_parameters.speed;
            instances.Add (instance);
            return instance;
        }

        public List<GameObject> Get_GameObjects () {
            List<GameObject> gameobjects = instances.FindAll (obj => !obj.IsDestroyed ()).ConvertAll (obj => obj.gameobject);
            if (thePrefab.activeInHierarchy)
                gameobjects.Add (thePrefab);
            return gameobjects;
        }

        /// <summary>
        /// Null when the object is not one of this prefab's objects.
        /// </summary>
        public Modified_GameObject Get_Modified_GameObject (GameObject gameobject) {
            Modified_GameObject loydetty = instances.Find (obj => ReferenceEquals (obj.gameobject, gameobject));
            if (loydetty == null && ReferenceEquals (gameobject, thePrefab) && thePrefab.activeInHierarchy) {
                if (thePrefab_itse == null)
                    thePrefab_itse = new Modified_GameObject (thePrefab);
                loydetty = thePrefab_itse;
            }
            return loydetty;
        }

        public GameObject Get_Closest_Target (Modified_GameObject instance) {
            Vector2 position = instance.gameobject.transform.position.Convert_to_Vector2 ();
            GameObject lahin = null;
            targets.ForEach (target => target.Get_GameObjects ().ForEach (obj => {
                if (obj != instance.gameobject && (lahin == null || Vector2.Distance (position, obj.transform.position) < Vector2.Distance (position, lahin.transform.position)))
                    lahin = obj;
            }));
            return lahin;
        }

        /// <summary>
        /// Moves each instance as the moving parameters say, and destroys those outside the allowed area.
        /// </summary>
        public void Liikuta_Instansseja () {
            if (!parametrit_taydennetty)
                return;
            foreach (Modified_GameObject instance in instances.ToArray ()) {
                if (instance.IsDestroyed ()) {
                    instances.Remove (instance);
                    continue;
                }
                if (moving_parameters != null)
                    moving_parameters.Liikuta (this, instance, Time.deltaTime);
                if (!instance.IsDestroyed () && !allowed_area.Contains (instance.gameobject.transform.position))
                    Destroy_Instance (instance);
            }
        }

        public void Destroy_Instance (Modified_GameObject instance) {
            if (instantiate_in_destroying != null)
                instantiate_in_destroying.Instantiate (instance.gameobject.transform);
            Object.Destroy (instance.gameobject);
            instances.Remove (instance);
        }

        public class Modified_GameObject {
            public GameObject gameobject;
            public Vector2 target_position;
            public GameObject target_gameobject;
            public float speed;
            // heading of the movement
            public Vector2 suunta;

            public Modified_GameObject (GameObject p_gameobject) {
                gameobject = p_gameobject;
                suunta = gameobject.transform.right;
            }

            /// <summary>
            /// The instance goes on as a clone of the other prefab, in the same place and pose.
            /// </summary>
            public void Change_the_Prefab (GameObject prefab) {
                GameObject uusi = Object.Instantiate (prefab, gameobject.transform.position, gameobject.transform.rotation);
                Object.Destroy (gameobject);
                gameobject = uusi;
            }

            public bool IsDestroyed () {
                return gameobject == null;
            }
        }

        /// <summary>
        /// Only rotates. The subclasses also move: the heading turns toward the direction they
        /// want at most turn_speed degrees a second.
        /// </summary>
        public class Moving_Gameobject {
            public float speed;
            public float turn_speed;
            public Rotate_GameObject rotate_parameters;

            public Moving_Gameobject (float p_speed, float p_turn_speed, Rotate_GameObject p_rotate_parameters) {
                speed = p_speed;
                turn_speed = p_turn_speed;
                rotate_parameters = p_rotate_parameters;
            }

            // Vector2.zero: the instance stays where it is.
            public virtual Vector2 Anna_Haluttu_Suunta (Prefab_and_instances prefab, Modified_GameObject instance) {
                return Vector2.zero;
            }

            public virtual void Liikuta (Prefab_and_instances prefab, Modified_GameObject instance, float delta_time) {
                Vector2 haluttu_suunta = Anna_Haluttu_Suunta (prefab, instance);
                if (haluttu_suunta != Vector2.zero) {
                    float kulma = Mathf.Atan2 (instance.suunta.y, instance.suunta.x) * Mathf.Rad2Deg;
                    float kaanto = Mathf.DeltaAngle (kulma, Mathf.Atan2 (haluttu_suunta.y, haluttu_suunta.x) * Mathf.Rad2Deg);
                    kulma = (kulma + Mathf.Clamp (kaanto, -turn_speed * delta_time, turn_speed * delta_time)) * Mathf.Deg2Rad;
                    instance.suunta = new Vector2 (Mathf.Cos (kulma), Mathf.Sin (kulma));
                    instance.gameobject.transform.position += (Vector3)(instance.suunta * instance.speed * delta_time);
                }
                if (rotate_parameters != null)
                    rotate_parameters.Rotate (instance, delta_time);
            }
        }

        // straight on in the direction of the target point given at the spawn
        public class MoveToSelectedDirection : Moving_Gameobject {
            public MoveToSelectedDirection (float p_speed, float p_turn_speed, Rotate_GameObject p_rotate_parameters) : base (p_speed, p_turn_speed, p_rotate_parameters) { }

            public override Vector2 Anna_Haluttu_Suunta (Prefab_and_instances prefab, Modified_GameObject instance) {
                return instance.suunta;
            }
        }

        // to the target point, and stops there
        public class MoveToSelectedPosition : Moving_Gameobject {
            public MoveToSelectedPosition (float p_speed, float p_turn_speed, Rotate_GameObject p_rotate_parameters) : base (p_speed, p_turn_speed, p_rotate_parameters) { }

            public override Vector2 Anna_Haluttu_Suunta (Prefab_and_instances prefab, Modified_GameObject instance) {
                return instance.target_position - instance.gameobject.transform.position.Convert_to_Vector2 ();
            }

            public override void Liikuta (Prefab_and_instances prefab, Modified_GameObject instance, float delta_time) {
                // Within one step of the target point it is taken, so it is not overshot.
                if (Vector2.Distance (instance.gameobject.transform.position, instance.target_position) <= instance.speed * delta_time)
                    instance.gameobject.transform.position = instance.target_position;
                base.Liikuta (prefab, instance, delta_time);
            }
        }

        public class MoveToSelectedPosition_and_ThenDestroying : MoveToSelectedPosition {
            public float liipaisuetaisyys_kohdepositionista;

            public MoveToSelectedPosition_and_ThenDestroying (float p_speed, float p_turn_speed, Rotate_GameObject p_rotate_parameters) : base (p_speed, p_turn_speed, p_rotate_parameters) { }

            public void AsetaLiipaisuetaisyys_kohdepositionista (float etaisyys) {
                liipaisuetaisyys_kohdepositionista = etaisyys;
            }

            public override void Liikuta (Prefab_and_instances prefab, Modified_GameObject instance, float delta_time) {
                base.Liikuta (prefab, instance, delta_time);
                if (Vector2.Distance (instance.gameobject.transform.position, instance.target_position) <= liipaisuetaisyys_kohdepositionista)
                    prefab.Destroy_Instance (instance);
            }
        }

        /// <summary>
        /// Toward the target object, chosen once as the closest of the targets' objects unless one
        /// is already set; with no target object it goes straight on.
        /// </summary>
        public class MoveTowardSelectedTarget : Moving_Gameobject {
            public MoveTowardSelectedTarget (float p_speed, float p_turn_speed, Rotate_GameObject p_rotate_parameters) : base (p_speed, p_turn_speed, p_rotate_parameters) { }

            public override Vector2 Anna_Haluttu_Suunta (Prefab_and_instances prefab, Modified_GameObject instance) {
                if (instance.target_gameobject == null)
                    instance.target_gameobject = prefab.Get_Closest_Target (instance);
                if (instance.target_gameobject == null)
                    return instance.suunta;
                return (instance.target_gameobject.transform.position - instance.gameobject.transform.position).Convert_to_Vector2 ();
            }
        }

        // the closest target object is chosen anew each frame
        public class MoveTowardClosestTarget : MoveTowardSelectedTarget {
            public MoveTowardClosestTarget (float p_speed, float p_turn_speed, Rotate_GameObject p_rotate_parameters) : base (p_speed, p_turn_speed, p_rotate_parameters) { }

            public override Vector2 Anna_Haluttu_Suunta (Prefab_and_instances prefab, Modified_GameObject instance) {
                instance.target_gameobject = null;
                return base.Anna_Haluttu_Suunta (prefab, instance);
            }
        }

        // spins by eulerAngles a second
        public class Rotate_GameObject {
            public Vector3 eulerAngles;

            public Rotate_GameObject (Vector3 p_eulerAngles) {
                eulerAngles = p_eulerAngles;
            }

            public virtual void Rotate (Modified_GameObject instance, float delta_time) {
                Transform transform = instance.gameobject.transform;
                transform.rotation = transform.rotation * Quaternion.Euler (eulerAngles * delta_time);
            }
        }

        // faces the direction of travel, turned from it by eulerAngles
        public class SetRotationFirst_to_Direction_and_Then_Rotate : Rotate_GameObject {
            public SetRotationFirst_to_Direction_and_Then_Rotate (Vector3 p_eulerAngles) : base (p_eulerAngles) { }

            public override void Rotate (Modified_GameObject instance, float delta_time) {
                instance.gameobject.transform.rotation = Quaternion.Euler (0, 0, Mathf.Atan2 (instance.suunta.y, instance.suunta.x) * Mathf.Rad2Deg) * Quaternion.Euler (eulerAngles);
            }
        }
    }
}
