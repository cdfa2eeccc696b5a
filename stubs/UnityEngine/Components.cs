// Stand-in for the Unity engine's built-in components: SpriteRenderer, CanvasGroup, Animator
// (named states only, no clips), and 2D physics reduced to BoxCollider2D boxes and
// Physics2D.Raycast against them.
using System;
using System.Linq;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Sprite sprite;
    }

    public class CanvasGroup : Behaviour
    {
        public float alpha = 1f;
        public bool blocksRaycasts = true;
        public bool interactable = true;
    }

    public struct AnimatorStateInfo
    {
        internal string state;
        public bool IsName(string p_name) => state == p_name;
    }

    public class Animator : Behaviour
    {
        string m_state;
        /// <summary>
        /// The state is set at once and the layer index is ignored; in Unity, Play takes effect on
        /// the animator's next update.
        /// </summary>
        public void Play(string p_stateName) { m_state = p_stateName; }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int p_layerIndex) => new AnimatorStateInfo { state = m_state };
    }

    public struct LayerMask
    {
        public int value;
        public static implicit operator int(LayerMask p_mask) => p_mask.value;
        public static implicit operator LayerMask(int p_value) => new LayerMask { value = p_value };
    }

    public class BoxCollider2D : Behaviour
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
    }

    public struct RaycastHit2D
    {
        public Transform transform;
        public float distance;
    }

    public static class Physics2D
    {
        /// <summary>The nearest enabled box on an active object of the mask's layers within distance.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            RaycastHit2D nearest = new RaycastHit2D { distance = float.MaxValue };
            Vector2 dir = direction.normalized;
            foreach (GameObject go in EngineLoop.s_objects.Where(o => o.activeInHierarchy && (layerMask & (1 << o.layer)) != 0))
            {
                foreach (BoxCollider2D box in go.components.OfType<BoxCollider2D>().Where(b => b.enabled))
                {
                    // The bounds use only the object's position, offset and size, ignoring the
                    // rotation and scale that Unity applies to a box.
                    Vector2 min = (Vector2)go.transform.position + box.offset - box.size / 2f;
                    Vector2 max = min + box.size;
                    float enter = 0f, exit = distance;
                    if (slab(origin.x, dir.x, min.x, max.x, ref enter, ref exit) && slab(origin.y, dir.y, min.y, max.y, ref enter, ref exit) && enter < nearest.distance)
                    {
                        nearest = new RaycastHit2D { transform = go.transform, distance = enter };
                    }
                }
            }
            return nearest;
        }

        static bool slab(float p_origin, float p_dir, float p_min, float p_max, ref float p_enter, ref float p_exit)
        {
            if (Math.Abs(p_dir) < 1e-6f) return p_origin >= p_min && p_origin <= p_max;
            float t1 = (p_min - p_origin) / p_dir, t2 = (p_max - p_origin) / p_dir;
            p_enter = Math.Max(p_enter, Math.Min(t1, t2));
            p_exit = Math.Min(p_exit, Math.Max(t1, t2));
            return p_enter <= p_exit;
        }
    }
}
