/*
 * Spawns one hazard after waiting cuenta seconds, at a random x between -spawnValues.x and
 * spawnValues.x with fixed y and z; Start begins this countdown once.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GCONTROLER : MonoBehaviour
{
    public GameObject hazard;
    public Vector3 spawnValues;
    public float cuenta;
    // Start is called before the first frame update
    void Start()
    {
        RespawnEnemigo();
    }
    void SpawnWaves()
    {

        Vector3 spawnPosition = new Vector3(Random.Range(-spawnValues.x, spawnValues.x), spawnValues.y, spawnValues.z);
        Instantiate(hazard, spawnPosition, Quaternion.identity);
        
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void RespawnEnemigo()
    {

        StartCoroutine("CountDown");
        
    }

        public IEnumerator CountDown()
    {
        yield return new WaitForSeconds(cuenta);
        SpawnWaves();
        // Each finished countdown lowers cuenta by one, so a later RespawnEnemigo call waits one
        // second less.
        cuenta--;
    }

}
