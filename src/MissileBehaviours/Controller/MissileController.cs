using UnityEngine;

namespace MissileBehaviours.Controller
{
    /// <summary>
    /// Flies its missile toward the target while there is one.
    /// </summary>
    public class MissileController : MonoBehaviour
    {
        [SerializeField, Tooltip("The transform the missile flies toward.")]
        private Transform target;
        public Transform Target { get => target; set => target = value; }

        [SerializeField, Tooltip("World units per second.")]
        private float speed = 100f;

        private void Update()
        {
            if (target) transform.position = Vector3.MoveTowards(transform.position, target.position, speed * Time.deltaTime);
        }
    }
}
