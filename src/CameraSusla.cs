using UnityEngine;

/// <summary>
/// The camera's follow script: switched on at launch, it keeps the camera at the offset it had from
/// target when it was switched on.
/// </summary>
public class CameraSusla : MonoBehaviour
{
    public Transform target;
    Vector3 offset;

    void OnEnable()
    {
        offset = transform.position - target.position;
    }

    void Update()
    {
        transform.position = target.position + offset;
    }
}
