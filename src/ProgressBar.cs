/*
 * Draws a level progress bar with Unity's immediate-mode GUI, laid out in an 800x480 reference
 * space and scaled to the screen. Update turns the player's x position, relative to the end
 * marker's x, into a fraction stored in a static field. OnGUI reads that fraction each frame to
 * clip the fill image and print a rounded percentage. The decorations and label are drawn inside
 * the outermost group, which closes last.
 */
using UnityEngine;
using System;

[ExecuteInEditMode()]
public class ProgressBar : MonoBehaviour {
	
	// Barra de progreso
	public Transform fin;
	public Transform player;
	
	// Controlador
	public GUIStyle progressBar;
	public GUIStyle fontStyleLoading;
	public GUIStyle fontStylePercentage;
	
	// Posiciones
	public int marginLeft;
	public int marginTop;

	public int frameImageWidth = 1114;
	public int frameImageHeight = 71;
	public int fillImageWidth = 1043;
	public int fillImageHeight = 31;

	// Imagenes
	public Texture2D frameImage;
	public Texture2D fillImage;

	// Marcas de inicio y fin de la barra de progreso
	public Texture2D decorationImageLeft;
	public Texture2D decorationImageRight;
	
	public int fillMarginLeft = 30;
	public int fillMarginTop = 20;
	
	public int decorationImageWidth;
	public int decorationImageHeight;
	
	// Posiciones "Loading..."
	public int loadingMarginLeft = 40;
	public int loadingMarginTop = 4;
	
	// Posiciones "XX%" 
	public int percMarginLeft = 1050;
	public int percMarginTop = 8;
	
	// Posiciones de imagenes
	public int ldiMarginLeft;
	public int ldiMarginTop;
	
	public int rdiMarginLeft;
	public int rdiMarginTop;

	
	public static float playerEnergy = 0	;
	float distanciaTotal;
	void Start () {
		
		
	}
	
	// Update is called once per frame
	void Update () {

			// A value at or above 1.01 is reset to 0 rather than recomputed; the clamp below keeps
			// this method's own result at most 1.
			if (playerEnergy < 1.01f)
			{
				// Example: player at x 50 and end at x 200 gives 0.25.
				playerEnergy = player.position.x / fin.position.x;
			}
			else
			{
				playerEnergy = 0;
			}
			
			if (playerEnergy > 1)
			{
				playerEnergy = 1f;
			}

	}
	


	void OnGUI(){
		// Scale factors from the reference layout, e.g. a 1600-wide screen gives w = 2.
		float w = (Screen.width / 800f);
		float h = (Screen.height / 480f);
		
		GUI.BeginGroup(new Rect(marginLeft*w, marginTop*h, frameImageWidth*w, frameImageHeight*h));
			GUI.BeginGroup(new Rect(0, 0, frameImageWidth*w, frameImageHeight*h));

				GUI.Box(new Rect(0, 0, frameImageWidth*w, frameImageHeight*h), frameImage, progressBar);

				// The group's width shrinks with playerEnergy, clipping the full-width fill box
				// inside it; 0.5 shows 521.5 of 1043 reference pixels.
				GUI.BeginGroup(new Rect(fillMarginLeft*w, fillMarginTop*h, playerEnergy*fillImageWidth*w, fillImageHeight*h));
					GUI.Box(new Rect(0, 0, fillImageWidth*w, fillImageHeight*h), fillImage, progressBar);
				GUI.EndGroup();
				
			GUI.EndGroup();
		
		float displayProgress = playerEnergy * 100f;
		// Example: 0.257 becomes 25.7, rounded to 26, shown as "26%".
		int displayProgressRounded = Mathf.RoundToInt(displayProgress);
		string displayString = System.Convert.ToString(displayProgressRounded);
		
		// Imagenes laterales 
		GUI.Box(new Rect(ldiMarginLeft*w, ldiMarginTop*h, decorationImageWidth*w, decorationImageHeight*h), decorationImageLeft, progressBar);
		GUI.Box(new Rect(rdiMarginLeft*w, rdiMarginTop*h, decorationImageWidth*w, decorationImageHeight*h), decorationImageRight, progressBar);
		
		// Texto progreso
		GUI.Label(new Rect(percMarginLeft*w, percMarginTop*h, 100*w, 20*h), displayString + "%", fontStylePercentage);
		
		GUI.EndGroup();
	}
}
