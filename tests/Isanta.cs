/*
 * Static helpers that run a scene for every test. UusiScene resets global state, Aloita sends
 * Awake to every object and only then Start, and Ruudut advances fixed 0.02 s frames. Laatikko
 * builds collider boxes and Prefab makes inactive templates from them. Maara counts objects by
 * exact name, which is how tests count clones.
 */
using UnityEngine;
using Target_ohjaus;

// Plays Unity's part for the tests on the engine stand-in: a fresh scene, Awake and Start, frames.
static class Isanta
{
    /// <summary>
    /// Used as both frame and fixed time, so one Ruudut step is one physics step and 50 steps are
    /// one second.
    /// </summary>
    public const float dt = 0.02f;

    public static void UusiScene()
    {
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) Object.Destroy(go);
        // Instance holds static registries of prefabs, spawners and collision handlers, so they
        // must be emptied or one test's entries would reach the next.
        Instance.gameObject_Prefabs.Clear();
        Instance.gameObject_Prefabs_before_cleaning.Clear();
        Instance.gameObject_Spawners.Clear();
        Instance.collisions_and_Triggers_Handlers.Clear();
        Input.touches = new Touch[0];
        Time.deltaTime = Time.fixedDeltaTime = dt;
        Time.time = 0;
        // A fixed seed makes random spawn counts and positions repeat from run to run.
        Random.InitState(1);
    }

    public static void Aloita()
    {
        // Every Awake finishes before any Start, so Start code can rely on other objects' Awake.
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("Awake");
        foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("Start");
    }

    // frames in Unity's order: FixedUpdate, physics, Update, OnGUI
    public static void Ruudut(int maara)
    {
        for (int i = 0; i < maara; i++)
        {
            // Time.time is advanced first, so every callback in the frame sees the same time;
            // after n frames it equals n * 0.02.
            Time.time += dt;
            // The object list is looked up again for each phase, so an object created earlier in a
            // frame also gets that frame's later phases.
            foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("FixedUpdate");
            Physics.Simulate(dt);
            foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("Update");
            foreach (GameObject go in Object.FindObjectsOfType<GameObject>()) go.SendMessage("OnGUI");
        }
    }

    public static GameObject Laatikko(string nimi, Vector3 paikka, Vector3 koko)
    {
        GameObject laatikko = new GameObject(nimi);
        laatikko.transform.position = paikka;
        laatikko.AddComponent<BoxCollider>().size = koko;
        return laatikko;
    }

    // a prefab asset: an inactive template
    public static GameObject Prefab(string nimi)
    {
        GameObject prefab = Laatikko(nimi, Vector3.zero, new Vector3(0.5f, 0.5f, 0.5f));
        // Deactivated so that only its clones, named with the "(Clone)" suffix, take part in the
        // scene.
        prefab.SetActive(false);
        return prefab;
    }

    public static int Maara(string nimi)
    {
        // Exact match: the template "Laiva" is not counted when asking for "Laiva(Clone)".
        return System.Array.FindAll(Object.FindObjectsOfType<GameObject>(), go => go.name == nimi).Length;
    }
}
