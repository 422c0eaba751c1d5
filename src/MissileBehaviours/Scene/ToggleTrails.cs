using UnityEngine;

namespace MissileBehaviours.Scene
{
    /// <summary>
    /// Copies the shared SpawnMissiles.trailsVisible flag every frame, so all trails change
    /// together when that flag changes.
    /// </summary>
    public class ToggleTrails : MonoBehaviour
    {
        // Declare variables
        private TrailRenderer trailRenderer;

        private void Start()
        {
            // Assign variables
            trailRenderer = GetComponent<TrailRenderer>();
        }

        private void Update()
        {
            // If this game object has a trail renderer, set its visibility to the one for all trails
            if (trailRenderer) trailRenderer.enabled = SpawnMissiles.trailsVisible;
        }
    }
}
