/*
 * Builds the rotation settings from the panel. With aseta_ennen_kiertoa_kulkusuuntaan set it
 * returns the SetRotationFirst_to_Direction_and_Then_Rotate subclass, otherwise the plain class,
 * both with the same eulerAngles.
 */
using UnityEngine;

namespace Target_ohjaus {
    public class Rotate_GameObject_Hallintapaneelista_Rakentaja {
        public Prefab_and_instances.Rotate_GameObject Rakenna (Rotate_GameObject_Parametrit_Hallintapaneeliin parametrit) {
            if (parametrit.aseta_ennen_kiertoa_kulkusuuntaan)
                return new Prefab_and_instances.SetRotationFirst_to_Direction_and_Then_Rotate (parametrit.eulerAngles);
            else
                return new Prefab_and_instances.Rotate_GameObject (parametrit.eulerAngles);
            
        }
        
    }
}
