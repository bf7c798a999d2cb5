/*
 * Init stores an animation name, a scale and a target object, and labels the button. Clicking
 * loads that animator controller from Resources and applies it and the scale to the target.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class AnimationTesterButton : MonoBehaviour {

	string animationName;
	float scale;
	GameObject placeholder;

	public void Init(string animationName, float scale, GameObject placeholder) {
		this.scale = scale;
		this.animationName = animationName;
		this.placeholder = placeholder;
		Text label = this.transform.Find ("Text").GetComponent<Text> ();
		label.text = animationName;
	}

	public void OnClick() {
		string animationPath = "Animation/cats/animationObjects/" + animationName;
		RuntimeAnimatorController controller = Resources.Load (animationPath, typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		placeholder.GetComponent<Animator> ().runtimeAnimatorController = controller;
		// Scale is set on x and y only; 1.3 gives (1.3, 1.3, 1).
		placeholder.transform.localScale = new Vector3 (scale, scale, 1f);
	}
}
