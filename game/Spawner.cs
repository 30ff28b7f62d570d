/*
 * Clones Enemy at this object's position and rotation one second after Awake, then every seven
 * seconds.
 */
using UnityEngine;

[System.Serializable]
public class Spawner : MonoBehaviour {
	public GameObject Enemy;
	private float Timer;
	public virtual void Awake () {
		Timer = Time.time + 1.0f;
	}
	
	public virtual void Update () {
		if( Timer < Time.time ) {
			Instantiate( Enemy, this.transform.position, this.transform.rotation );
			Timer = Time.time + 7.0f;
		}
	}
}
