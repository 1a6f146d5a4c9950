/*
 * Holds the shared score and exposes itself through a static Instance set in Awake, which runs
 * before any Start. ModifyScore turns each change into a 0–1 share of maxScore for the HUD slider;
 * the arrow keys nudge the score by one.
 */
using UnityEngine;

[RequireComponent(typeof(HUD))]
public class GameManager : MonoBehaviour
{
    private static GameManager m_instance;
    [SerializeField] public int maxScore;

    HUD m_hud;
    int m_actualScore;

    private void Awake()
    {
        m_instance = this;
    }
    private void Start()
    {
        m_hud = GetComponent<HUD>();
        m_actualScore = maxScore / 2;
    }

    private void Update()
    {
        if(Input.GetKeyDown(KeyCode.LeftArrow))
        {
            ModifyScore(-1);
        }
        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            ModifyScore(1);
        }
    }

    public static GameManager Instance { get { return m_instance; } }

    public void ModifyScore(int modify)
    {
        m_actualScore += modify;

        // Only the displayed share is clamped, not the score: with maxScore 10 and a score of 12,
        // the share shown is 1 while the score stays 12.
        float percent = (float)m_actualScore / maxScore;

        if(percent < 0)
        {
            percent = 0;
        }
        else if (percent > 1)
        {
            percent = 1;
        }

        m_hud.RefreshScore(percent);
    }

    public int MaxScore{get{ return maxScore; } }
    public int Score { get { return m_actualScore; } set { m_actualScore = value; } }

    public HUD GameHUD { get { return m_hud; } }
}
