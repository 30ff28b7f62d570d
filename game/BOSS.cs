using UnityEngine;

public class BOSS : MonoBehaviour
{
    public float vidah;
    public GameObject GR;
   
    /// <summary>
    /// Any trigger contact destroys GR; only Bullet-tagged contacts also lower vidah.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Bullet"))
        {

            vidah--;
        }
        Destroy(GR);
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
