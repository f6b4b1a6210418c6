/*
 * Passes target, bounds, lag factor, maximum zoom and zoom speed threshold from the panel settings
 * into a new SmoothCamera.
 */
using UnityEngine;

namespace Target_ohjaus {
    public class SmoothCamera_Hallintapaneelista_Rakentaja {
        public SmoothCamera Rakenna (SmoothCamera_Asetukset_Hallintapaneeliin parametrit) {
            return new SmoothCamera (parametrit.target, parametrit.boundries, parametrit.movementLagFactor, parametrit.maximumZoom, parametrit.zoomSpeedThreshold);
        }
             
    }
}
