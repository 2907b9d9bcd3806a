/*
 * Resumes play: clears the pause flag, hides this sprite and restores bird physics.
 */
using UnityEngine;

public class TimerPausa : MonoBehaviour {

	public Rigidbody2D rbBird;

	public void quitarPausa(){
		GameManagerSingle.pausa = false;
		gameObject.GetComponent<SpriteRenderer>().enabled = false;
		rbBird.isKinematic = false;
	}
}
