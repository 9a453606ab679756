/*
 * Models an on-screen button that reports through premuto whether it is held by mouse, keyboard
 * key or touch. Start builds a top-down GUI rectangle from the object's normalized screen position
 * and its guiTexture inset, scaled to the screen width. Update tests input against that rectangle,
 * or against the chosen key, every frame. OnGUI draws the optional image and debug labels inside
 * the same rectangle. Other scripts read premuto to tell whether input belongs to this button.
 */
using UnityEngine;


public class GestioneTouchButton : MonoBehaviour {

	public bool 		premuto;
	
	public Rect 		region;
	
	public bool			debug;
	
	public bool 		mouseControl;
	
	public bool 		keysControl;
    
	public 	KeyCode 	tastoControllato;

    public Texture immagineDaDisegnare;
	
	private float 		Xpad, Ypad, Xreg, Yreg;
	
	private int 		dimensionX, dimensionY;

    private float percentualeX, percentualeY;
	
	// Use this for initialization
	void Start () {
        
        // Width is scaled against an 800-pixel reference and height keeps the inset's aspect
        // ratio. For example, a 100x50 inset on a 1600-wide screen gives a 200x100 region.
        percentualeX = (Screen.width/800.0f);
        percentualeY = guiTexture.pixelInset.height / guiTexture.pixelInset.width;

        dimensionX = (int)(guiTexture.pixelInset.width * percentualeX);
        dimensionY = (int)(dimensionX * percentualeY);

        Xreg =  Screen.width * this.transform.position.x;
		// Converts the bottom-up normalized y into a top-down GUI y, then subtracts the height so
		// the rectangle sits above that point.
		Yreg =  Screen.height - Screen.height * this.transform.position.y - dimensionY;
		
        region.width 	= dimensionX;   region.height 	= dimensionY;
		region.x 		= Xreg  + (int)guiTexture.pixelInset.x;
		// The inset y is subtracted rather than added because GUI y grows downward.
		region.y 		= Yreg  - (int)guiTexture.pixelInset.y;
		
		premuto = false;
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// Mouse control takes precedence over keys, and keys take precedence over touch.
		if (mouseControl) {
			
			if (Input.GetMouseButton(0)) {
				
				// Mouse y is flipped to match the region's top-down coordinates.
				if (region.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y))) {
					
					premuto = true;
			
				} else {
					
					premuto = false;
					
				}
				
			} else {
				
				premuto = false;
				
			}
				
		} else if (keysControl) {
			
			if (Input.GetKey(tastoControllato)) {
				
				premuto = true;
				
			} else {
				
				premuto = false;
				
			}
			
		} else {
			
			premuto = false;
			
			// The button is held while any touch lies in its region, whatever the other fingers do.
			foreach (Touch tempTouch in Input.touches) {
				
				if (region.Contains(new Vector2(tempTouch.position.x, Screen.height - tempTouch.position.y))) {
					
					premuto = true;
			
				}
		
			}
			
		}
		
	}
	
	void OnGUI () {
		
		if (debug) {
            GUI.TextField(new Rect(region.x, region.y, region.width, region.height), "X");
            foreach (Touch tempTouch in Input.touches) GUI.TextField(new Rect(tempTouch.position.x, Screen.height - tempTouch.position.y, region.width, region.height), "Touch");
            GUI.TextField(new Rect(Input.mousePosition.x, Screen.height - Input.mousePosition.y, region.width, region.height), "Mouse");
		}
		
		// The image is drawn whether or not the button is pressed.
		if (immagineDaDisegnare != null) {
			
			GUI.DrawTexture(new Rect(region.x, region.y, region.width, region.height), immagineDaDisegnare);
			
		}
		
	}
	
}
