using UnityEngine;

/// <summary>
/// Restores the starting world rotation every frame, keeping a child upright while its parent
/// turns.
/// </summary>
public class LockRotation : MonoBehaviour
{
    Quaternion rot;
    void Start()
    {
        rot = transform.rotation;
    }

    // Update is called once per frame
    void Update()
    {
        transform.rotation = rot;
    }
}
