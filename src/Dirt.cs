/*
 * A dirt patch that stays until cleaned. Initialize sets its countdown and point value, and
 * CleanMe starts it draining at the given rate; at zero it takes its points off the score and
 * destroys itself.
 */
using UnityEngine;

public class Dirt : MonoBehaviour
{
    [SerializeField] int m_timeForClening;
    bool m_interacting;
    float m_multy;
    int m_point;

    float m_counter;
    void Start()
    {

    }

    void Update()
    {
        if (m_counter <= 0)
        {
            GameManager.Instance.ModifyScore(-m_point);
            Destroy(gameObject);
        }
        else
        {
            m_counter -= Time.deltaTime * m_multy;
        }
    }

    public void Initialize(int point)
    {
        m_point = point;
        m_counter = m_timeForClening;
    }

    public void CleanMe(float multy)
    {
        m_interacting = true;
        m_multy = multy;
    }
}
