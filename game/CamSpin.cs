using UnityEngine;

[System.Serializable]
public class CamSpin : MonoBehaviour {
	// Update is called once per frame
	public virtual void Update () {
		// Rotation is per frame, not per second, so spin speed follows the frame rate.
		this.transform.Rotate( 0.0f, 0.1f, 0.0f, Space.World );
	}
}
