using UnityEngine;
public class ProyectilDER : MonoBehaviour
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
        // Velocity is set once at start, along the local right axis.
        rig.velocity = transform.right * speed;

    }

}
