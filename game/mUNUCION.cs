using UnityEngine;

public class mUNUCION : MonoBehaviour
{
    public GameObject Yoxdxd;

    /// <summary>
    /// Any trigger contact destroys Yoxdxd, whatever the other collider's tag.
    /// </summary>
    void OnTriggerEnter (Collider other) {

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
