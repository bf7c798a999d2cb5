/*
 * Keeps the first instance alive across scene loads and destroys any later duplicate object.
 */
using UnityEngine;

public class DontDestroy : MonoBehaviour {

	static DontDestroy thisObject;
	// Use this for initialization
	void Awake()
	{
		if (thisObject == null) {
			DontDestroyOnLoad(gameObject);
			thisObject = this;
		} else if (thisObject != this) {
			Destroy(gameObject);
		}
	}
}
