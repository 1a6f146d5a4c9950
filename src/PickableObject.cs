/*
 * A collectible item. A player of the matching side who walks into it takes it if their hands are
 * empty; it is then hidden and the HUD updates. Using it later adds its points to the score and
 * may spawn a prefab at the holder; for the order side it also starts the broom.
 */
using UnityEngine;


[RequireComponent(typeof(SphereCollider))]
public class PickableObject : MonoBehaviour
{
    [SerializeField] bool amIForOrderChar;
    [SerializeField] int points;
    [SerializeField] Texture myImage;

    [Header ("If that object spawn something, add it below")]
    [SerializeField] GameObject spawnPrefab;

    Character myPlayer;
    SphereCollider triggerCol;

    void Start()
    {
        triggerCol = GetComponent<SphereCollider>();
        triggerCol.isTrigger = true;
        triggerCol.radius = 1;
    }

    void Update()
    {}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            myPlayer = other.GetComponent<Character>();
            PickableObject playerObject = myPlayer.MyObject;

            // Pickup needs both the side match and an empty slot; a player of the other side, or
            // one already holding something, leaves the item in place.
            if (amIForOrderChar == myPlayer.AmIOrderChar && !playerObject)
            {
                myPlayer.MyObject = this;
                GameManager.Instance.GameHUD.RefreshObjects();
                gameObject.GetComponent<MeshRenderer>().enabled = false;
                gameObject.GetComponent<SphereCollider>().enabled = false;
            }
        }
    }

    public void UseObject(Character actingPlayer)
    {
        Debug.Log("actingPlayer");
        if (myPlayer.MyObject)
        {
            if (spawnPrefab)
            {
                // Spawned dirt is initialized with the same points, so using an item worth 3 adds
                // 3 now, and its dirt takes 3 back when cleaned to zero.
                Dirt dirt = Instantiate(spawnPrefab, myPlayer.transform.position, Quaternion.identity).GetComponent<Dirt>();
                if (dirt)
                {
                    dirt.Initialize(points);
                }
            }

            if (actingPlayer is OrderChar)
            {
                ((OrderChar)actingPlayer).UseBroom();
            }

            GameManager.Instance.ModifyScore(points);
            myPlayer.MyObject = null;
            GameManager.Instance.GameHUD.RefreshObjects();
        }
    } 

    public Texture Image { get { return myImage; } }
}
