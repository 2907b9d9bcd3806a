/*
 * At startup, lays out one column of tree and grass, plus sometimes a coin, for each count in the
 * first PackArboles, as children of this object, starting at its x and stepping right.
 */
using UnityEngine;

public class TreeGenerator : MonoBehaviour {

	public GameObject[] tipoDeArboles = new GameObject[3];
	public GameObject[] tipoDePastos = new GameObject[2];
	public GameObject[] tipoDeCoins = new GameObject[3];
	public PackArboles[] packArboles = new PackArboles[1];
	public float limiteSuperior = -1.67f;
	public float limiteInferior = -5.63f;
	public float desplazamientoX = 5.67f;

	// Use this for initialization
	void Start () {

		float inicioX = packArboles[0].transform.position.x;

		for(int i=0;i<packArboles[0].cantidad;i++)
		{

			// Tree height is random between the limits, from -5.63 to -1.67 with the defaults.
			float random = Random.Range(limiteInferior, limiteSuperior);
			// The integer upper bound is exclusive: picks any of the three tree types.
			int tipoArbol = Random.Range(0,3);
			// Picks either grass type.
			int tipoPasto = Random.Range(0,2);
			// The coin type is drawn for every column even when no coin is placed.
			int tipoCoin = Random.Range(0,3);

			GameObject nuevoArbol = (GameObject)Instantiate(tipoDeArboles[tipoArbol], new Vector3(inicioX, random, -1f),
			                                Quaternion.identity);
			// Grass keeps its prefab's own height, 1.3 to the right of the tree.
			GameObject nuevoPasto = (GameObject)Instantiate(tipoDePastos[tipoPasto], new Vector3(inicioX + 1.3f, tipoDePastos[tipoPasto].transform.position.y, -1f),
			                                Quaternion.identity);

			// About 15% of columns get a coin, 1.75 left of the tree at height 0.
			if(Random.Range(0.0f,1.0f) < 0.15f){
				GameObject newCoin = (GameObject)Instantiate(tipoDeCoins[tipoCoin], new Vector3(	inicioX - 1.75f, 0, -1f),
			                                Quaternion.identity);
				newCoin.transform.parent = gameObject.transform;
			}
			nuevoArbol.transform.parent = gameObject.transform;
			nuevoPasto.transform.parent = gameObject.transform;
			// With the defaults, columns land at x, x+5.67, x+11.34 and so on.
			inicioX = inicioX + desplazamientoX;


		}
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
