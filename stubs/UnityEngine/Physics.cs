// Stand-in for the engine's 2D physics types; the host's physics step is in Engine.
namespace UnityEngine
{
    public class BoxCollider2D : Behaviour
    {
        public Vector2 size = new Vector2(1f, 1f);

        /// <summary>The box in the world: centred on the object, its size times the object's world scale.</summary>
        internal void WorldBox(out Vector2 min, out Vector2 max)
        {
            Vector3 centre = transform.position, scale = transform.lossyScale;
            float halfX = System.Math.Abs(size.x * scale.x) / 2f, halfY = System.Math.Abs(size.y * scale.y) / 2f;
            min = new Vector2(centre.x - halfX, centre.y - halfY);
            max = new Vector2(centre.x + halfX, centre.y + halfY);
        }
    }

    public struct ContactPoint2D
    {
        public Vector2 point;
    }

    public class Collision2D
    {
        public GameObject gameObject;
        public ContactPoint2D[] contacts;
        public Transform transform => gameObject.transform;
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData { }

    public interface IBeginDragHandler
    {
        void OnBeginDrag(PointerEventData eventData);
    }

    public interface IDragHandler
    {
        void OnDrag(PointerEventData eventData);
    }

    public interface IEndDragHandler
    {
        void OnEndDrag(PointerEventData eventData);
    }
}
