/*
 * Holds the bird's level, which Score counts up to and HScore saves.
 */
using UnityEngine;

public class ColisionPajaro : MonoBehaviour {

	public int level;
}
