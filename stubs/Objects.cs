// Stand-in for the Unity engine's objects and components (UnityEngine): not the engine, only the
// members the game's scripts call, with the behaviour of ../shared/engine.md. Nothing is rendered.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        internal virtual bool IsDestroyed { get { return false; } }

        // A destroyed object compares equal to null, as in the engine.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.IsDestroyed;
            bool bNull = (object)b == null || b.IsDestroyed;
            if (aNull || bNull)
                return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static implicit operator bool(Object o)
        {
            return o != null;
        }

        public override bool Equals(object other)
        {
            return other is Object && this == (Object)other;
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        /// <summary>
        /// Any argument that is not a GameObject throws InvalidCastException in this stub, while
        /// Unity's Destroy also removes a single component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f)
        {
            Engine.destroys.Add(new KeyValuePair<GameObject, float>((GameObject)obj, Time.time + t));
        }

        // Copies the object with its children and components, puts it at the scene root and wakes it.
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = original.Copy();
            copy.name = original.name + "(Clone)";
            // The clone is always made active here, whereas Unity keeps the original's active
            // state.
            copy.activeSelf = true;
            Engine.WakeAll();
            return copy;
        }

        /// <summary>
        /// Does nothing here, while Unity moves the object to a scene that outlives scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        internal bool destroyed;
        internal bool prefab;
        internal List<Component> components = new List<Component>();

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            activeSelf = true;
            Engine.objects.Add(this);
            transform = (Transform)Attach(components.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform());
            foreach (Type type in components.Where(type => type != typeof(RectTransform)))
                Attach((Component)Activator.CreateInstance(type));
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; internal set; }
        public bool activeInHierarchy { get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
        public bool active { get { return activeSelf; } set { SetActive(value); } }

        internal override bool IsDestroyed { get { return destroyed; } }
        internal bool InScene { get { return !destroyed && (transform.parent == null ? !prefab : transform.parent.gameObject.InScene); } }
        internal bool Live { get { return InScene && activeInHierarchy; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
            if (value)
                Engine.WakeAll();
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            return (T)Attach(new T());
        }

        internal Component Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            Engine.components.Add(component);
            return component;
        }

        internal GameObject Copy()
        {
            GameObject copy = new GameObject(name, transform is RectTransform ? new[] { typeof(RectTransform) } : new Type[0]);
            copy.tag = tag;
            copy.activeSelf = activeSelf;
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localScale = transform.localScale;
            copy.transform.rotation = transform.rotation;
            foreach (Component component in components.Where(c => c != transform))
                copy.Attach(component.Clone());
            foreach (Transform child in transform)
                child.gameObject.Copy().transform.SetParent(copy.transform, false);
            return copy;
        }

        public static GameObject Find(string name)
        {
            // Only whole names match here; Unity also treats a name containing '/' as a path
            // through the hierarchy.
            return Engine.objects.FirstOrDefault(go => go.Live && go.name == name);
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return FindGameObjectsWithTag(tag).FirstOrDefault();
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // Any tag string gives an array here, unlike Unity, which throws for a tag not defined
            // in the project.
            return Engine.objects.Where(go => go.Live && go.tag == tag).ToArray();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        internal override bool IsDestroyed { get { return gameObject.destroyed; } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component Clone()
        {
            return (Component)MemberwiseClone();
        }
    }

    public class Transform : Component, IEnumerable
    {
        internal List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);
        public Quaternion rotation = new Quaternion { w = 1f };

        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            // Adds plain offsets up the parent chain, ignoring the parents' rotation and scale,
            // which Unity applies.
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 world = position;
            if (parent != null)
                parent.children.Remove(this);
            parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
            if (worldPositionStays)
                position = world;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public Transform Find(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found.children.FirstOrDefault(child => child.gameObject.name == part);
                if (found == null)
                    return null;
            }
            return found;
        }

        public IEnumerator GetEnumerator()
        {
            return children.ToList().GetEnumerator();
        }
    }

    public class RectTransform : Transform
    {
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        internal override Component Clone()
        {
            MonoBehaviour copy = (MonoBehaviour)base.Clone();
            copy.awoken = copy.started = false;
            return copy;
        }

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.Step(new Engine.Routine { owner = this, steps = routine });
        }

        public void Invoke(string methodName, float time)
        {
            InvokeRepeating(methodName, time, -1f);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokes.Add(new Engine.Call { owner = this, method = methodName, due = Time.time + time, repeat = repeatRate });
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }

    public class WaitForSeconds
    {
        internal float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Camera : Behaviour
    {
        // Orthographic size 5: the screen's height spans 10 world units.
        const float PixelsPerUnit = Screen.height / 10f;

        public static Camera main
        {
            get
            {
                GameObject go = GameObject.FindGameObjectWithTag("MainCamera");
                return go == null ? null : go.GetComponent<Camera>();
            }
        }

        public Vector3 ScreenToWorldPoint(Vector3 pixel)
        {
            Vector3 at = transform.position;
            return new Vector3(at.x + (pixel.x - Screen.width / 2f) / PixelsPerUnit, at.y + (pixel.y - Screen.height / 2f) / PixelsPerUnit, at.z + pixel.z);
        }

        public Ray ScreenPointToRay(Vector3 pixel)
        {
            // The ray has no direction here, unlike Unity's.
            return new Ray { origin = ScreenToWorldPoint(pixel) };
        }
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public class Sprite : Object
    {
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public int sortingOrder;
    }

    public class Rigidbody2D : Component
    {
        public float gravityScale = 1f;
    }

    public class AudioSource : Behaviour
    {
        public bool loop;
        public bool isPlaying { get; private set; }

        public void Play()
        {
            // Stays true until Stop, unlike Unity, where isPlaying turns false once a non-looping
            // clip ends.
            isPlaying = true;
        }

        public void Stop()
        {
            isPlaying = false;
        }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; private set; }
    }
}
