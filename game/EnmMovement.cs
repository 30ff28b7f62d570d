using UnityEngine;

public class EnmMovement : MonoBehaviour
{
    public float speed;
    public Rigidbody rig;

    void Awake()
    {
        rig = GetComponent<Rigidbody>();
    }

    // Start is called before the first frame update
    void Start()
    {
        // Velocity is set once, along the object's local right axis.
        rig.velocity = transform.right * speed;

    }
}
