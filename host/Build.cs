// Stand-in helpers for the scene files: what a scene in the editor would hold is set here in code.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Host
{
    // Helpers the scene builders use to make objects and set the fields a scene file would hold.
    public static class Build
    {
        /// <summary>
        /// Creates a named object at the root when no parent is given; with a parent, SetParent
        /// with worldPositionStays false keeps the new object's local position, rotation and scale
        /// at their defaults instead of adjusting them to hold its world placement.
        /// </summary>
        public static GameObject Obj(string name, Transform parent = null)
        {
            GameObject go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent, false);
            return go;
        }

        public static GameObject Obj(string name, Vector3 position, Transform parent = null)
        {
            GameObject go = Obj(name, parent);
            // Set after parenting and in world space, so the object lands at this point whatever
            // the parent's transform; for example, with an unrotated, unscaled parent at (0, 5,
            // 0), position (0, 1, -10) gives localPosition (0, -4, -10).
            go.transform.position = position;
            return go;
        }

        public static void Set(object target, string field, object value)
        {
            // Walks from the runtime type up through each base type, because DeclaredOnly makes
            // every step look only at that type's own members; private fields declared on a base
            // class are found this way.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(field, flags);
                // At each level a field takes precedence over a property of the same name, and the
                // most derived match wins; SetValue throws if the value's type cannot be assigned
                // to the member.
                if (f != null) { f.SetValue(target, value); return; }
                PropertyInfo p = t.GetProperty(field, flags);
                // A property without a setter is skipped and the search goes on to base types; if
                // nothing matches anywhere, the exception below names the runtime type and the
                // member.
                if (p != null && p.CanWrite) { p.SetValue(target, value); return; }
            }
            throw new MissingMemberException(target.GetType().Name, field);
        }

        public static T Get<T>(object target, string field)
        {
            // Uses the same upward search as Set, but any property with the name is taken,
            // readable or not.
            for (Type t = target.GetType(); t != null; t = t.BaseType)
            {
                const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
                FieldInfo f = t.GetField(field, flags);
                // The cast unboxes or converts by reference only, so asking for a type other than
                // the member's throws InvalidCastException, such as long for an int field.
                if (f != null) return (T)f.GetValue(target);
                PropertyInfo p = t.GetProperty(field, flags);
                if (p != null) return (T)p.GetValue(target);
            }
            throw new MissingMemberException(target.GetType().Name, field);
        }

        public static T Data<T>() where T : ScriptableObject
        {
            // An in-memory instance with default field values; callers fill its fields afterwards.
            return ScriptableObject.CreateInstance<T>();
        }

        // Placeholder art and sound: blank, named.
        public static AudioClip Clip(string name, float length = 0.5f) { return new AudioClip(name, length); }
        public static Sprite Icon(string name) { return new Sprite(name); }
        public static Material Mat(string name) { return new Material(name); }

        public static MeshRenderer Renderer(GameObject go, string material)
        {
            MeshRenderer r = go.AddComponent<MeshRenderer>();
            // Each call makes a new Material, so two renderers given the same name do not share
            // one.
            r.material = Mat(material);
            return r;
        }

        public static AudioSource Audio(GameObject go, AudioClip clip = null, bool loop = false)
        {
            AudioSource a = go.AddComponent<AudioSource>();
            a.clip = clip;
            a.loop = loop;
            return a;
        }

        public static AnimationEvent Event(float time, string method)
        {
            return new AnimationEvent { time = time, functionName = method };
        }

        public static Image Img(string name, Transform parent, string sprite)
        {
            Image image = Obj(name, parent).AddComponent<Image>();
            // An empty sprite name leaves the Image without a sprite, which is how plain colour
            // images such as fade overlays are made.
            if (sprite != "") image.sprite = Icon(sprite);
            return image;
        }

        /// <summary>A menu scene's camera (tagged MainCamera), EventSystem and canvas with a CanvasGroup.</summary>
        public static Canvas MenuCanvas(string camera, string canvas, out Camera cam)
        {
            GameObject camObj = Obj(camera, new Vector3(0f, 1f, -10f));
            // Tagged MainCamera so lookups of the main camera find it.
            camObj.tag = "MainCamera";
            cam = camObj.AddComponent<Camera>();
            Obj("EventSystem").AddComponent<EventSystem>();
            Canvas c = Obj(canvas).AddComponent<Canvas>();
            // MainMenuScene reads this CanvasGroup back with GetComponent, so it has to be on the
            // canvas object itself.
            c.gameObject.AddComponent<CanvasGroup>();
            return c;
        }

        /// <summary>A menu button: Image + Button with a Text label child.</summary>
        public static Button MenuButton(string name, string label, Transform parent)
        {
            // The Button shares its object with an Image using the "MenuButton" sprite; the label
            // is a child named "Label", so Program.Click finds the button by the name given here.
            Button button = Img(name, parent, "MenuButton").gameObject.AddComponent<Button>();
            Obj("Label", button.transform).AddComponent<Text>().text = label;
            return button;
        }
    }
}
