using System;
using UnityEngine;

namespace MissileBehaviours.Triggers
{
    public class OnCollision : TriggerBase
    {
        [SerializeField, Tooltip("Additionally to the physics settings, this trigger can ignore collision on certain layers.")]
        private LayerMask collisionMask;

        public LayerMask CollisionMask { get => collisionMask; set => collisionMask = value; }

        private void OnCollisionEnter(Collision collision)
        {
            // Check whether the colliding object is on any collision mask layer
            if (collisionMask == (collisionMask | (1 << collision.gameObject.layer)))
            {
                // Fire the trigger
                FireTrigger(this, EventArgs.Empty);
            }
        }
    }
}
