using System;
using UnityEngine;

namespace MissileBehaviours.Actions
{
    /// <summary>
    /// Destroys its missile when one of its triggers fires, and fires itself so that chained actions
    /// run.
    /// </summary>
    public class DestroyMissile : ActionBase
    {
        internal override void OnTrigger(object sender, EventArgs e)
        {
            // Runs once a frame, however many of its triggers fire.
            if (wasTriggered) return;
            wasTriggered = true;
            FireTrigger(this, e);
            Destroy(gameObject);
        }
    }
}
