/*
 * Keeps the camera at a fixed offset from one target after each frame's movement, and returns it
 * to its starting position whenever no target is set.
 */
using UnityEngine;

public class CameraFollow : MonoBehaviour
{
    public static CameraFollow Instance;

    private Transform target;
    private Vector3 offset;

    private Vector3 ogPos;

        public void Awake()
    {
        Instance = this;
        ogPos = transform.position;
    }

    public void SetTarget(Transform newTarget)
    {
        target = newTarget;
        // The offset is taken once, when the target is assigned.
        offset = transform.position - target.position;
    }

    private void LateUpdate()
    {
        if (target == null)
        {
            transform.position = ogPos;
            return;
        }
        transform.position = target.position + offset;
    }
}
