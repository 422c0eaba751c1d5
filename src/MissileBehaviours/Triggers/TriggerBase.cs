using System;
using UnityEngine;

namespace MissileBehaviours.Triggers
{
    /// <summary>
    /// A trigger fires its Fired event; the actions whose trigger list holds it run.
    /// </summary>
    public abstract class TriggerBase : MonoBehaviour
    {
        public event EventHandler Fired;

        protected void FireTrigger(object sender, EventArgs e)
        {
            Fired?.Invoke(sender, e);
        }

        internal virtual void Update()
        {
        }
    }
}
