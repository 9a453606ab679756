/*
 * Builds a random maze as the title-scene backdrop and runs the main menu buttons. Start picks
 * random colours, sizes the grid from LEVEL and calls creaPercorso. creaPercorso asks RogueSharp
 * for a map, turns each wall cell into a tall block and each floor cell into a flat tile, and
 * records the floor cells. Every panel button does the same steps: it tints the sun a random grey,
 * drops the current panel to y -30, places the target panel at y 10 moving up, and points the
 * camera's SmoothFollow at it. The two game-start buttons set generatoreMondo statics and load the
 * "game" scene three seconds later.
 */
using UnityEngine;
using System.Collections.Generic;
using RogueSharp;

public class mainMenu : MonoBehaviour 
{
	/// <summary>
	/// Grid coordinates {column, row} of every floor cell, in row-major order. Each creaPercorso
	/// call replaces the list.
	/// </summary>
	public List<int[]> posizioniVuote;
	
	private GameObject cuboDiProva;
	private GameObject puntoSalvataggio;
	private GameObject covoNemico;
	private Color baseColor;
	private Color soleColor;
	private Texture pavimento;
	/// <summary>
	/// Set once the "game" scene load has been requested, so later startNewGame calls do nothing.
	/// </summary>
	private bool loadedLevel;
	
	//algoritmo generazione mondo
	private IMap mappa;
	/// <summary>
	/// Grid width and height in cells. larghezzaMattoni is the world size of one cell, so cell (c,
	/// r) sits at x = c*10, z = r*10.
	/// </summary>
	private int laghezzaMondo;
	private int altezzaMondo;
	private float larghezzaMattoni;
	public static int LEVEL;

	// Use this for initialization
	void Start () 
	{
		// With LEVEL 20 the grid is 29 by 29 cells, about 290 by 290 world units.
		LEVEL = 20;
		loadedLevel = false;
		covoNemico = (GameObject)Resources.Load ("prefabs/covoNemico");
		cuboDiProva = (GameObject)Resources.Load ("prefabs/capsula");
		puntoSalvataggio = (GameObject)Resources.Load ("prefabs/PuntoDiSalvataggio");
		pavimento = (Texture)Resources.Load ("images/pavimento");
		// Each channel is drawn between 0.5 and 1, so darkening it by up to 0.5 keeps it at zero
		// or above.
		float r1 = Random.Range (0.5f, 1f);
		float b1 = Random.Range (0.5f, 1f);
		float g1 = Random.Range (0.5f, 1f);
		baseColor = new Color (r1, g1, b1, 1);
		//prendo il riferimento al sole
		float l1 = Random.Range (0.1f, 0.5f);
		// Without an object named "sole" the light is left as it is.
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l1,l1,l1);
		}

		laghezzaMondo = LEVEL + 9;
		altezzaMondo = LEVEL + 9;
		larghezzaMattoni = 10f;

		creaPercorso ();
	}
	
	// Update is called once per frame
	void Update () 
	{

	}
	
	public void creaPercorso()
	{   
		float x = 0f;
		float y = 0f;
		posizioniVuote = new List<int[]> ();

		//genero il mondo con sharproguelike
		print ("genera mondo...");
		// Width and height are 29. The last three arguments are the room count limit (LEVEL+9 =
		// 29) and the largest and smallest room sizes, as RogueSharp's random-rooms strategy takes
		// them.
		var mapCreationStrategy = new RandomRoomsMapCreationStrategy<Map>(laghezzaMondo, altezzaMondo, LEVEL + 9, 4, 2);
		mappa = Map.Create (mapCreationStrategy);
		print ("genera mondo...largo " + laghezzaMondo);
		print ("genera mondo...alto " + altezzaMondo);

		for (int r=0; r<altezzaMondo; r++)
		{
			for (int c=0; c<laghezzaMondo; c++)
			{
				// Cells whose text is "#" become wall blocks and "." cells become floor tiles. Any
				// other cell text places nothing.
				if(mappa.GetCell(c,r).ToString().Equals("#"))
				{
					//x e z
					x = c * larghezzaMattoni;
					// The grid row maps to the world z axis, so the variable named y holds z.
					y = r * larghezzaMattoni;
					//se il cubo esiste
					if(cuboDiProva != null)
					{
						//CREO IL CUBO

						GameObject cuboCreato = (GameObject) Instantiate(cuboDiProva, new Vector3(x, 0, y), Quaternion.identity);
						//scala, installo il cubo fisicamente con una altezza random (diversi oggetti per ogni cubo)
						cuboCreato.transform.localScale = new Vector3(larghezzaMattoni / 1.1f, Random.Range(larghezzaMattoni/2,larghezzaMattoni*2), larghezzaMattoni / 1.1f);
						// Carving makes the navigation mesh cut out each block. A block is 10/1.1
						// ≈ 9.09 units wide, leaving a gap of about 0.9 between neighbours, and
						// its height is random from 5 to 20.
						cuboCreato.GetComponent<NavMeshObstacle>().carving = true;

						//setto il colore e applico la map
						foreach(Transform t in cuboCreato.transform)
						{
							// Only the child named "cubo" has its renderer tinted.
							if(t.name.Equals("cubo"))
							{
								Color l;
								// Each wall gets its own darkening. For example, a base red of 0.8
								// darkened by 0.3 gives 0.5.
								float scurimento = Random.Range(0f,0.5f);
								l = new Color(baseColor.r-scurimento,baseColor.g-scurimento,baseColor.b-scurimento, 1);
								
								t.renderer.material.SetColor ("_Color", l);

								// A random bump-map tiling from 0.1 to 2 on each axis varies the
								// surface from block to block.
								Vector2 tileScale = new Vector2(Random.Range(0.1f,2f),Random.Range(0.1f,2f));
								t.renderer.material.SetTextureScale("_BumpMap", tileScale);
							}
						}
						print ("genera cubo!!!");
					}
				}


				// Floor cells go into posizioniVuote even when the capsule prefab failed to load
				// and no tile is created.
				if(mappa.GetCell(c,r).ToString().Equals("."))
				{
					//x e z
					x = c * larghezzaMattoni;
					y = r * larghezzaMattoni;
					//se il cubo esiste
					if(cuboDiProva != null)
					{
						//CREO IL CUBO
						GameObject cuboCreato = (GameObject) Instantiate(cuboDiProva, new Vector3(x, -0.5f, y), Quaternion.identity);
						//scala, installo il cubo fisicamente con una altezza random (diversi oggetti per ogni cubo)
						cuboCreato.transform.localScale = new Vector3(larghezzaMattoni / 1.05f, 1, larghezzaMattoni / 1.05f);
						// Floor tiles sit at y -0.5, are about 9.52 units wide and 1 high, and
						// have their collider switched off, so they take part in no collisions.
						cuboCreato.collider.enabled = false;
						//setto il colore e applico la map
						foreach(Transform t in cuboCreato.transform)
						{
							if(t.name.Equals("cubo"))
							{
								Color l;
								// Both bounds are 0.5, so every floor tile is darkened by exactly
								// 0.5. A base channel of 0.5 to 1 becomes 0 to 0.5, which is
								// darker than any wall.
								float scurimento = Random.Range(0.5f,0.5f);
								l = new Color(baseColor.r-scurimento,baseColor.g-scurimento,baseColor.b-scurimento, 1);
								
								t.renderer.material.SetColor ("_Color", l);
								t.renderer.material.SetTexture("_BumpMap", pavimento);


							}
						}

					}
					//riempio posizioni vuote nelle quali ci potrò mettere persone e covi nemici
					posizioniVuote.Add(new int[]{c,r});
				}

			}
		}


	
	}

	//funzioni del menu
	public void nuovaPartita()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}
		
		// This is reached from the confirmation panel, so that panel is the one dropped. mainMenu
		// was already lowered by confirmaNuovaPartita.
		GameObject menu = GameObject.Find ("confirmStartMenu");
		GameObject menu1 = GameObject.Find ("startGameMenu");
		
		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);
		
		// The panel's own controller zeroes this velocity once the panel passes its stop height.
		menu1.rigidbody.velocity = Vector3.up * 8;
		
		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
		// These generatoreMondo statics are set before the scene change. Here giocoCaricato is
		// true and LEVEL is reset to 1, while continuaPartita sets giocoCaricato false and leaves
		// LEVEL alone.
		generatoreMondo.giocoCaricato = true;
		generatoreMondo.giocoRiesumato = true;
		generatoreMondo.LEVEL = 1;
		// The scene loads 3 seconds later, while the rising panel is shown.
		Invoke ("startNewGame", 3);
	}

	public void continuaPartita()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}
		
		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("startGameMenu");
		
		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);
		
		menu1.rigidbody.velocity = Vector3.up * 8;
		
		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
		// Same steps as nuovaPartita, but it starts from mainMenu and keeps generatoreMondo.LEVEL
		// unchanged.
		generatoreMondo.giocoCaricato = false;
		generatoreMondo.giocoRiesumato = true;
		Invoke("startNewGame", 3);
	}

	/// <summary>
	/// Opens the confirmation panel. confermaStartController.backToHome returns from it to the main
	/// menu.
	/// </summary>
	public void confermaNuovaPartita()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}
		
		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("confirmStartMenu");
		
		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);
		
		menu1.rigidbody.velocity = Vector3.up * 8;
		
		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
	}

	/// <summary>
	/// The rankings, statistics, help, about and settings buttons differ only in the panel they
	/// raise.
	/// </summary>
	public void rankings()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}
		
		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("rankingsMenu");
		
		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);
		
		menu1.rigidbody.velocity = Vector3.up * 8;
		
		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
	}

	public void stats()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}
		
		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("statisticheMenu");
		
		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);
		
		menu1.rigidbody.velocity = Vector3.up * 8;
		
		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
	}

	public void help()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}

		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("helpMenu");

		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);

		menu1.rigidbody.velocity = Vector3.up * 8;

		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
	}

	public void about()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}

		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("aboutMenu");
		
		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);
		
		menu1.rigidbody.velocity = Vector3.up * 8;
		
		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
	}

	public void settings()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}

		GameObject menu = GameObject.Find ("mainMenu");
		GameObject menu1 = GameObject.Find ("settingsMenu");

		menu.transform.position = new Vector3 (menu.transform.position.x, -30, menu.transform.position.z);
		menu1.transform.position = new Vector3 (menu1.transform.position.x, 10, menu1.transform.position.z);

		menu1.rigidbody.velocity = Vector3.up * 8;

		GameObject obj = GameObject.Find ("Main Camera");
		//attiva il lookat del target
		obj.GetComponent<SmoothFollow>().target = menu1.transform;
		obj.GetComponent<SmoothFollow>().distance = 55;
		obj.GetComponent<SmoothFollow>().height = 10;
	}

	public void exit()
	{
		float l = Random.Range (0.1f, 0.5f);
		//riferimento al sole
		GameObject sole = GameObject.Find ("sole");
		if(sole != null)
		{
			sole.light.color = new Color(l,l,l);
		}
		// The sun is re-tinted first. Application.Quit does nothing inside the editor.
		Application.Quit ();
	}

	void startNewGame()
	{
		// nuovaPartita and continuaPartita both schedule this call, so a second click within the 3
		// seconds would otherwise request the load twice.
		if(!loadedLevel)
		{
			Application.LoadLevel("game");
			loadedLevel = true;
		}

	}
}
