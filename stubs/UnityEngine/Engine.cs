// A plain stand-in for Unity's engine (UnityEngine), not Unity: scene objects, components,
// messages, GUI and input, with only the members this project calls. A host program (the
// example, the tests) plays Unity's part: it makes the objects, sets Time and Input and sends the
// frame messages. A prefab asset is stood in for by an inactive GameObject used as a template.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool tuhottu;
        static List<KeyValuePair<Object, float>> ajastetut = new List<KeyValuePair<Object, float>>();

        /// <summary>A clone is active and holds shallow copies of the original's components.</summary>
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject kopio = new GameObject(original.name + "(Clone)") { tag = original.tag, layer = original.layer };
            kopio.komponentit.Clear();
            foreach (Component c in original.komponentit)
            {
                Component k = (Component)c.MemberwiseClone();
                k.gameObject = kopio;
                kopio.komponentit.Add(k);
            }
            kopio.transform = kopio.GetComponent<Transform>();
            kopio.transform.position = position;
            kopio.transform.rotation = rotation;
            return kopio;
        }

        public static void Destroy(Object obj)
        {
            if (ReferenceEquals(obj, null) || obj.tuhottu) return;
            obj.tuhottu = true;
            if (obj is GameObject go)
            {
                go.komponentit.ForEach(c => c.tuhottu = true);
                GameObject.kaikki.Remove(go);
            }
            else if (obj is Component c)
                c.gameObject.komponentit.Remove(c);
        }
        /// <summary>Destroyed once Time.time has passed t seconds from now.</summary>
        public static void Destroy(Object obj, float t)
        {
            ajastetut.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }
        internal static void TuhoaErantyneet()
        {
            ajastetut.FindAll(a => a.Value <= Time.time).ForEach(a => { ajastetut.Remove(a); Destroy(a.Key); });
        }

        /// <summary>The live objects of type T on active GameObjects.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            List<T> loydetyt = new List<T>();
            foreach (GameObject go in GameObject.kaikki)
            {
                if (!go.activeInHierarchy) continue;
                if (go is T t) loydetyt.Add(t);
                foreach (Component c in go.komponentit)
                    if (c is T k) loydetyt.Add(k);
            }
            return loydetyt.ToArray();
        }

        // As in Unity, a destroyed object equals null.
        public static bool operator ==(Object a, Object b)
        {
            bool a_null = ReferenceEquals(a, null) || a.tuhottu, b_null = ReferenceEquals(b, null) || b.tuhottu;
            return a_null || b_null ? a_null && b_null : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return base.Equals(o); }
        public override int GetHashCode() { return base.GetHashCode(); }
    }

    public class GameObject : Object
    {
        internal static List<GameObject> kaikki = new List<GameObject>();
        internal List<Component> komponentit = new List<Component>();
        bool aktiivinen = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            kaikki.Add(this);
        }
        public bool activeInHierarchy { get { return aktiivinen && !tuhottu; } }
        public void SetActive(bool value) { aktiivinen = value; }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            komponentit.Add(c);
            return c;
        }
        public T GetComponent<T>() where T : Component
        {
            return (T)komponentit.Find(c => c is T);
        }

        /// <summary>Calls the method of that name on every component that has it, as Unity does.</summary>
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in komponentit.ToArray())
            {
                if (tuhottu) return;
                MethodInfo m = c.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (m != null)
                    m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
    }
    public class Behaviour : Component { }
    public class MonoBehaviour : Behaviour { }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
    }

    public class Animator : Behaviour
    {
        Dictionary<string, int> kokonaisluvut = new Dictionary<string, int>();
        public void SetInteger(string name, int value) { kokonaisluvut[name] = value; }
        public int GetInteger(string name) { int arvo; kokonaisluvut.TryGetValue(name, out arvo); return arvo; }
    }

    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        public static Camera main { get { return Array.Find(FindObjectsOfType<Camera>(), c => c.gameObject.tag == "MainCamera"); } }
    }

    /// <summary>Keeps its kind and value; nothing is laid out.</summary>
    public class GUILayoutOption
    {
        public readonly string type;
        public readonly object value;
        internal GUILayoutOption(string type, object value) { this.type = type; this.value = value; }
    }

    public static class GUILayout
    {
        public static GUILayoutOption ExpandHeight(bool expand) { return new GUILayoutOption("ExpandHeight", expand); }
        public static GUILayoutOption ExpandWidth(bool expand) { return new GUILayoutOption("ExpandWidth", expand); }
        public static GUILayoutOption Height(float height) { return new GUILayoutOption("Height", height); }
        public static GUILayoutOption MaxHeight(float maxHeight) { return new GUILayoutOption("MaxHeight", maxHeight); }
        public static GUILayoutOption MaxWidth(float maxWidth) { return new GUILayoutOption("MaxWidth", maxWidth); }
        public static GUILayoutOption MinHeight(float minHeight) { return new GUILayoutOption("MinHeight", minHeight); }
        public static GUILayoutOption MinWidth(float minWidth) { return new GUILayoutOption("MinWidth", minWidth); }
        public static GUILayoutOption Width(float width) { return new GUILayoutOption("Width", width); }
        public static void BeginArea(Rect screenRect) { }
        public static void EndArea() { }
        /// <summary>Draws nothing; there is no mouse, so it is never held.</summary>
        public static bool RepeatButton(string text, params GUILayoutOption[] options) { return false; }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        /// <summary>In screen pixels from the bottom left, as in Unity.</summary>
        public Vector2 position;
        public TouchPhase phase;
    }

    /// <summary>The host sets the touches of each frame.</summary>
    public static class Input
    {
        public static Touch[] touches = new Touch[0];
    }

    public static class Screen
    {
        public static int width = 800;
        public static int height = 480;
    }
}
