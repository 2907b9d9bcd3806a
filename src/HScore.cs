/*
 * Keeps a stored best level in PlayerPrefs in step with colPajaro.level and shows it on every
 * physics step.
 */
using UnityEngine;

public class HScore : MonoBehaviour {

	public ColisionPajaro colPajaro;
	public GameObject newHighScore;

	private TextMesh tm;
	private bool state;

	// Use this for initialization
	void Start () {
		state = false;
		tm = GetComponent<TextMesh>();
	}
	
	void FixedUpdate () {
		// Strictly greater, so equalling the record changes nothing.
		if(colPajaro.level > PlayerPrefs.GetInt("levelmax", 0))
		{
			newHighScore.SetActive(true);
			PlayerPrefs.SetInt("levelmax",colPajaro.level);
		}
		tm.text = "HighScore:"+PlayerPrefs.GetInt("levelmax").ToString();
	}
}
