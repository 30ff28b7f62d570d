using UnityEngine;

public class Eliminador : MonoBehaviour
{
   /// <summary>
   /// Destroys any object entering this trigger, whatever its tag.
   /// </summary>
   private void OnTriggerEnter(Collider other) {
       Destroy(other.gameObject);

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
