// Stand-in for the Unity engine (not Unity's code): rendering, sound and animation hold their data;
// nothing is drawn or played (no screen, no sound device). Sprites and clips are blank.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Sprite : Object { }

    public class AudioClip : Object { }

    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public class Material
    {
        public Color color = Color.white;
    }

    public class Renderer : Behaviour
    {
        Material own;

        /// <summary>This renderer's own material.</summary>
        public Material material => own ??= new Material();

        internal override Component Copy()
        {
            var copy = (Renderer)base.Copy();
            copy.own = own == null ? null : new Material { color = own.color };
            return copy;
        }
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class LineRenderer : Renderer
    {
        Vector3[] positions = new Vector3[2];
        public float startWidth, endWidth;

        public void SetPosition(int index, Vector3 position) => positions[index] = position;
        public Vector3 GetPosition(int index) => positions[index];
    }

    public class ParticleSystem : Component
    {
        public Color startColor = Color.white;
    }

    public struct AnimatorStateInfo
    {
        readonly string state;

        internal AnimatorStateInfo(string state) { this.state = state; }

        public bool IsName(string name) => name == state;
    }

    /// <summary>Triggers are taken and dropped; the state comes from the controller, a map from a bool parameter to the state it leads to.</summary>
    public class Animator : Behaviour
    {
        Dictionary<string, bool> bools = new Dictionary<string, bool>();

        /// <summary>For the host: the controller.</summary>
        public Dictionary<string, string> controller = new Dictionary<string, string>();

        public void SetTrigger(string name) { }
        public void SetBool(string name, bool value) => bools[name] = value;

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(controller.FirstOrDefault(c => bools.TryGetValue(c.Key, out bool on) && on).Value);

        internal override Component Copy()
        {
            var copy = (Animator)base.Copy();
            copy.bools = new Dictionary<string, bool>(bools);
            return copy;
        }
    }
}
