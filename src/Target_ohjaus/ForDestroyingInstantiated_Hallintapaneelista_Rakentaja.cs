/*
 * Builds the settings for spawning a prefab when an object is destroyed, or returns null when no
 * prefab is given. The coordinate and rotation settings are passed on only when
 * koordinaattien_maaritys_vapaasti is set; otherwise both reach the ForDestroyingInstantiated
 * constructor as null.
 */
using UnityEngine;

namespace Target_ohjaus {
    public class ForDestroyingInstantiated_Hallintapaneelista_Rakentaja {

        public ForDestroyingInstantiated Rakenna (ForDestroyingInstantiated_Parametrit_Hallintapaneeliin parametrit) {
            if (parametrit.prefab_to_instantiate != null) {
                Koordinaattiasetukset_Hallintapaneeliin koordinaatin_maaritys = null;
                Rotationasetukset_Hallintapaneeliin rotation_maaritys = null;
              
                if (parametrit.koordinaattien_maaritys_vapaasti) {
                    koordinaatin_maaritys = parametrit.instantiate_koordinaatin_maaritys;
                    rotation_maaritys = parametrit.instantiate_rotation_maaritys;
                }
                return new ForDestroyingInstantiated (parametrit.prefab_to_instantiate, parametrit.destroy_instantiated_gameobject, parametrit.time_to_destroy_instantiated_gameobject, koordinaatin_maaritys, rotation_maaritys);
            } else
                return null;
        }
        
    }
}
