/*
 * A door either side can toggle, since Interact ignores the chaos flag. One press starts a
 * countdown that Update drains each frame. When it ends, the door flips and resets the countdown,
 * adding points on opening and subtracting them on closing.
 */
using UnityEngine;

public class Door : InteractableObject
{
    [SerializeField] bool m_isClosed = false;

    void Update()
    {
        ProcessInteraction();
    }

    protected override void ProcessInteraction()
    {
        if (m_triggered)
        {
            if (m_counter <= 0)
            {
                m_triggered = false;
                m_isClosed = !m_isClosed;
            }
            else
            {
                m_counter -= Time.deltaTime * m_timeMulti;
                // Returning here skips the reset at the end, so the countdown keeps running on
                // later frames without further presses.
                return;
            }

            if (!m_isClosed)
            {
                m_counter = toOrderTime;
                m_animator.SetBool("ToChaos", true);
                m_animator.SetBool("ToOrder", false);

                GameManager.Instance.ModifyScore(points);
            }
            else
            {
                m_counter = toChaosTime;
                m_animator.SetBool("ToOrder", true);
                m_animator.SetBool("ToChaos", false);
                GameManager.Instance.ModifyScore(-points);
            }
        }

        m_triggered = false;
    }

    public override void Interact(bool amIChaos,float myMulti)
    {
        if(m_triggered)
        {
            return;
        }
        else
        {
            m_triggered = true;
        }

        m_timeMulti = myMulti;
    }

}
