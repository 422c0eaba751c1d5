using System;
using System.Collections.Generic;
using UnityEngine;
using MissileBehaviours.Triggers;

namespace MissileBehaviours.Actions
{
    /// <summary>
    /// Derives from TriggerBase, so an action can also act as a trigger for other actions.
    /// </summary>
    public abstract class ActionBase : TriggerBase
    {
        [SerializeField]
        internal List<TriggerBase> triggers;
        public List<TriggerBase> Triggers => triggers;

        internal bool wasTriggered;
        public bool WasTriggered => wasTriggered;

        internal abstract void OnTrigger(object sender, EventArgs e);

        internal virtual void Awake()
        {
            // For each trigger in the trigger list, add an inidividual listener that calls OnTrigger() for each
            triggers.ForEach(
                (t) => t.Fired += OnTrigger);
        }

        internal override void Update()
        {
            base.Update();
            // Cleared every frame, so WasTriggered only reflects triggers fired since the last
            // update.
            wasTriggered = false;
        }

        /// <summary>
        /// Removes the same handlers added in Awake, so destroyed actions stop receiving trigger
        /// events.
        /// </summary>
        internal void OnDestroy()
        {
            // For each trigger in the trigger list, remove the individual listeners that call OnTrigger() for each
            triggers.ForEach(
                (t) => t.Fired -= OnTrigger);
        }
    }
}
