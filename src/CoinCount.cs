/*
 * After a one-second delay, counts a TextMesh label up to the stored coin total.
 */
using UnityEngine;
using System.Collections;

public class CoinCount : MonoBehaviour {

	public void updateScore(){
		Invoke("Actualizar", 1f);
	}

	private void Actualizar(){
		StartCoroutine("Contar");
	}

	IEnumerator Contar(){
		int cont = 0;
		// The bound is inclusive, so a total of 3 shows 0 through 3.
		while(cont <= PlayerPrefs.GetInt("Coins", 0)){
			GetComponent<TextMesh>().text = "Scores:" + cont.ToString();
			yield return new WaitForSeconds(0.05f);
			cont += 1;
		}
	}
}
