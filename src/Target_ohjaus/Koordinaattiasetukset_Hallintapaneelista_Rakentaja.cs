/*
 * Computes a 2D position from panel settings and a transform, using one of four modes chosen by
 * maaritystapa. A mode that is not matched leaves the zero vector.
 */
using UnityEngine;

namespace Target_ohjaus {
    public class Koordinaattiasetukset_Hallintapaneelista_Rakentaja {
        public Vector2 Rakenna (Koordinaattiasetukset_Hallintapaneeliin parametrit, Transform transform) {
            Vector2 initial_position = new Vector2 ();
            if (parametrit.maaritystapa == Koordinaattiasetukset_Hallintapaneeliin.Maaritystapa.absoluuttinen)
                initial_position = parametrit.koordinaattiparametri;
            else if (parametrit.maaritystapa == Koordinaattiasetukset_Hallintapaneeliin.Maaritystapa.suhteessa_transform_positioniin) {
                // Offset mode adds koordinaattiparametri to the transform's x and y, so position
                // (2, 3) with (1, -1) gives (3, 2).
                initial_position = Ohjaus_2D.Ohjattava_2D.Convert_to_Vector2 (transform.position);
                initial_position = initial_position + parametrit.koordinaattiparametri;
            } else if (parametrit.maaritystapa == Koordinaattiasetukset_Hallintapaneeliin.Maaritystapa.suhteessa_transform_positionin_forwardiin) {
                initial_position = LaskeKoordinaatitVektorinSuuntaan (transform.position, transform.forward, parametrit.koordinaattiparametri);
            }
                
            else if (parametrit.maaritystapa == Koordinaattiasetukset_Hallintapaneeliin.Maaritystapa.suhteessa_transform_positionin_rightiin) {
                initial_position = LaskeKoordinaatitVektorinSuuntaan (transform.position, transform.right, parametrit.koordinaattiparametri);
            }
            return initial_position;
        }

        /// <summary>
        /// Multiplies per component rather than by a single scale, so position (2, 3), direction
        /// (1, 0) and skaalaaja (5, 5) give (7, 3). The Vector3 arguments passed from Rakenna lose
        /// their z here.
        /// </summary>
        public Vector2 LaskeKoordinaatitVektorinSuuntaan (Vector2 initial_position, Vector2 suuntavektori, Vector2 skaalaaja) {
            initial_position.x = initial_position.x + suuntavektori.x * skaalaaja.x;
            initial_position.y = initial_position.y + suuntavektori.y * skaalaaja.y;
            return initial_position;
        }
    }
}
