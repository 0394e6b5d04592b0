// Stand-in for the Unity engine: the components that the game's scripts use. They keep what was set,
// so that a host can show the screen from them; nothing is drawn or played.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) => this.name = name;
    }

    public class Sprite : Object
    {
        public Sprite(string name) => this.name = name;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop, mute, isPlaying;

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class Animator : Behaviour
    {
        // The last value of each parameter; a trigger that was set reads true.
        public readonly Dictionary<string, bool> parameters = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => parameters[name] = value;
        public void SetTrigger(string name) => parameters[name] = true;
    }

    public class TextMesh : Component
    {
        public string text;
    }

    // A circle; trigger overlaps are all the physics there is.
    public class Collider2D : Behaviour
    {
        public float radius;
    }
}

namespace UnityEngine.UI
{
    public class Button : Behaviour
    {
        public bool interactable = true;
        public Action onClick;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }
}
