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

    /// <summary>
    /// points has no SerializeField, so it is never set from the inspector and stays at its default
    /// unless a subclass assigns it.
    /// </summary>
    [Header("Set points positive, thanks")]
    protected int points;

    protected Animator m_animator;
    Slider m_scroll;


    protected bool m_triggered;
    protected bool m_isInteracterChaos;

    protected float m_counter;
    protected float m_timeMulti;

    void Start()
    {
        m_animator = GetComponent<Animator>();
        // The first interaction always counts down from toChaosTime, whatever the starting state.
        m_counter = toChaosTime;

        // Each interactable gets its own world-space canvas whose Slider shows progress; it must
        // contain a Slider, found just below.
        Instantiate(worldSpaceCanvasPrefab, transform.position, new Quaternion(90, 0, 0, 0), transform);
        m_scroll = gameObject.GetComponentInChildren<Slider>();

        if(isStartingChaos)
        {
            m_animator.Play("Chaos");
        }
    }

    void Update()
    {
    }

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
                    m_scroll.value = toChaosTime - (toChaosTime - m_counter);
                }
                else
                {
                    m_scroll.value = toOrderTime - (toOrderTime - m_counter);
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

    /// <summary>
    /// Called once per Interact call, so progress only advances on frames where a character keeps
    /// interacting.
    /// </summary>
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
                // Subtraction binds before division, so this is toOrderTime minus the elapsed
                // fraction, not a 0..1 fraction like the other branch.
                float test = toOrderTime - (toOrderTime-m_counter) / toOrderTime;
                
                if(test > 0)
                {
                    m_scroll.value = test;
                }
            }
            else
            {
                float test = m_counter / toChaosTime;

                if (test > 0)
                {
                    m_scroll.value = test;
                }
            }
            return;
        }

        // After a flip the counter is reloaded with the time for the opposite direction, so the
        // next interaction has its own duration.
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

    public virtual void Interact(bool amIChaos, float myMulti)
    {
        if (m_triggered)
        {
            return;
        }

        // Only the side matching m_isInteracterChaos may progress the object; nothing here changes
        // that flag.
        if (m_isInteracterChaos != amIChaos)
        {
            return;
        }

        m_timeMulti = myMulti;

        CheckInteractions();
    }

}
