using System;
using UnityEngine;
using MissileBehaviours.Controller;

namespace MissileBehaviours.Triggers
{
    /// <summary>
    /// This trigger fires when the missile has no target
    /// </summary>
    [RequireComponent(typeof(MissileController))]
    public class OnTargetLost : TriggerBase
    {
        private MissileController controller;

        private void Awake()
        {
            // Assign variables
            controller = GetComponent<MissileController>();
        }

        /// <summary>
        /// Runs the base update before checking whether the controller has a target.
        /// </summary>
        internal override void Update()
        {
            base.Update();
            // Condition for the trigger to fire
            // If the missile has no target, the trigger fires
            if (!controller.Target)
            {
                // Fires again on every frame while there is no target.
                FireTrigger(this, EventArgs.Empty);
            }
        }
    }
}
