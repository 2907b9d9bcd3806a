/*
 * Counts a TextMesh label up from zero to colPajaro.level, starting one second after updateScore
 * is called.
 */
using UnityEngine;
using System.Collections;

public class Score : MonoBehaviour {

	public ColisionPajaro colPajaro;

	private TextMesh tm;

	// Use this for initialization
	void Start () {
		tm = GetComponent<TextMesh>();
	}

	public void updateScore(){
		Invoke("Actualizar", 1f);
	}

	private void Actualizar(){
		StartCoroutine("Contar");
	}

	IEnumerator Contar(){
		int cont = 0;
		// The level is reread on each step, and a level of 2 shows 0, 1 and 2.
		while(cont <= colPajaro.level){
			tm.text = "Scores:" + cont.ToString();
			yield return new WaitForSeconds(0.05f);
			cont += 1;
		}
	}
}
