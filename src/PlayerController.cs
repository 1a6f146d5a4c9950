/*
 * Reads one gamepad each frame and forwards its input to a character: index 1 drives OrderChar and
 * any other index drives ChaosChar. The index is appended to each input axis name, as in
 * "Horizontal1".
 */
using UnityEngine;

public class PlayerController : MonoBehaviour
{
 
    public const float THUMBSTICK_THRESHOLD = 0.25f;
    [SerializeField] int m_playerIndex;

    Character m_controlledCharacter;

    void Start()
    {
        if (m_playerIndex == 1)
        {
            m_controlledCharacter = FindObjectOfType<OrderChar>();
        }
        else
        {
            m_controlledCharacter = FindObjectOfType<ChaosChar>();
        }
    }

    void Update ()
    {
        StickController();
        ButtonController();
    }

    private void StickController()
    {
        float xMovement = Input.GetAxis("Horizontal" + m_playerIndex);
        float zMovement = Input.GetAxis("Vertical" + m_playerIndex);

        m_controlledCharacter.Movement(xMovement, zMovement, THUMBSTICK_THRESHOLD);
    }

    private void ButtonController()
    {
        float interactButton = Input.GetAxis("A_Button" + m_playerIndex);
        float useButton = Input.GetAxis("B_Button" + m_playerIndex);

        // Buttons are read as axes, so holding one repeats the call every frame; for interaction,
        // that keeps the flag set for the next trigger step.
        if (interactButton > 0)
        {
            m_controlledCharacter.InteractWithObject();
        }

        if (useButton > 0)
        {
            m_controlledCharacter.UseObject();
        }
    }
}
