using UnityEngine;

namespace Ohjaus_2D {
    public static class Ohjattava_2D {
        // The side view plays in x and y, so z is dropped.
        public static Vector2 Convert_to_Vector2 (this Vector3 vektori) {
            return new Vector2 (vektori.x, vektori.y);
        }
    }
}
