/*
 * Places one copy of the prefab relative to a given transform. Without settings, the copy takes
 * the transform's pose; each given setting is built against that same transform, so the copy
 * follows the object it is spawned at. A timed destroy can be set up at the same time.
 */
using UnityEngine;

namespace Target_ohjaus {
    /// <summary>
    /// Instantiates its prefab at a transform: placed and turned by the settings when they are
    /// given, else at the transform's own pose. Destroys it after the time when asked.
    /// </summary>
    public class ForDestroyingInstantiated {
        public GameObject prefab_to_instantiate;
        public bool destroy_instantiated_gameobject;
        public float time_to_destroy_instantiated_gameobject;
        public Koordinaattiasetukset_Hallintapaneeliin koordinaatin_maaritys;
        public Rotationasetukset_Hallintapaneeliin rotation_maaritys;

        public ForDestroyingInstantiated (GameObject p_prefab_to_instantiate, bool p_destroy_instantiated_gameobject, float p_time_to_destroy_instantiated_gameobject, Koordinaattiasetukset_Hallintapaneeliin p_koordinaatin_maaritys, Rotationasetukset_Hallintapaneeliin p_rotation_maaritys) {
            prefab_to_instantiate = p_prefab_to_instantiate;
            destroy_instantiated_gameobject = p_destroy_instantiated_gameobject;
            time_to_destroy_instantiated_gameobject = p_time_to_destroy_instantiated_gameobject;
            koordinaatin_maaritys = p_koordinaatin_maaritys;
            rotation_maaritys = p_rotation_maaritys;
        }

        /// <summary>
        /// For example, with both settings null the copy appears at transform.position with
        /// transform.rotation.
        /// </summary>
        public GameObject Instantiate (Transform transform) {
            Vector3 position = transform.position;
            Quaternion rotation = transform.rotation;
            if (koordinaatin_maaritys != null)
                position = new Koordinaattiasetukset_Hallintapaneelista_Rakentaja ().Rakenna (koordinaatin_maaritys, transform);
            if (rotation_maaritys != null)
                rotation = new Rotationasetukset_Hallintapaneelista_Rakentaja ().Rakenna (rotation_maaritys, transform);
            // Written as Object.Instantiate because this class has its own Instantiate, which
            // would otherwise be called.
            GameObject instantiated = Object.Instantiate (prefab_to_instantiate, position, rotation);
            // Destroy with a delay removes the copy that many seconds later; with 0 it goes at the
            // end of the frame.
            if (destroy_instantiated_gameobject)
                Object.Destroy (instantiated, time_to_destroy_instantiated_gameobject);
            return instantiated;
        }
    }
}
