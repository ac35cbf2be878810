// Stand-in for the Unity engine: objects, components and transforms, with only what src/ calls
// and what the host example needs to build a scene. Not Unity's code.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;

        /// <summary>
        /// Only GameObjects are copied in this stub, and passing a component throws; Unity clones
        /// the component's object and returns the copy's component.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object {
            return (T)(Object)(original as GameObject).Copy();
        }

        /// <summary>
        /// Removes at once, and only GameObjects; Unity destroys at the end of the frame and also
        /// removes a component passed alone.
        /// </summary>
        public static void Destroy(Object obj) {
            (obj as GameObject)?.Remove();
        }

        /// <summary>
        /// Includes inactive objects, unlike Unity's FindObjectsOfType, which by default returns
        /// only active ones.
        /// </summary>
        public static T[] FindObjectsOfType<T>() where T : Object {
            return Player.objects.Cast<Object>().Concat(Player.objects.SelectMany(g => g.components)).OfType<T>().ToArray();
        }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public Transform transform;
        internal List<Component> components = new List<Component>();
        bool active = true;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            Player.objects.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            active = value;
        }

        public T GetComponent<T>() {
            return transform is T t ? t : components.OfType<T>().FirstOrDefault();
        }

        /// <summary>A Transform type (RectTransform) takes the place of the object's transform.</summary>
        public T AddComponent<T>() where T : Component, new() {
            T component = new T { gameObject = this };
            if (component is Transform t)
                transform = t;
            else
                components.Add(component);
            return component;
        }

        internal GameObject Copy() {
            GameObject copy = new GameObject(name) { tag = tag, active = active };
            copy.transform = (Transform)transform.CopyTo(copy);
            foreach (Component c in components)
                copy.components.Add(c.CopyTo(copy));
            foreach (Transform child in transform)
                child.gameObject.Copy().transform.SetParent(copy.transform);
            return copy;
        }

        internal void Remove() {
            transform.SetParent(null);
            foreach (Transform child in transform)
                child.gameObject.Remove();
            Player.objects.Remove(this);
            Player.routines.RemoveAll(r => r.owner.gameObject == this);
        }
    }

    public class Component : Object {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() {
            return gameObject.GetComponent<T>();
        }

        internal virtual Component CopyTo(GameObject owner) {
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    public class Behaviour : Component { }

    public class Transform : Component, IEnumerable {
        Transform parentTransform;
        List<Transform> children = new List<Transform>();
        public Vector3 position, eulerAngles;

        public Transform parent {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        public void SetParent(Transform newParent) {
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
        }

        /// <summary>
        /// Adds to the Euler angles with no wrapping into 0 to 360, unlike Unity, which rotates by
        /// quaternion.
        /// </summary>
        public void Rotate(float x, float y, float z) {
            eulerAngles += new Vector3(x, y, z);
        }

        public Transform FindChild(string name) {
            return children.FirstOrDefault(c => c.gameObject.name == name);
        }

        /// <summary>The direct children, as a copy, so they may be moved while it is read.</summary>
        public IEnumerator GetEnumerator() {
            return children.ToList().GetEnumerator();
        }

        internal override Component CopyTo(GameObject owner) {
            Transform copy = (Transform)base.CopyTo(owner);
            copy.parentTransform = null;
            copy.children = new List<Transform>();
            return copy;
        }
    }

    public class RectTransform : Transform {
        public Vector2 anchoredPosition;
    }

    public class Texture : Object { }

    public class Sprite : Object { }

    public class Material : Object {
        public Texture mainTexture;
    }

    public class Renderer : Component {
        public Material[] materials;

        internal override Component CopyTo(GameObject owner) {
            Renderer copy = (Renderer)base.CopyTo(owner);
            copy.materials = materials.Select(m => new Material { name = m.name, mainTexture = m.mainTexture }).ToArray();
            return copy;
        }
    }

    public class Collider : Component { }
}
