// Stand-in for the Unity engine (UnityEngine): NavMeshAgent walks in a straight line to its destination.
namespace UnityEngine
{
    public class NavMeshPath
    {
        public Vector3[] corners = new Vector3[0];
    }

    public class NavMeshAgent : Behaviour
    {
        public float speed = 3.5f;
        public float angularSpeed = 120;
        public float stoppingDistance;
        public float radius = 0.5f;
        public float height = 2;
        public bool updatePosition = true;
        public bool updateRotation = true;
        Vector3 at, target;
        bool placed, has_path;

        Vector3 here { get { if (!placed) { at = transform.position; placed = true; } return at; } }
        public Vector3 destination { get { return has_path ? target : here; } set { SetDestination(value); } }
        public bool hasPath { get { return has_path; } }
        /// <summary>
        /// Always false here, because the destination is taken at once; Unity's pathPending stays
        /// true while a path is still being computed.
        /// </summary>
        public bool pathPending { get { return false; } }
        public Vector3 pathEndPosition { get { return destination; } }
        public NavMeshPath path { get { return new NavMeshPath { corners = has_path ? new[] { here, target } : new Vector3[0] }; } }
        public float remainingDistance { get { return has_path ? Vector3.Distance(here, target) : 0; } }
        public Vector3 desiredVelocity { get { return has_path && remainingDistance > Mathf.Max(stoppingDistance, 0.01f) ? (target - here).normalized * speed : Vector3.zero; } }

        /// <summary>
        /// Always accepts the point and returns true, with no NavMesh to check against, whereas
        /// Unity's SetDestination can return false when the request fails.
        /// </summary>
        public bool SetDestination(Vector3 target) { this.target = target; has_path = true; return true; }
        public bool Warp(Vector3 newPosition)
        {
            at = newPosition; placed = true;
            if (updatePosition) transform.position = newPosition;
            return true;
        }
        public void ResetPath() { has_path = false; }

        // in the physics phase
        internal void Move(float dt)
        {
            Vector3 v = desiredVelocity;
            if (v == Vector3.zero) return;
            float d = Mathf.Min(speed * dt, remainingDistance - stoppingDistance);
            at = here + v.normalized * d;
            if (updatePosition) transform.position = at;
            if (updateRotation)
            {
                Quaternion want = Quaternion.LookRotation(new Vector3(v.x, 0, v.z));
                float angle = Quaternion.Angle(transform.rotation, want);
                transform.rotation = angle <= angularSpeed * dt ? want : Quaternion.Slerp(transform.rotation, want, angularSpeed * dt / angle);
            }
        }
    }
}
