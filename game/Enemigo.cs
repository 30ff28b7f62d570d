using UnityEngine;

public class Enemigo : MonoBehaviour
{
    public GameObject PrtSstm;
    public GameObject Yoxdxd;
    void OnTriggerEnter (Collider other)
    {

        if (other.CompareTag("Bullet"))
        {
            Instantiate(PrtSstm, transform.position, transform.rotation);
        }
        // Yoxdxd goes on any contact; the PrtSstm effect spawns only for Bullet hits.
        Destroy(Yoxdxd);
    }
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
