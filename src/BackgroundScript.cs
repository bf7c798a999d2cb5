/*
 * Exposes this object's Button interactable flag, reading and writing the component on each
 * access.
 */
using UnityEngine;

public class BackgroundScript : MonoBehaviour 
{
	public bool EnableIconClose
	{
		get{ 
			return gameObject.GetComponent<UnityEngine.UI.Button> ().interactable;
		}
		set{
			gameObject.GetComponent<UnityEngine.UI.Button> ().interactable = value;
		}
	}
}
