/*
 * Loads stored scores from PlayerPrefs, sorts them by score, and every frame writes ten of them
 * into this panel's Text children. loadRankings reads keys "score0" up to SCORES_NUMBER_MAX-1 into
 * the shared static list and sorts it ascending, so the best score ends up last. Update walks the
 * list from the end, skipping indice entries, and fills slots 0 to 9. An entry whose level, score
 * and prisoners saved match the current statistiche is drawn in red.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class popolaClassifica : MonoBehaviour 
{
	/// <summary>
	/// Raw "|"-separated entries. Field 0 is shown as the level, field 1 as the score and field 3
	/// as the prisoners saved.
	/// </summary>
	public static List<string> classificaPunti;
	/// <summary>
	/// Number of top entries to skip. With 0 the slots show ranks 1 to 10.
	/// </summary>
	public static int indice;
		
	// Use this for initialization
	void Start () 
	{
		// Each start reloads and re-sorts the rankings from PlayerPrefs.
		indice = 0;
		loadRankings ();
	}
	
	// Update is called once per frame
	void Update () 
	{
		//aggiorno la lista
		if(classificaPunti != null)
		{
			// The slot number is Count-1-i-indice. For example, with 3 entries and indice 0, i
			// runs from 2 down to -7. Then i=2 fills slot 0 as rank 1, i=0 fills slot 2 as rank 3,
			// and slots 3 to 9 keep the "--" placeholders written below.
			for(int i = classificaPunti.Count -1 - indice ; i >= classificaPunti.Count - 10 - indice ; i --)
			{
				foreach(Transform t in this.transform)
				{
					// Children are matched by name substring: "rank0", "score0", "level0" and
					// "saved0" are slot 0.
					if(t.name.Contains("rank" + (classificaPunti.Count-1 - i - indice)))
					{
						t.gameObject.GetComponent<Text>().color = Color.white;
						t.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
						t.gameObject.GetComponent<Text>().text = ""+ (classificaPunti.Count - i);
					}
					if(t.name.Contains("score" + (classificaPunti.Count-1 - i- indice)))
					{
						t.gameObject.GetComponent<Text>().color = Color.yellow;
						t.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
						t.gameObject.GetComponent<Text>().text = "--";
					}
					if(t.name.Contains("level" + (classificaPunti.Count-1 - i- indice)))
					{
						t.gameObject.GetComponent<Text>().text = "--";
					}
					if(t.name.Contains("saved" + (classificaPunti.Count-1 - i - indice)))
					{
						t.gameObject.GetComponent<Text>().text = "--";
					}
				}

				// Only real entries overwrite the placeholders. The i >= 0 test covers fewer than
				// ten stored scores.
				if(classificaPunti != null && i < classificaPunti.Count && i >= 0)
				{
					string[] punteggio = classificaPunti[i].Split("|".ToCharArray());
					bool evidenzia = false;
					
					// The values are compared as text, and the stored level is matched against
					// statistiche.level minus one.
					if (("" + statistiche.score).Equals(punteggio[1]) && ("" + (statistiche.level-1)).Equals(punteggio[0]) && ("" + statistiche.prisoner_saved).Equals(punteggio[3]))
					{
						evidenzia = true;
					}
					
					foreach(Transform t in this.transform)
					{
						if(t.name.Contains("rank" + (classificaPunti.Count-1 - i - indice)))
						{
							t.gameObject.GetComponent<Text>().color = Color.white;
							t.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
							if(evidenzia)
							{
								t.gameObject.GetComponent<Text>().color = Color.red;
							}
							t.gameObject.GetComponent<Text>().text = ""+ (classificaPunti.Count - i );
						}
						if(t.name.Contains("score" + (classificaPunti.Count-1 - i - indice)))
						{
							t.gameObject.GetComponent<Text>().color = Color.yellow;
							t.gameObject.GetComponent<Text>().fontStyle = FontStyle.BoldAndItalic;
							if(evidenzia)
							{
								t.gameObject.GetComponent<Text>().color = Color.red;
							}

							t.gameObject.GetComponent<Text>().text = punteggio[1];
						}
						if(t.name.Contains("level" + (classificaPunti.Count-1 - i - indice)))
						{
							if(evidenzia)
							{
								t.gameObject.GetComponent<Text>().color = Color.red;
							}
							t.gameObject.GetComponent<Text>().text = punteggio[0];
						}
						if(t.name.Contains("saved" + (classificaPunti.Count-1 - i - indice)))
						{
							if(evidenzia)
							{
								t.gameObject.GetComponent<Text>().color = Color.red;
							}
							
							t.gameObject.GetComponent<Text>().text = punteggio[3];
						}
					}
				}
			}
		}

	}

	public static void loadRankings()
	{
		classificaPunti = new List<string>();
		try
		{
			//punteggi salvati e ordinati
			for(int i = 0 ; i < generatoreMondo.SCORES_NUMBER_MAX ; i ++)
			{
				// A missing key returns the empty default and is skipped, so gaps in the key
				// numbering are allowed.
				string punteggio = PlayerPrefs.GetString("score"+i, "");
				
				if(! string.IsNullOrEmpty(punteggio))
				{
					print ("caricato: " + punteggio);
					classificaPunti.Add (punteggio);
				}
					
			}
			if(statistiche.score > 0)
			{
				//punteggi di partita
				string punteggioPartita = "" + statistiche.level + "|"
					+ statistiche.score + "|"
					+ statistiche.time + "|"
					+ statistiche.prisoner_saved + "|"
					+ statistiche.enemies_killed + "|"
					+ statistiche.captives_killed + "|"
					+ statistiche.shots + "|"
					+ statistiche.levels_started + "|"
					+ statistiche.levels_completed + "|"
					+ statistiche.num_game_overs + "|";
			}	
			
			//ordino i punteggi
			if(classificaPunti.Count > 1)
			{
				// This is a bubble sort on field 1 parsed as a float, ascending, with swaps only
				// on a strict greater-than, so equal scores keep their order. An entry without a
				// second field, or with one that is not a number, jumps to the catch. The list
				// then stays as loaded so far and may be only partly sorted.
				string aus="";
				for(int i = 0 ; i < classificaPunti.Count; i ++)
				{
					for(int j = 0 ; j < classificaPunti.Count -1 ; j ++)
					{
						string[] punteggio1 = classificaPunti [j].Split("|".ToCharArray());
						string[] punteggio2 = classificaPunti [j + 1].Split("|".ToCharArray());
						float p1 = float.Parse(punteggio1[1]);
						float p2 = float.Parse(punteggio2[1]);
						
						if(p1 > p2)
						{
							aus = classificaPunti[j+1];
							classificaPunti[j+1] = classificaPunti[j];
							classificaPunti[j] = aus;
						}
					}
				}
			}

			for(int j = 0 ; j < classificaPunti.Count; j ++)
			{
				print ("score" + j + ": " + classificaPunti[j]);
			}

		}
		catch(System.Exception e)
		{
			print ("...è successo!!!: " + e);
		}
	}
}
