/*
 * Shows the final score and merges flow.score into the three PlayerPrefs slots; the button then
 * resets the static score and difficulty before loading the start menu.
 */
using UnityEngine;

//Script pour le menu de fin, pour l'instant les données sont brutes, non-fb

public class menu2 : MonoBehaviour {
	/// <summary>
	/// Only one branch runs and lower entries shift down: with 2500/1000/500, a score of 1200 moves
	/// 1000 to slot 3 and puts 1200 in slot 2.
	/// </summary>
	void Awake () {
	
		//Simple algorithme pour modifier le highscore
	
		if(PlayerPrefs.GetInt("3") < flow.score && PlayerPrefs.GetInt("2") >= flow.score)
		{
		PlayerPrefs.SetInt("3",flow.score);
		}

		else if(PlayerPrefs.GetInt("2") < flow.score && PlayerPrefs.GetInt("1") >= flow.score)
		{
			PlayerPrefs.SetInt("3",PlayerPrefs.GetInt("2"));
			PlayerPrefs.SetInt("2",flow.score);
		}
		else if(PlayerPrefs.GetInt("1") < flow.score)
		{
			PlayerPrefs.SetInt("3",PlayerPrefs.GetInt("2"));
			PlayerPrefs.SetInt("2",PlayerPrefs.GetInt("1"));
			PlayerPrefs.SetInt("1",flow.score);
		}

	}

	void OnGUI(){
		GUI.Label(new Rect(Screen.width/2f,Screen.height/2f - Screen.height*0.1f,500,500), "<size="+Screen.width*0.04+">Votre score : "+flow.score+"</size>");
		if(GUI.Button(new Rect(Screen.width/2f - Screen.width*0.25f, Screen.height/2f + Screen.height*0.2f,Screen.width*0.2f, Screen.height *0.2f), "<size="+(Screen.width*0.04)+"> menu </size>"))
		{
			flow.score = 0;
			flow.difficulty = 1;
			Application.LoadLevel("menu1");
						
		}
	}
}
