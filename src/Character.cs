/*
 * Shared behaviour for both player characters, driven by PlayerController. Stick input goes to
 * Movement. The interact button sets a flag through InteractWithObject, and the next trigger step
 * with an Interactable consumes it. The use button passes this character to the held
 * PickableObject through UseObject. The base Start is empty, so subclasses set m_rig and
 * amIOrderChar in their own Start.
 */
using UnityEngine;

[RequireComponent(typeof(CapsuleCollider))]
[RequireComponent(typeof(SphereCollider))]
[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(PlayerController))]
public class Character : MonoBehaviour
{
 
    [Header("Reminders: (1)Set tag 'player' ")]
    [SerializeField] protected float m_movementSpeed;
    [SerializeField] protected float m_interactSpeed;
    [SerializeField] protected float m_detectRange;
    [SerializeField] float m_rotationSpeed;
    [SerializeField] Camera m_playerCamera;

    /// <summary>
    /// The held item: PickableObject fills it on pickup only while it is empty, and clears it after
    /// use.
    /// </summary>
    public PickableObject myObject;

    protected bool m_tryingInteraction;
    protected bool amIOrderChar;

    protected SphereCollider triggerCol;
    protected Rigidbody m_rig;

    void Start()
    {}

    void Update()
    {}

    public void Movement(float xMovement, float zMovement, float threshold)
    {

        // Camera yaw converted to radians and negated so the stick input is rotated into camera
        // space; a yaw of 90 degrees gives -π/2.
        float angle = -m_playerCamera.transform.eulerAngles.y / 180 * Mathf.PI;

        if (Mathf.Abs(xMovement) > threshold || Mathf.Abs(zMovement) > threshold)
        {
            // At that yaw, input (0, 1) maps to x = 0·cos − 1·sin(−π/2) = 1 and z = 0, so pushing
            // up moves along world +x, the way the camera faces; normalizing gives the same force
            // for partial tilt.
            Vector3 direction = new Vector3(xMovement * Mathf.Cos(angle) - zMovement * Mathf.Sin(angle), 0, xMovement * Mathf.Sin(angle) + zMovement * Mathf.Cos(angle)).normalized;
            m_rig.AddForce(direction * m_movementSpeed, ForceMode.Force);
        }

        if (Mathf.Abs(xMovement) > threshold || Mathf.Abs(zMovement) > threshold)
        {
            Vector3 wishDir = new Vector3(xMovement * Mathf.Cos(angle) - zMovement * Mathf.Sin(angle), 0, xMovement * Mathf.Sin(angle) + zMovement * Mathf.Cos(angle)).normalized;
            // Turns by a share of the signed angle toward the move direction each frame, so large
            // gaps close fast and the turn eases off as the angle shrinks.
            transform.Rotate(Vector3.up, Vector3.SignedAngle(transform.forward, wishDir, Vector3.up) * Time.deltaTime * m_rotationSpeed);
        }
 
    }
    void OnTriggerStay(Collider other)
    {

        if (other.tag == "Interactable")
        {
            InteractableObject obj = other.gameObject.GetComponent<InteractableObject>();

            // m_tryingInteraction is set by a button press and cleared here, so one press reaches
            // one trigger step.
            if (m_tryingInteraction)
            {
                 obj.Interact(false, m_interactSpeed);
            }
            m_tryingInteraction = false;
        }
    }

    public void InteractWithObject()
    {
        m_tryingInteraction = true;
    }

    public void UseObject()
    {
        if(myObject)
        {
            myObject.UseObject(this);
        }
    }

    #region Accessor
    public bool TryingInteraction  { get { return m_tryingInteraction; } set { m_tryingInteraction = value; } }
    public bool AmIOrderChar { get { return amIOrderChar; } set { amIOrderChar = value; } }

    public float InteractSpeed { get { return m_interactSpeed; } set { m_interactSpeed = value;  } }
    public PickableObject MyObject { get { return myObject; } set { myObject = value; } }
    #endregion
}
