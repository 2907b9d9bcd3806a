using UnityEngine;

public class GameManagerSingle : MonoBehaviour {

	// A level opens paused until TimerPausa's countdown ends the pause.
	public static bool pausa = true;
}
