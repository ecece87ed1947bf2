using System;
using UnityEngine;
using UnityEngine.UI;

namespace Example
{
    /// <summary>
    /// What an inspector sets: objects, their parents and the engine's components, the prefabs and
    /// the art, which here is only names.
    /// </summary>
    public partial class Game
    {
        /// <summary>An object, put under its parent before any component is added, as in a scene file.</summary>
        static GameObject Obj(string name, GameObject parent = null, bool active = true)
        {
            var go = new GameObject(name);
            if (parent != null) go.transform.SetParent(parent.transform, false);
            go.SetActive(active);
            return go;
        }

        static GameObject Prefab(string name) { return Engine.Asset(name); }

        static Text Label(string name, GameObject parent, string text = "", bool active = true)
        {
            Text t = Obj(name, parent, active).AddComponent<Text>();
            t.text = text;
            return t;
        }

        static Image Picture(string name, GameObject parent, string sprite, bool active = true)
        {
            Image i = Obj(name, parent, active).AddComponent<Image>();
            i.sprite = sprite == null ? null : Art<Sprite>(sprite);
            return i;
        }

        /// <summary>A UI button with its label; a click calls the action.</summary>
        static Button UIButton(string name, GameObject parent, Action click)
        {
            GameObject go = Obj(name, parent);
            Button b = go.AddComponent<Button>();
            b.onClick.AddListener(() => click());
            return b;
        }

        static MeshRenderer Mesh(GameObject go, string material)
        {
            MeshRenderer r = go.AddComponent<MeshRenderer>();
            r.material = material == null ? null : new Material(material);
            return r;
        }

        /// <summary>A button on a collider, as MGUIButton wants it.</summary>
        static T ColliderButton<T>(string name, GameObject parent, string material) where T : MGUIButton, new()
        {
            GameObject go = Obj(name, parent);
            go.AddComponent<Collider>();
            Mesh(go, material);
            return go.AddComponent<T>();
        }

        static T Art<T>(string name) where T : UnityEngine.Object, new()
        {
            return new T { name = name };
        }

        static AudioClip[] Clips(params string[] names)
        {
            return Array.ConvertAll(names, Art<AudioClip>);
        }

        static GameObject Camera(string name = "Main Camera")
        {
            GameObject go = Obj(name);
            go.AddComponent<Camera>();
            return go;
        }

        void Hover(GameObject go, Action enter, Action leave)
        {
            hovers[go] = (enter, leave);
        }
    }
}
