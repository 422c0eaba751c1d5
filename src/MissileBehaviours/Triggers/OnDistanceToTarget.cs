using System;
using UnityEngine;
using MissileBehaviours.Controller;

namespace MissileBehaviours.Triggers
{
    [RequireComponent(typeof(MissileController))]
    public class OnDistanceToTarget : TriggerBase
    {
        /// <summary>
        /// Measured in world units; 2000 is only the default.
        /// </summary>
        [SerializeField, Tooltip("The distance to the target at which the trigger fires.")]
        private float distance = 2000f;
        public float Distance { get => distance; set => distance = value; }

        private MissileController controller;

        private void Awake()
        {
            // Assign variables
            controller = GetComponent<MissileController>();
        }

        internal override void Update()
        {
            // Calls the base update first, matching the other triggers.
            base.Update();
            // Only if this missile has a target
            if(controller.Target)
            {
                // If the missile is within the defined distance of its target, fire the trigger
                if (Vector3.Distance(transform.position, controller.Target.position) <= distance) FireTrigger(this, EventArgs.Empty);
            }
        }
    }
}
