/*
 * Serializable settings classes with no behaviour of their own, which Unity can store and show in
 * the inspector. They nest: the per-prefab settings hold the moving, instantiate-on-destroy and
 * spawner settings, and the instantiate settings in turn hold coordinate and rotation settings.
 * Collision handling pairs two groups of prefabs with a list of events and the actions to take.
 * Each nested object is created in its field initializer, so a freshly made settings object
 * already has all its sub-objects.
 */
using UnityEngine;
using System.Collections.Generic;

namespace Target_ohjaus {
    [System.Serializable]
    public class Rotationasetukset_Hallintapaneeliin {
        /// <summary>
        /// The enum order is what gets serialized, so reordering the values changes existing saved
        /// settings.
        /// </summary>
        public enum Maaritystapa {
            quaternion_identity,
            // kiertaa aina vain tiettyyn suuntaan
            absoluuttinen,
            suhteessa_transform_rotationiin
        }
        /// <summary>
        /// A new instance starts with quaternion_identity, the first enum value, because an enum
        /// field defaults to zero.
        /// </summary>
        public Maaritystapa maaritystapa;
        /// <summary>
        /// Holds the vector for whichever mode maaritystapa selects.
        /// </summary>
        public Vector3 kiertoparametri;
               
    }
    //-------------------------------------------------------------------------

    [System.Serializable]
    public enum Kylla_Ei {
        /// <summary>
        /// As the first value, ei is zero, so every Kylla_Ei field that is not set explicitly reads
        /// as ei.
        /// </summary>
        ei,
        kylla
    }
        
    [System.Serializable]
    public class SmoothCamera_Asetukset_Hallintapaneeliin {
        public Transform target;
        /// <summary>
        /// Starts enabled, so a new settings object has the camera on unless the inspector turns it
        /// off.
        /// </summary>
        public bool kamera_kaytossa = true;
        /// <summary>
        /// Rect (0, 0, 10, 10) means x = 0, y = 0, width = 10 and height = 10.
        /// </summary>
        public Rect boundries = new Rect (0, 0, 10, 10);
        public float movementLagFactor = 0.1f;
        public float maximumZoom = 1.1f;
        public float zoomSpeedThreshold = 0.1f;
       
    }

    [System.Serializable]
    public class Koordinaattiasetukset_Hallintapaneeliin {
        /// <summary>
        /// The enum order is what gets serialized here too, so inserting a value shifts the saved
        /// choices.
        /// </summary>
        public enum Maaritystapa {
            absoluuttinen,
            suhteessa_transform_positioniin,
            suhteessa_transform_positionin_forwardiin,
            suhteessa_transform_positionin_rightiin
        }
        public Maaritystapa maaritystapa;
        /// <summary>
        /// Only two components, so these coordinates are two-dimensional, unlike the Vector3 in the
        /// rotation settings.
        /// </summary>
        public Vector2 koordinaattiparametri;
    }

    [System.Serializable]
    public class ForDestroyingInstantiated_Parametrit_Hallintapaneeliin {
        public GameObject prefab_to_instantiate;
        public bool destroy_instantiated_gameobject;
        public float time_to_destroy_instantiated_gameobject;
        /// <summary>
        /// When false, the instantiated object takes the pose of the transform it is made at.
        /// </summary>
        public bool koordinaattien_maaritys_vapaasti;
        /// <summary>
        /// Created inline, together with the next field, so the coordinate and rotation settings
        /// are not null even when koordinaattien_maaritys_vapaasti is false.
        /// </summary>
        public Koordinaattiasetukset_Hallintapaneeliin instantiate_koordinaatin_maaritys = new Koordinaattiasetukset_Hallintapaneeliin ();
        public Rotationasetukset_Hallintapaneeliin instantiate_rotation_maaritys = new Rotationasetukset_Hallintapaneeliin ();
    }

    [System.Serializable]
    public class Rotate_GameObject_Parametrit_Hallintapaneeliin {
        public bool aseta_ennen_kiertoa_kulkusuuntaan;
        public Vector3 eulerAngles;
    }

    [System.Serializable]
    public class Moving_Gameobject_Parametrit_Hallintapaneeliin {
        public enum MovingMode {
            only_rotation,
            MoveToSelectedDirection,
            MoveToSelectedPosition,
            MoveToSelectedPosition_and_ThenDestroying,
            MoveTowardSelectedTarget,
            MoveTowardClosestTarget
        }
        /// <summary>
        /// Defaults to only_rotation, the first enum value.
        /// </summary>
        public MovingMode moving_mode;
        public float speed;
        // degrees a second
        public float turn_speed;
        public float liipaisu_etaisyys_kohdepositionista_vain_MoveToSelectedPosition_and_ThenDestroying;
        /// <summary>
        /// Kylla_Ei rather than bool: a new object reads ei, and rotation_parameters is still
        /// created below either way.
        /// </summary>
        public Kylla_Ei add_rotation;
        public Rotate_GameObject_Parametrit_Hallintapaneeliin rotation_parameters = new Rotate_GameObject_Parametrit_Hallintapaneeliin ();
    }

    [System.Serializable]
    public class GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin {
        /// <summary>
        /// With the defaults, one spawn happens every delaytime, spawning between 1 and 1 objects,
        /// that is exactly one.
        /// </summary>
        public float delaytime = 1;
        public int min_nmb_of_gameobjects_to_spawn_at_time = 1;
        public int max_nmb_of_gameobjects_to_spawn_at_time = 1;
    }

    [System.Serializable]
    public class GameObject_Spawner_Parametrit_Hallintapaneeliin {
        public List<GameObject> lisaa_muita_prefabeja = new List<GameObject> ();
        /// <summary>
        /// Initial and target points use separate instances of the same settings type, so each can
        /// be given its own shape.
        /// </summary>
        public Ohjaus_2D.Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin randoming_initial_point = new Ohjaus_2D.Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin ();
        public Ohjaus_2D.Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin randoming_target_point = new Ohjaus_2D.Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin ();
        public GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin timer = new GameObject_SpawnerTimer_Parametrit_Hallintapaneeliin ();
        public bool set_random_speed;
        public float random_speed_min;
        public float random_speed_max;
    }

    [System.Serializable]
    public class Prefab_and_instances_Parametrit_Hallintapaneeliin {
        /// <summary>
        /// Prefabs can be picked by tag strings, by direct GameObject references, or both, through
        /// these two parallel lists.
        /// </summary>
        public List<string> targetPrefabs_with_Tags = new List<string> ();
        public List<GameObject> targetPrefabs = new List<GameObject> ();
        public Moving_Gameobject_Parametrit_Hallintapaneeliin moving_parameters = new Moving_Gameobject_Parametrit_Hallintapaneeliin ();
        public ForDestroyingInstantiated_Parametrit_Hallintapaneeliin handling_instantiate_in_destroying = new ForDestroyingInstantiated_Parametrit_Hallintapaneeliin ();
        /// <summary>
        /// Instances outside this area are destroyed.
        /// </summary>
        public Rect allowed_area = new Rect (-100, -100, 200, 200);
        /// <summary>
        /// The spawner settings below are created even when this flag is false.
        /// </summary>
        public bool luo_prefabille_spawneri;
        public GameObject_Spawner_Parametrit_Hallintapaneeliin spawnerin_asetukset = new GameObject_Spawner_Parametrit_Hallintapaneeliin ();
    }

    [System.Serializable]
    public class Collisions_and_Triggers_Handling_Parametrit_Hallintapaneeliin {
        [System.Serializable]
        public class Joukko {
            public List<string> prefab_tags = new List<string> ();
            public List<GameObject> prefab_list = new List<GameObject> ();
        }
        /// <summary>
        /// The values carry the names of Unity's collision, trigger and character-controller
        /// message methods.
        /// </summary>
        public enum Col_event {
            OnCollisionEnter,
            OnCollisionExit,
            OnCollisionStay,
            OnTriggerEnter,
            OnTriggerExit,
            OnTriggerStay,
            OnControllerColliderHit
        }
        // tama: the object of group 1, toinen: the object of group 2
        public enum Kohdistus {
            tama,
            toinen
        }
        public Joukko joukko1 = new Joukko ();
        public Joukko joukko2 = new Joukko ();
        /// <summary>
        /// A list, so one rule can react to several of these events at once.
        /// </summary>
        public List<Col_event> col_events = new List<Col_event> ();
        public Kylla_Ei instantiate_new_prefab;
        /// <summary>
        /// Despite its name, this is the whole instantiate settings object, with the prefab, its
        /// destroy timing and its placement.
        /// </summary>
        public ForDestroyingInstantiated_Parametrit_Hallintapaneeliin prefab_to_instantiate = new ForDestroyingInstantiated_Parametrit_Hallintapaneeliin ();
        public Kohdistus instantiate_kohdistus;
        /// <summary>
        /// Separate flags for the two objects, so either, both or neither can be destroyed.
        /// </summary>
        public bool destroy_gameobject;
        public bool destroy_other_gameobject;
        /// <summary>
        /// The extra action runs on the group-1 instance before anything is destroyed.
        /// </summary>
        public bool suorita_lisatoiminto;
    }
}
