// Stand-in for Unity's NavMeshAgent: no navigation mesh, the agent walks straight toward its
// destination each frame.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        internal float speed = 3.5f;
        Vector3? target;

        public bool autoBraking { get; set; } = true;
        public bool pathPending => false;

        // Zero while the agent has nowhere to go.
        public float remainingDistance => target == null ? 0f : Vector3.Distance(transform.position, target.Value);

        public Vector3 destination
        {
            internal get { return target ?? transform.position; }
            set { target = value; }
        }

        internal override void Tick()
        {
            if (target != null) transform.position = Vector3.MoveTowards(transform.position, target.Value, speed * Time.deltaTime);
        }
    }
}
