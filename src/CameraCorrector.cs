/*
 * Makes a camera follow one character across the ground plane, copying its x and z each frame and
 * keeping its own height; player 1's camera follows OrderChar.
 */
using UnityEngine;

public class CameraCorrector : MonoBehaviour
{
    [SerializeField] private bool m_isPlayer1;
    Transform target;

    void Start()
    {
        if (m_isPlayer1)
        {
            target = FindObjectOfType<OrderChar>().transform;
        }
        else
        {
            target = FindObjectOfType<ChaosChar>().transform;
        }
    }

    void Update()
    {
        transform.position = new Vector3(target.position.x, transform.position.y, target.position.z);
    }
}
