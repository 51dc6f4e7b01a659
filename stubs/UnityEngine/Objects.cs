// Stand-in for the Unity engine: objects, components and the scene's transforms.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName = "";
        internal bool destroyed;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        /// <summary>An object counts as false once it is destroyed, or when there is none.</summary>
        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        /// <summary>A copy named NAME(Clone), with copies of its components and children.</summary>
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // The cast means only a GameObject can be copied here, so passing a component throws
            // InvalidCastException, unlike Unity, which copies the component's whole object and
            // returns the matching component.
            GameObject copy = ((GameObject)original).Copy(null);
            copy.name = original.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            copy.Add();
            return copy;
        }

        /// <summary>Takes an object or a component away at the end of the frame.</summary>
        public static void Destroy(Object o)
        {
            if (o != null) Engine.destroyed.Add(o);
        }

        /// <summary>An array of that element type, holding the scene's live objects or components.</summary>
        public static Object[] FindObjectsOfType(Type type)
        {
            var found = Engine.objects.Cast<Object>().Concat(Engine.objects.SelectMany(g => g.components))
                .Where(type.IsInstanceOfType).ToArray();
            Array array = Array.CreateInstance(type, found.Length);
            Array.Copy(found, array, found.Length);
            return (Object[])array;
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly Transform transform;
        internal readonly List<Component> components = new List<Component>();

        /// <summary>A new object in the running scene; GameObject.Prefab keeps one out of it.</summary>
        public GameObject(string name) : this(name, true)
        {
        }

        GameObject(string name, bool inScene)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (inScene) Engine.objects.Add(this);
        }

        /// <summary>An object held outside the scene, to be copied by Instantiate.</summary>
        public static GameObject Prefab(string name)
        {
            return new GameObject(name, false);
        }

        internal bool live { get { return Engine.objects.Contains(this); } }

        internal GameObject Copy(Transform parent)
        {
            GameObject copy = new GameObject(name, false) { tag = tag };
            copy.transform.localPosition = transform.localPosition;
            copy.transform.localRotation = transform.localRotation;
            copy.transform.parent = parent;
            foreach (Component c in components)
                copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform.children)
                child.gameObject.Copy(copy.transform);
            return copy;
        }

        /// <summary>Puts this object and its children into the scene and wakes their scripts.</summary>
        internal void Add()
        {
            Engine.objects.Add(this);
            foreach (Component c in components)
                Engine.Send(c, "Awake");
            foreach (Transform child in transform.children)
                child.gameObject.Add();
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(string className)
        {
            // Only types that Type.GetType finds as UnityEngine.X are found, so a script class
            // outside that namespace gives a null type and the call throws, unlike Unity's string
            // form, which also added script classes.
            return AddComponent(Type.GetType("UnityEngine." + className));
        }

        Component AddComponent(Type type)
        {
            Component c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (live) Engine.Send(c, "Awake");
            return c;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
        public Collider collider { get { return GetComponent<Collider>(); } }
        public Renderer renderer { get { return GetComponent<Renderer>(); } }
        public Animation animation { get { return GetComponent<Animation>(); } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        /// <summary>By name, or by a path "a/b": the child b of an object named a.</summary>
        public static GameObject Find(string path)
        {
            string[] parts = path.Split('/');
            foreach (GameObject g in Engine.objects.Where(o => o.name == parts[0]).ToList())
            {
                Transform t = g.transform;
                for (int i = 1; i < parts.Length && t != null; i++)
                    t = t.Find(parts[i]);
                if (t != null) return t.gameObject;
            }
            return null;
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(o => o.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        internal bool started;

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody rigidbody { get { return gameObject.rigidbody; } }
        public Collider collider { get { return gameObject.collider; } }
        public Animation animation { get { return gameObject.animation; } }
        public AudioSource audio { get { return gameObject.audio; } }
        public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

        internal Component CopyTo(GameObject owner)
        {
            // MemberwiseClone is shallow, so lists and references stay shared with the original,
            // unlike Unity, which copies serialized fields and points references within the copied
            // hierarchy at the copies.
            Component c = (Component)MemberwiseClone();
            c.gameObject = owner;
            c.started = false;
            return c;
        }
    }

    public class MonoBehaviour : Component
    {
        /// <summary>Runs the routine to its first yield; the engine resumes it each frame after.</summary>
        public void StartCoroutine(IEnumerator routine)
        {
            // Returns nothing here, where Unity's StartCoroutine returns a Coroutine that can be
            // yielded on or stopped.
            Engine.Resume(new Engine.Routine { owner = this, steps = routine });
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        /// <summary>Setting the parent keeps the object's place in the world.</summary>
        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 position
        {
            get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
            set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
        }

        public Quaternion rotation
        {
            get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
            set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
        }

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>Moves along the object's own axes.</summary>
        public void Translate(Vector3 move) { position += rotation * move; }
        public void Translate(float x, float y, float z) { Translate(new Vector3(x, y, z)); }

        /// <summary>Turns about the object's own axes, in degrees.</summary>
        public void Rotate(float x, float y, float z) { localRotation = localRotation * Quaternion.Euler(x, y, z); }

        /// <summary>A direct child by name.</summary>
        public Transform Find(string childName)
        {
            // Only a direct child with exactly that name matches, where Unity's Transform.Find
            // also follows a path such as a/b.
            return children.FirstOrDefault(c => c.name == childName);
        }
    }

    public class Rigidbody : Component
    {
        public float mass = 1;
        public bool isKinematic;
        public bool useGravity = true;
        public Vector3 velocity;

        /// <summary>Pushes the body along its own rotation for one physics step.</summary>
        public void AddRelativeForce(Vector3 force)
        {
            // Velocity changes at once by force over mass times Time.deltaTime, where Unity
            // applies the force during its next physics step.
            if (!isKinematic) velocity += transform.rotation * force / mass * Time.deltaTime;
        }
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    /// <summary>A box of the given size around its object, kept level with the world's axes.</summary>
    public class BoxCollider : Collider
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Renderer : Component
    {
        public bool enabled = true;
    }

    public class Animation : Component
    {
        string playing;

        /// <summary>Prints the clip when it is not the one already playing.</summary>
        public void CrossFade(string clip)
        {
            if (clip != playing) Engine.Out("animation " + clip);
            playing = clip;
        }
    }

    public class AudioSource : Component
    {
        public void PlayOneShot(AudioClip clip) { Engine.Out("sound " + clip.name); }
    }

    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class Texture : Object
    {
        public int width, height;

        public Texture(string name, int width, int height)
        {
            this.name = name;
            this.width = width;
            this.height = height;
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
}
