/*
 * Picks and builds the movement object for a prefab from panel settings. The rotation part is
 * built first, through Rotate_GameObject_Hallintapaneelista_Rakentaja, and handed to whichever
 * movement type moving_mode selects. Every type gets the same speed and turn_speed.
 */
using UnityEngine;

namespace Target_ohjaus {
    public class Moving_Gameobject_Hallintapaneelista_Rakentaja {
        public Prefab_and_instances.Moving_Gameobject Rakenna (Moving_Gameobject_Parametrit_Hallintapaneeliin parametrit) {
            // Left null when add_rotation is not kylla, and the null is then handed to whichever
            // movement type is built.
            Prefab_and_instances.Rotate_GameObject rotate_parameters = null;
            if (parametrit.add_rotation == Kylla_Ei.kylla)
                rotate_parameters = new Rotate_GameObject_Hallintapaneelista_Rakentaja ().Rakenna (parametrit.rotation_parameters);
            // only_rotation uses the base Moving_Gameobject class itself, and each other listed
            // mode uses the subclass of the same name. A mode that is not listed returns null.
            if (parametrit.moving_mode == Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.only_rotation)
                return new Prefab_and_instances.Moving_Gameobject (parametrit.speed, parametrit.turn_speed, rotate_parameters);
            else if (parametrit.moving_mode == Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.MoveToSelectedDirection)
                return new Prefab_and_instances.MoveToSelectedDirection (parametrit.speed, parametrit.turn_speed, rotate_parameters);
            else if (parametrit.moving_mode == Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.MoveToSelectedPosition)
                return new Prefab_and_instances.MoveToSelectedPosition (parametrit.speed, parametrit.turn_speed, rotate_parameters);
            else if (parametrit.moving_mode == Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.MoveToSelectedPosition_and_ThenDestroying) {
                Prefab_and_instances.MoveToSelectedPosition_and_ThenDestroying move_to_Selected_position_and_then_destroying = new Prefab_and_instances.MoveToSelectedPosition_and_ThenDestroying (parametrit.speed, parametrit.turn_speed, rotate_parameters);
                // Only this mode takes the trigger distance from the target position; the setting
                // is not read for any other mode.
                move_to_Selected_position_and_then_destroying.AsetaLiipaisuetaisyys_kohdepositionista ( parametrit.liipaisu_etaisyys_kohdepositionista_vain_MoveToSelectedPosition_and_ThenDestroying);
                return move_to_Selected_position_and_then_destroying;
            }
            else if (parametrit.moving_mode == Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.MoveTowardSelectedTarget)
                return new Prefab_and_instances.MoveTowardSelectedTarget (parametrit.speed, parametrit.turn_speed, rotate_parameters);
            else if (parametrit.moving_mode == Moving_Gameobject_Parametrit_Hallintapaneeliin.MovingMode.MoveTowardClosestTarget)
                return new Prefab_and_instances.MoveTowardClosestTarget (parametrit.speed, parametrit.turn_speed,rotate_parameters);
            else
                return null;
        }


      
    }
}
