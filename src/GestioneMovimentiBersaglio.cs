/*
 * Tracks where the player is aiming and whether aiming is active, then draws a reticle at that
 * spot. Each frame, Update projects the mouse or touch position onto a world point at the main
 * character's height. It also sets premuto while input is held, unless the fire button object
 * reports that it is pressed. OnGUI then draws the reticle at the stored screen position while
 * premuto is true. The fire button's state is read from its GestioneTouchButton component as it
 * stands at that moment.
 */
using UnityEngine;

public class GestioneMovimentiBersaglio : MonoBehaviour {
	
	public bool 			premuto;
	
	private Vector3 	mousePosition;
	private Vector3 	touchPosition;
	public 	Vector3 	worldPosition;
	
	private GameObject 	mainCharacter;
	
	public bool 					mouseControl;
	
	public Texture 					bersaglioTexture;
	
	private GameObject 				buttonFIRE;
	
	void Start () {
		premuto = false;
		
		// The fire button is GUIButtonFire, as the other scripts name it; Update still checks for
		// null, for a scene without one.
		buttonFIRE = GameObject.Find("GUIButtonFire");
	}
	
	// Update is called once per frame
	void Update () {
		
		GameObject mainCamera = GameObject.Find("Main Camera");
		mainCharacter 	= GameObject.Find("PROTAGONISTA");
		
		if (mouseControl) {
			
			mousePosition = Input.mousePosition;
			// Using the camera-to-character distance as screen depth places the projected point at
			// about the character's distance. The next line then flattens it onto the character's
			// horizontal plane.
			mousePosition.z = Vector3.Distance(mainCamera.transform.position, mainCharacter.transform.position);
			worldPosition = mainCamera.camera.ScreenToWorldPoint(mousePosition);
			worldPosition.y = mainCharacter.transform.position.y;
			
			if (Input.GetMouseButton(0)) {
				
				if (buttonFIRE != null) {
				
					// While the fire button is held, premuto keeps its previous value instead of
					// being set, so pressing fire does not start aiming.
					if (!buttonFIRE.GetComponent<GestioneTouchButton>().premuto) {
						
						premuto = true;
					
					}
					
				} else {
					
					premuto = true;
					
				}
				
			} else {
				
				premuto = false;
				
			}
			
		} else {
			
			// Each touch overwrites the same fields, so with several fingers the aim and reticle
			// follow the last touch in the array.
			foreach (Touch tempTouch in Input.touches) {
				
				touchPosition.x = tempTouch.position.x;
				touchPosition.y = tempTouch.position.y;
				touchPosition.z = Vector3.Distance(mainCamera.transform.position, mainCharacter.transform.position);
				worldPosition = mainCamera.camera.ScreenToWorldPoint(touchPosition);
				worldPosition.y = mainCharacter.transform.position.y;
				
			}
			
			if (Input.touchCount > 0) {
				
				if (buttonFIRE != null) {
				
					if (!buttonFIRE.GetComponent<GestioneTouchButton>().premuto) {
						
						premuto = true;
					
					}
					
				} else {
					
					premuto = true;
					
				}
				
			} else {
				
				premuto = false;
				
			}
			
		}
		
	}
	
	void OnGUI () {
		
		if (premuto) {
			
			if (mouseControl) {
				
				// The reticle scales with screen width against an 800-pixel reference, so at 1600
				// pixels wide it is 200 pixels square. The y coordinate is flipped because GUI
				// space starts at the top while input starts at the bottom.
				float scaleX = (Screen.width / 800.0f);
				
				float dimBersaglio = 100.0f * scaleX;
				
				GUI.DrawTexture(new Rect(mousePosition.x - (dimBersaglio / 2), Screen.height - mousePosition.y - (dimBersaglio / 2), dimBersaglio, dimBersaglio), bersaglioTexture, ScaleMode.ScaleToFit, true, 0);
			
			} else {
				
				float scaleX = (Screen.width / 800.0f);
				
				float dimBersaglio = 100.0f * scaleX;
				
				GUI.DrawTexture(new Rect(touchPosition.x - (dimBersaglio / 2), Screen.height - touchPosition.y - (dimBersaglio / 2), dimBersaglio, dimBersaglio), bersaglioTexture, ScaleMode.ScaleToFit, true, 0);
				
			}
			
		}
		
	}
	
}
