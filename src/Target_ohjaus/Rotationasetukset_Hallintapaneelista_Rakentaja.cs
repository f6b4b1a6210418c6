/*
 * Turns panel rotation settings and a transform into a Quaternion using one of three modes. A mode
 * that is not matched returns a default-constructed Quaternion, which is not identity.
 */
using UnityEngine;

namespace Target_ohjaus {
    public class Rotationasetukset_Hallintapaneelista_Rakentaja {
        public Quaternion Rakenna (Rotationasetukset_Hallintapaneeliin parametrit, Transform transform) {
            Quaternion rotation = new Quaternion ();
            // Relative mode adds Euler angles, so a current (0, 0, 90) plus (0, 0, 45) gives Euler
            // (0, 0, 135).
            if (parametrit.maaritystapa == Rotationasetukset_Hallintapaneeliin.Maaritystapa.quaternion_identity)
                rotation = Quaternion.identity;
            else if (parametrit.maaritystapa == Rotationasetukset_Hallintapaneeliin.Maaritystapa.absoluuttinen)
                rotation = Quaternion.Euler (parametrit.kiertoparametri);
            else if (parametrit.maaritystapa == Rotationasetukset_Hallintapaneeliin.Maaritystapa.suhteessa_transform_rotationiin) 
                rotation = Quaternion.Euler (transform.rotation.eulerAngles + parametrit.kiertoparametri);
            return rotation;
        }
            
    }
}
