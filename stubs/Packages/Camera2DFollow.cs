// Small working replacement for Unity's Standard Assets 2D camera follow
// (UnityStandardAssets._2D.Camera2DFollow), without its damping and look-ahead.
using UnityEngine;

namespace UnityStandardAssets._2D
{
    public class Camera2DFollow : MonoBehaviour
    {
        public Transform target;

        /// <summary>
        /// Puts the camera on the target's x and y, keeping its own z.
        /// </summary>
        private void LateUpdate()
        {
            transform.position = new Vector3(target.position.x, target.position.y, transform.position.z);
        }
    }
}
