using UnityEngine;

public class GRojos : MonoBehaviour
{
    public GameObject GR;
        /// <summary>
        /// GR is destroyed on any trigger contact, Player-tagged or not.
        /// </summary>
        void OnTriggerEnter(Collider other)
    {

        if (other.CompareTag("Player"))
        {
            Destroy(GR);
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
