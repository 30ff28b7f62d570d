/*
 * Turns this object 4 degrees about the world vertical axis every frame.
 */
using UnityEngine;

[System.Serializable]
public class AmmoSpin : MonoBehaviour {
	public virtual void Update () {
		this.transform.Rotate( 0.0f, 4.0f, 0.0f, Space.World );
	}
}
