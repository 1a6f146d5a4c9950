/*
 * Draws the score slider and each player's held-object icon. GameManager calls RefreshScore with a
 * 0–1 share, and PickableObject calls RefreshObjects after each pickup or use.
 */
using UnityEngine;
using UnityEngine.UI;

public class HUD : MonoBehaviour
{
    [SerializeField] RectTransform sliderPoint;
    [SerializeField] float Slidermovement;

    [SerializeField] RawImage Player1Object;
    [SerializeField] RawImage Player2Object;

    [SerializeField] Texture noObjectImage;
    Vector3 startPos;

    OrderChar player1;
    ChaosChar player2;

    void Start()
    {
        startPos = sliderPoint.position;

        player1 = FindObjectOfType<OrderChar>();
        player2 = FindObjectOfType<ChaosChar>();
    }

    void Update()
    {
        
    }

    public void RefreshObjects()
    {
        if(player1.MyObject)
        {
            Player1Object.texture = player1.MyObject.Image;
        }
        else
        {
            Player1Object.texture = noObjectImage;
        }
        if (player2.MyObject)
        {
            Player2Object.texture = player2.MyObject.Image;
        }
        else
        {
            Player2Object.texture = noObjectImage;
        }
    }

    public void RefreshScore(float percent)
    {
        percent -= 0.5f;

        // Centering on 0.5 moves the point up to Slidermovement either way from startPos: a share
        // of 1 puts it Slidermovement to the right, 0 the same distance to the left.
        sliderPoint.position = startPos + percent * Slidermovement * 2 * Vector3.right;
    }
}
