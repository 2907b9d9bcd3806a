using UnityEngine;

/// <summary>
/// Holds the chosen multiplayer level; setLevel overwrites it with any value.
/// </summary>
public class LevelMultiplayerGeneral : MonoBehaviour {
	public int level;

	public void setLevel (int level){//si dispara este metodo esta impostando el valor del nivel al argumento 
		this.level=level;
	}

	public int getLevel(){
		return this.level;
	}


}
