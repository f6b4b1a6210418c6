using UnityEngine;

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
        public Maaritystapa maaritystapa;
        public Vector3 kiertoparametri;
               
    }
    //-------------------------------------------------------------------------

    [System.Serializable]
    public enum Kylla_Ei {
        ei,
        kylla
    }
        
    [System.Serializable]
    public class SmoothCamera_Asetukset_Hallintapaneeliin {
        public Transform target;
        public bool kamera_kaytossa = true;
        /// <summary>
        /// Rect (0, 0, 10, 10) means x = 0, y = 0, width = 10 and height = 10.
        /// </summary>
        public Rect boundries = new Rect (0, 0, 10, 10);
        public float movementLagFactor = 0.1f;
        public float maximumZoom = 1.1f;
        public float zoomSpeedThreshold = 0.1f;
       
    }
}
