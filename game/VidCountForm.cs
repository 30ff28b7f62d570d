/*
 * Tracks a life count in vidas and shows it by activating one of ten objects, v1 to v10. Trigger
 * contacts with objects tagged "Ennemy" or "Ally" lower or raise the count, and Controller.Update
 * calls RestaVida on every shot. Update reads vidas each frame and enables only the object whose
 * number equals it, so a value outside 1 to 10, or one with a fraction, leaves the last display as
 * it was. A decrease requested at 1 or below keeps the count, spawns a death effect and destroys
 * the player object.
 */
using UnityEngine;

public class VidCountForm : MonoBehaviour
{
    public GameObject v1;
    public GameObject v2;
    public GameObject v3;
    public GameObject v4;
    public GameObject v5;
    public GameObject v6; 
    public GameObject v7;
    public GameObject v8;
    public GameObject v9;
    public GameObject v10;
    /// <summary>
    /// Stored as a float but compared with == in Update, so only whole values from 1 to 10 select a
    /// display object; 2.5, for example, matches no branch.
    /// </summary>
    public float vidas;
    public GameObject particleDead;
    public GameObject player;

    void OnTriggerEnter (Collider other) {

        // Tag strings must match the tags set on the colliding objects exactly, or neither branch
        // runs and the count is left alone.
        if(other.CompareTag("Ennemy")) {
                   RestaVida();
        }
            else if(other.CompareTag("Ally")) {
                   // Raising goes through SumaVida, so contacts with "Ally" objects cannot push
                   // the count past 10.
                   SumaVida();
        }
    }

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        //Primero, comprobaremos el estado de la vida 
        if (vidas == 1)
        {
            // Each branch sets all ten objects, not just the new one, so the previously shown
            // object is hidden whatever the count was before; vidas 3 turns on v3 and hides the
            // other nine.
            v1.gameObject.SetActive(true);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 2)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(true);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 3)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(true);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 4)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(true);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 5)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(true);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 6)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(true);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 7)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(true);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 8)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(true);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 9)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(true);
            v10.gameObject.SetActive(false);

        }
        else if (vidas == 10)
        {
            v1.gameObject.SetActive(false);
            v2.gameObject.SetActive(false);
            v3.gameObject.SetActive(false);
            v4.gameObject.SetActive(false);
            v5.gameObject.SetActive(false);
            v6.gameObject.SetActive(false);
            v7.gameObject.SetActive(false);
            v8.gameObject.SetActive(false);
            v9.gameObject.SetActive(false);
            v10.gameObject.SetActive(true);
        }
    }

    public void RestaVida()
    {
        // Decrements only while above 1, so this path never takes the count below 1; starting at
        // 3, two calls give 1 and a third call goes to the else branch instead.
        if (vidas > 1)
        {
            vidas--;
        }
        else
        {
            // The death effect is placed at this component's own transform, not at the player's.
            // vidas stays at 1, so every later call lands here again and repeats both steps.
            Instantiate(particleDead, transform.position, transform.rotation);
            Destroy(player);
        }
       
    }

    public void SumaVida()
    {
        // The check happens before the increment, so from 9 the count reaches 10 and at 10 the
        // call does nothing, which matches the ten display objects.
        if(vidas <= 9)
        {
            vidas++;
        }
    }
}
