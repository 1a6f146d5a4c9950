/*
 * An object the two sides take turns moving between order and chaos. While a character's interact
 * flag is set, each of its trigger steps calls Interact, and only the side whose turn it is gets
 * through. CheckInteractions drains the countdown at the caller's speed and shows the remaining
 * share on a child slider. At zero it plays the matching animation, changes the score and hands
 * the turn to the other side.
 */
using UnityEngine;
using UnityEngine.UI;

[RequireComponent(typeof(Animator))]
public class InteractableObject : MonoBehaviour
{
    [Header("Reminders: (1)Set tag 'Interactable' ")]
    [SerializeField] protected float toChaosTime;
    [SerializeField] protected float toOrderTime;
    [SerializeField] protected Canvas worldSpaceCanvasPrefab;
    [SerializeField] protected bool isStartingChaos;

    [Header("Set points positive, thanks")]
    [SerializeField] protected int points;

    protected Animator m_animator;
    Slider m_slider;


    protected bool m_triggered;
    protected bool m_isInteracterChaos;

    protected float m_counter;
    protected float m_timeMulti;

    void Start()
    {
        m_animator = GetComponent<Animator>();
        // The first interaction is the other side's, counting down its own time.
        m_isInteracterChaos = !isStartingChaos;
        m_counter = isStartingChaos ? toOrderTime : toChaosTime;

        // The canvas prefab must contain a Slider, since it is found among the children right
        // after spawning.
        Instantiate(worldSpaceCanvasPrefab, transform.position, Quaternion.Euler(90, 0, 0), transform);
        m_slider = gameObject.GetComponentInChildren<Slider>();

        if(isStartingChaos)
        {
            m_animator.Play("Chaos");
        }
    }

    void Update()
    {
    }

    /// <summary>
    /// Timed path driven by m_triggered instead of by turns; the slider value here works out to
    /// m_counter itself. Door overrides this with its open/closed toggle.
    /// </summary>
    protected virtual void ProcessInteraction()
    {
        if(m_triggered)
        {
            if (m_counter <= 0)
            {
                m_triggered = false;
            }
            else
            {
                m_counter -= Time.deltaTime * m_timeMulti;

                if(m_isInteracterChaos)
                {
                    m_slider.value = toChaosTime - (toChaosTime - m_counter);
                }
                else
                {
                    m_slider.value = toOrderTime - (toOrderTime - m_counter);
                }
                return;
            }

            if (m_isInteracterChaos)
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

    protected virtual void CheckInteractions()
    {
        if (m_counter <= 0)
        {
            m_triggered = false;
        }
        else
        {
            m_counter -= Time.deltaTime * m_timeMulti;

            if(m_isInteracterChaos)
            {
                // The slider shows the remaining share: with 1 of 2 seconds left it reads 0.5.
                // Values at or below zero are not written, so the slider keeps its last positive
                // share.
                float progress = m_counter / toChaosTime;
                
                if(progress > 0)
                {
                    m_slider.value = progress;
                }
            }
            else
            {
                float progress = m_counter / toOrderTime;

                if (progress > 0)
                {
                    m_slider.value = progress;
                }
            }
            return;
        }

        if (m_isInteracterChaos)
        {
            // Chaos has just finished, so the order side gets a full toOrderTime countdown and the
            // score rises by points; the else branch mirrors this with toChaosTime and -points.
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
        // Hands the turn over, so the check in Interact now rejects the side that just finished.
        m_isInteracterChaos = !m_isInteracterChaos;
    }

    public virtual void Interact(bool amIChaos, float myMulti)
    {
        if (m_triggered)
        {
            return;
        }

        // Only the side matching m_isInteracterChaos may progress the object; each flip hands it to
        // the other side.
        if (m_isInteracterChaos != amIChaos)
        {
            return;
        }

        // The rate comes from the caller's InteractSpeed, so a faster character drains the counter
        // sooner.
        m_timeMulti = myMulti;

        CheckInteractions();
    }

}
