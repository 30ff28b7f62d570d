/*
 * Menu button handlers: one loads the scene named Escena1, the other quits the application.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

[System.Serializable]
public class MenuScripts : MonoBehaviour {
	public virtual void BotonJugar () {
		SceneManager.LoadScene("Escena1");
	}
	
	public virtual void BotonSalir () {
		Application.Quit();
	}
}
