/*
 * Chaos-side character that keeps the base movement and object use, and passes true as the chaos
 * flag when a pending interaction reaches an Interactable in its trigger.
 */
using UnityEngine;

public class ChaosChar : Character
{
    void Start()
    {
        m_rig = GetComponent<Rigidbody>();
        amIOrderChar = false;
    }

    void Update()
    {
       
    }
    void OnTriggerStay(Collider other)
    {
        if (other.tag == "Interactable")
        {
            InteractableObject obj = other.gameObject.GetComponent<InteractableObject>();

            if (m_tryingInteraction)
            {
                obj.Interact(true, m_interactSpeed);
            }
            m_tryingInteraction = false;
        }
    }
}
