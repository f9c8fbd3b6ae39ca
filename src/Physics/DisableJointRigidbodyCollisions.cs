/*
 * On Awake, stops every collider on this object and its children from colliding with the collider
 * of each ConfigurableJoint's connected body.
 */
using UnityEngine;

namespace UnitySharedLibrary.Physics
{
    [RequireComponent(typeof(ConfigurableJoint))]
    public class DisableJointRigidbodyCollisions : MonoBehaviour
    {
        internal void Awake()
        {
            var joints = GetComponents<ConfigurableJoint>();
            var colliders = GetComponentsInChildren<Collider>(includeInactive: true);

            foreach (var joint in joints)
            {
                // Joints anchored to the world have no connected body and are skipped.
                if (joint.connectedBody == null)
                    continue;

                var connectedBodyCollider = joint.connectedBody.collider;

                foreach (var collider in colliders)
                {
                    UnityEngine.Physics.IgnoreCollision(collider, connectedBodyCollider);
                }
            } 
        }       
    }
}
