// Stand-in for the Unity engine (not rebuilt here): objects, components and the transform tree.
// Transforms carry position and rotation; scale is not modelled.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Only a null reference tests false here; in Unity a destroyed object tests false as well.
        /// </summary>
        public static implicit operator bool(Object exists) { return (object)exists != null; }
    }

    public class GameObject : Object
    {
        internal static readonly List<GameObject> sScene = new List<GameObject>();
        readonly List<Component> mComponents = new List<Component>();

        /// <summary>
        /// Any string is accepted here; Unity throws when the tag is not defined in its tag list.
        /// </summary>
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            sScene.Add(this);
        }

        public Transform transform { get; private set; }

        /// <summary>
        /// Awake is not called here; Unity runs a MonoBehaviour's Awake inside AddComponent on an
        /// active object.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            component.gameObject = this;
            mComponents.Add(component);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return (T)GetComponent(typeof(T));
        }

        internal Component GetComponent(Type type)
        {
            foreach (Component component in mComponents)
            {
                if (type.IsInstanceOfType(component))
                {
                    return component;
                }
            }
            return null;
        }

        internal IEnumerable<Component> Components { get { return mComponents; } }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public string tag { get { return gameObject.tag; } }
    }

    public class MonoBehaviour : Component
    {
        internal bool mAwake;
    }

    public class Transform : Component
    {
        Transform mParent;
        readonly List<Transform> mChildren = new List<Transform>();

        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; } = Quaternion.identity;

        /// <summary>As in Unity, a new parent keeps the world pose.</summary>
        public Transform parent
        {
            get { return mParent; }
            set
            {
                Vector3 worldPosition = position;
                Quaternion worldRotation = rotation;
                if (mParent != null)
                {
                    mParent.mChildren.Remove(this);
                }
                mParent = value;
                if (mParent != null)
                {
                    mParent.mChildren.Add(this);
                }
                position = worldPosition;
                rotation = worldRotation;
            }
        }

        public Vector3 position
        {
            get { return mParent == null ? localPosition : mParent.TransformPoint(localPosition); }
            set { localPosition = mParent == null ? value : mParent.InverseTransformPoint(value); }
        }

        public Quaternion rotation
        {
            get { return mParent == null ? localRotation : mParent.rotation * localRotation; }
            set { localRotation = mParent == null ? value : Quaternion.Inverse(mParent.rotation) * value; }
        }

        public Vector3 eulerAngles { get { return rotation.eulerAngles; } }
        public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
        public Vector3 forward { get { return rotation * Vector3.forward; } }
        public Vector3 right { get { return rotation * Vector3.right; } }
        public Vector3 up { get { return rotation * Vector3.up; } }

        Vector3 TransformPoint(Vector3 point) { return position + rotation * point; }

        public Vector3 InverseTransformPoint(Vector3 point)
        {
            return Quaternion.Inverse(rotation) * (point - position);
        }

        public Vector3 TransformDirection(Vector3 direction) { return rotation * direction; }

        /// <summary>Follows a path of child names such as "a/b/c"; null when a step is missing.</summary>
        public Transform Find(string path)
        {
            Transform current = this;
            foreach (string step in path.Split('/'))
            {
                current = current.mChildren.Find(child => child.name == step);
                if (current == null)
                {
                    return null;
                }
            }
            return current;
        }

        /// <summary>This object first, then its children depth first.</summary>
        public Component GetComponentInChildren(Type type)
        {
            Component found = gameObject.GetComponent(type);
            for (int i = 0; found == null && i < mChildren.Count; i++)
            {
                found = mChildren[i].GetComponentInChildren(type);
            }
            return found;
        }
    }

    /// <summary>MovePosition and MoveRotation move the transform at once.</summary>
    public class Rigidbody : Component
    {
        /// <summary>
        /// The transform changes inside the call; Unity applies MovePosition and MoveRotation at
        /// the next physics step.
        /// </summary>
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1f, 1f, 1f);
    }

    public class Material : Object
    {
        public Color color;
    }

    public class MeshRenderer : Component
    {
        public Material material = new Material();
    }

    public class Texture2D : Object
    {
        /// <summary>
        /// Width and height are ignored here; Unity's constructor makes a texture of that size.
        /// </summary>
        public Texture2D(int width, int height)
        {
        }
    }

    /// <summary>A contact the host reports: the GameObject that was hit.</summary>
    public class Collision
    {
        public Collision(GameObject other) { gameObject = other; }

        public GameObject gameObject { get; private set; }
    }
}
