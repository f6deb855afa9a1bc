// Stand-in for the A* pathfinding package: the base class its scripts derive from, the agent
// interface, and AIPath, a plain agent that walks straight toward its destination.
using UnityEngine;

namespace Pathfinding
{
    public class VersionedMonoBehaviour : MonoBehaviour
    {
        protected virtual void Awake()
        {
        }
    }

    public interface IAstarAI
    {
        bool reachedEndOfPath { get; }
        bool canSearch { set; }
        Vector3 destination { set; }
    }

    public class AIPath : VersionedMonoBehaviour, IAstarAI
    {
        internal float maxSpeed = 5f;
        internal float endReachedDistance = 0.2f;
        Vector3? target;

        public bool reachedEndOfPath => target != null && Vector3.Distance(transform.position, target.Value) <= endReachedDistance;
        public bool canSearch { internal get; set; } = true;

        public Vector3 destination
        {
            internal get { return target ?? transform.position; }
            set { target = value; }
        }

        internal override void Tick()
        {
            if (target != null) transform.position = Vector3.MoveTowards(transform.position, target.Value, maxSpeed * Time.deltaTime);
        }
    }
}

// Named only in using lines; a namespace needs a type to exist in an assembly.
namespace Pathfinding.Serialization
{
    internal static class Namespace
    {
    }
}

// Named only in using lines; a namespace needs a type to exist in an assembly.
namespace Pathfinding.Util
{
    internal static class Namespace
    {
    }
}

// Named only in using lines; a namespace needs a type to exist in an assembly.
namespace Pathfinding.RVO
{
    internal static class Namespace
    {
    }
}
