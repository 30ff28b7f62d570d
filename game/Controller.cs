/*
 * Moves a physics body from axis input, keeps it inside a rectangle on the x-z plane, tilts it by
 * sideways speed, and fires shots at a limited rate.
 */
using UnityEngine;

[System.Serializable]
public class Boundary
{
    public float xMin, xMax, zMin, zMax;
}

public class Controller : MonoBehaviour
{
    public float speed;
    public Boundary boundary;
    public float tilt;
    private Rigidbody rig;
    public GameObject shot;
    public Transform lugaar;
    public float firerate;
    private float nextFire;

    void Awake()
    {
        rig = GetComponent<Rigidbody>();
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetButton("Fire1") && Time.time > nextFire)
        {
            // nextFire holds the earliest time the next shot is allowed; with firerate 0.25, a
            // shot at 10.0 s blocks firing until after 10.25 s.
            nextFire = Time.time + firerate;
            Instantiate(shot, lugaar.position, lugaar.rotation);
            // Every shot also calls RestaVida on the first VidCountForm found, so firing lowers
            // that count.
            FindObjectOfType<VidCountForm>().RestaVida();
        }
    }

    void FixedUpdate()
    {
        float moveHorizontal = Input.GetAxis("Horizontal");
        float moveVertical = Input.GetAxis("Vertical");

        Vector3 movement = new Vector3(moveHorizontal, 0.0f, moveVertical);

        rig.velocity = movement * speed;
        // Clamping after the velocity is set pulls the body back inside the rectangle each physics
        // step and pins y to 0.
        rig.position = new Vector3
        (
            Mathf.Clamp(rig.position.x, boundary.xMin, boundary.xMax),
            0.0f,
            Mathf.Clamp(rig.position.z, boundary.zMin, boundary.zMax)
        );

        rig.rotation = Quaternion.Euler(0.0f, 0.0f, rig.velocity.x * -tilt);
    }
}
