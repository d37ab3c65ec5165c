// Stand-in for Unity's NavMeshAgent: no navigation mesh; the agent moves straight to its destination at its speed, turning to face it.
namespace UnityEngine.AI
{
    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120f;
        public float stoppingDistance;
        public bool isStopped;
        public bool updateRotation = true;

        Vector3 m_Destination;

        public bool hasPath { get; private set; }
        public Vector3 velocity { get; private set; }

        public Vector3 destination
        {
            get { return hasPath ? m_Destination : transform.position; }
            set { SetDestination(value); }
        }

        /// <summary>
        /// The distance left to the destination, or 0 without a path.
        /// </summary>
        public float remainingDistance
        {
            get { return hasPath ? Vector3.Distance(transform.position, m_Destination) : 0f; }
        }

        /// <summary>
        /// This always returns true and sets hasPath at once, with no check that the target is
        /// reachable; Unity computes the path over later frames and can fail.
        /// </summary>
        public bool SetDestination(Vector3 target)
        {
            m_Destination = target;
            hasPath = true;
            return true;
        }

        public void ResetPath()
        {
            hasPath = false;
            velocity = Vector3.zero;
        }

        public bool Warp(Vector3 newPosition)
        {
            transform.position = newPosition;
            ResetPath();
            return true;
        }

        internal override void CallEnable(bool enable)
        {
            if (!enable)
            {
                ResetPath();
            }
        }

        internal override void EngineUpdate()
        {
            velocity = Vector3.zero;
            if (!hasPath || isStopped)
            {
                return;
            }
            Vector3 position = transform.position;
            Vector3 toTarget = m_Destination - position;
            float remaining = toTarget.magnitude;
            if (remaining <= stoppingDistance)
            {
                return;
            }
            // The agent moves at full speed from the first frame, with no acceleration and no
            // avoidance of other agents as Unity's agent has.
            Vector3 next = Vector3.MoveTowards(position, m_Destination, Mathf.Min(speed * Time.deltaTime, remaining - stoppingDistance));
            transform.position = next;
            if (Time.deltaTime > 0f)
            {
                velocity = (next - position) / Time.deltaTime;
            }
            Vector3 facing = new Vector3(toTarget.x, 0f, toTarget.z);
            if (updateRotation && facing != Vector3.zero)
            {
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.LookRotation(facing), angularSpeed * Time.deltaTime);
            }
        }
    }
}
