using UnityEngine;

namespace Ohjaus_2D {
    /// <summary>
    /// Gives a random point inside a rectangle or a circle around the center.
    /// </summary>
    public class Get_RandomPoint_from_Shape {
        public Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin.Shape shape;
        public Vector2 center;
        public Vector2 size;
        public float radius;

        public Get_RandomPoint_from_Shape (Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin.Shape p_shape, Vector2 p_center, Vector2 p_size, float p_radius) {
            shape = p_shape;
            center = p_center;
            size = p_size;
            radius = p_radius;
        }

        public Vector2 Get_Point () {
            if (shape == Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin.Shape.rectangle)
                return center + new Vector2 (Random.Range (-size.x / 2, size.x / 2), Random.Range (-size.y / 2, size.y / 2));
            // The square root spreads the points evenly over the circle's area.
            float kulma = Random.Range (0f, 2 * Mathf.PI);
            return center + new Vector2 (Mathf.Cos (kulma), Mathf.Sin (kulma)) * radius * Mathf.Sqrt (Random.Range (0f, 1f));
        }
    }

    public class Get_RandomPoint_from_Shape_Hallintapaneelista_Rakentaja {
        public Get_RandomPoint_from_Shape Rakenna (Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin parametrit) {
            return new Get_RandomPoint_from_Shape (parametrit.shape, parametrit.center, parametrit.size, parametrit.radius);
        }
    }

    [System.Serializable]
    public class Get_RandomPoint_from_Shape_Parametrit_Hallintapaneeliin {
        public enum Shape {
            rectangle,
            circle
        }
        public Shape shape;
        public Vector2 center;
        /// <summary>
        /// Width and height of the rectangle; the circle reads radius instead.
        /// </summary>
        public Vector2 size;
        public float radius;
    }
}
