using UnityEngine;

public class Paralax : MonoBehaviour
{
    public float velocidad;
    public Vector2 offset;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    void FixedUpdate()
    {
      // Example: velocidad 100 adds 0.01 to the offset per fixed step.
      offset.x += velocidad/10000;
      // Keeps offset.x below one whole texture repeat so it stays small.
      offset.x %= 1;
      GetComponent<Renderer>().material.mainTextureOffset = offset;
    }
}
