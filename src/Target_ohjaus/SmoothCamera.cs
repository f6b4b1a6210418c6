using UnityEngine;

namespace Target_ohjaus {
    /// <summary>
    /// Moves the main camera toward its target by the lag factor each frame, inside boundries,
    /// and zooms out toward maximumZoom times its size while the target moves faster than
    /// zoomSpeedThreshold.
    /// </summary>
    public class SmoothCamera {
        public Transform target;
        public Rect boundries;
        public float movementLagFactor;
        public float maximumZoom;
        public float zoomSpeedThreshold;
        public Camera camera;
        float alkuperainen_koko;
        Vector3 edel_target_position;

        public SmoothCamera (Transform p_target, Rect p_boundries, float p_movementLagFactor, float p_maximumZoom, float p_zoomSpeedThreshold) {
            target = p_target;
            boundries = p_boundries;
            movementLagFactor = p_movementLagFactor;
            maximumZoom = p_maximumZoom;
            zoomSpeedThreshold = p_zoomSpeedThreshold;
            camera = Camera.main;
            alkuperainen_koko = camera.orthographicSize;
            edel_target_position = target.position;
        }

        // called every frame
        public void Paivita () {
            Transform transform = camera.transform;
            Vector3 position = transform.position + (target.position - transform.position) * movementLagFactor;
            transform.position = new Vector3 (Mathf.Clamp (position.x, boundries.xMin, boundries.xMax), Mathf.Clamp (position.y, boundries.yMin, boundries.yMax), transform.position.z);

            float nopeus = Vector3.Distance (target.position, edel_target_position) / Time.deltaTime;
            edel_target_position = target.position;
            float haluttu_koko = nopeus > zoomSpeedThreshold ? alkuperainen_koko * maximumZoom : alkuperainen_koko;
            camera.orthographicSize += (haluttu_koko - camera.orthographicSize) * movementLagFactor;
        }
    }
}
