/*
 * Gives TreeGenerator a pack's starting x and, in cantidad, its tree count.
 */
using UnityEngine;

public class PackArboles : MonoBehaviour {

	public int cantidad;
}
