/*
 * Order-side character. Its Start sizes its sphere trigger to the detect range and sets drag to 3.
 * Its trigger handler passes false as the chaos flag to interactables and, once the broom is in
 * use, starts each Dirt in range draining.
 */
using UnityEngine;

public class OrderChar : Character
{
    bool m_cleaning;

    void Start()
    {
        m_rig = GetComponent<Rigidbody>();
        triggerCol = GetComponent<SphereCollider>();
        triggerCol.isTrigger = true;
        triggerCol.radius = m_detectRange;

        amIOrderChar = true;

        m_rig.drag = 3;
    }

    void Update()
    {
        
    }

    void OnTriggerStay(Collider other)
    {
        if(m_cleaning)
        {
            if (other.tag == "Dirt")
            {
                Dirt dirt = other.GetComponent<Dirt>();

                dirt.CleanMe(InteractSpeed);
            }
        }

        if (other.tag == "Interactable")
        {
            InteractableObject obj = other.gameObject.GetComponent<InteractableObject>();

            if (m_tryingInteraction)
            {
                obj.Interact(false, m_interactSpeed);
            }
            m_tryingInteraction = false;
        }
    }

    public void UseBroom()
    {
        m_cleaning = true;
    }
}
