using UnityEngine;

namespace MissileBehaviours.Scene
{
    /// <summary>
    /// Holds the one trail setting that every ToggleTrails follows; the T key flips it.
    /// </summary>
    public class SpawnMissiles : MonoBehaviour
    {
        public static bool trailsVisible = true;

        private void Update()
        {
            if (Input.GetKeyDown(KeyCode.T)) trailsVisible = !trailsVisible;
        }
    }
}
