/*
 * Shows a help overlay drawn with immediate-mode GUI and pauses the game while it is visible.
 * Start copies each HelpBalloon's texture, text and screen rectangles out of the overlay, then
 * deactivates the overlay objects, so OnGUI draws only from those cached arrays. OnTap raises the
 * visible flag and zeroes the time scale. Update clears the flag on the first mouse press after
 * the tap frame, and IsVisible reports the state.
 */
using UnityEngine;

public class HelpButton : MonoBehaviour {
	public GUISkin skin;
	public GameObject overlay;
	public bool showOnStart = false;
	
	private bool wasvisible = false;
	private bool visible = false;
	private bool justShown = false;
	private Texture bg;
	private Rect[] balloonsRects;
	private Texture[] balloonsTextures;
	private Rect[] balloonsTextRects;
	private string[] balloonsTexts;
	
	void Start () {
		TouchController.AddTouchProcessor(typeof(ButtonTouchProcessor));
		// The four arrays are parallel, with one entry per balloon in GetComponentsInChildren
		// order.
		HelpBalloon[] allBalloons = overlay.GetComponentsInChildren<HelpBalloon>();
		balloonsRects = new Rect[allBalloons.Length];
		balloonsTextures = new Texture[allBalloons.Length];
		balloonsTextRects = new Rect[allBalloons.Length];
		balloonsTexts = new string[allBalloons.Length];
		for(int i=0;i < allBalloons.Length;i++){
			HelpBalloon a = allBalloons[i];
			balloonsTexts[i] = a.text;
			balloonsTextRects[i] = GUIHelper.PlaceholderToRect(a.textArea);
			balloonsTextures[i] = a.renderer.material.mainTexture;
			balloonsRects[i] = GUIHelper.PlaceholderToRect(a.gameObject);
		}
		bg = overlay.transform.FindChild("BG").renderer.material.mainTexture;
		overlay.SetActiveRecursively(false);	
		
		// Both staff game scenes share one key that is split by mode: GameGrandStaff becomes
		// "GameStaff" plus Options.Mode, and "Help" is added after that.
		string lvl = Application.loadedLevelName;
		if (lvl == "GameGrandStaff"){
			lvl = "GameStaff";
		}
		if (lvl == "GameStaff"){
			lvl += Options.Mode.ToString();
		}
		
		// The stored flag defaults to true and is cleared just below, so help opens on the first
		// visit to each key, or always when showOnStart is set.
		if( showOnStart || Profile.GetBool(lvl + "Help", true) ){
			OnTap();
		}
		
		Profile.SetBool(lvl + "Help", false);
	}
	
	void Update () {
		if(visible != wasvisible){
			wasvisible = visible;	
		}
		
		if(visible){
			TouchController.IgnoreTouchsUntilNextFrame();
		}
		
		// Skips the frame of the tap, so the press that opened the help does not close it.
		if(justShown){
			justShown = false;
			return;
		}
		
		if(visible && Input.GetMouseButtonDown(0)){
			visible = false;
			Time.timeScale = 1f;
		}
	}
	
	void OnTap () {
		justShown = true;
		Time.timeScale = 0f;
		visible = true;
	}
	
	void OnGUI(){
		GUI.skin = skin;
		
		GUIHelper.MakeRelative();
		if(visible){
			GUI.depth = 0;
			Color oldColor = GUI.color;
			Color color = GUI.color;
			
			//Botón transparente para interceptar toques en el resto de la pantalla
			color.a = 0;
			GUI.color = color;
			GUI.Button(GUIHelper.GetFullscreenRect(), string.Empty);
			
			// The background is drawn at 70% opacity, and the old color is restored before the
			// balloons are drawn.
			color.a = 0.7f;
			GUI.color = color;
			GUI.DrawTexture(GUIHelper.GetFullscreenRect(), bg);
			GUI.color = oldColor;
			for (int i=0;i < balloonsRects.Length;i++){
				GUI.DrawTexture(balloonsRects[i], balloonsTextures[i]);
				GUI.TextArea(balloonsTextRects[i], balloonsTexts[i]);
			}
		}
	}
	
	/// <summary>
	/// wasvisible is copied from visible at the start of each Update, so this returns the state as
	/// of the latest Update.
	/// </summary>
	public bool IsVisible(){
		return wasvisible;
	}

}
