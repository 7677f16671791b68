/*
 * Runs the start menu: Start stores the screen size, writes default high scores when needed and
 * hides the tutorial object, then OnGUI switches between the buttons, the score list and the
 * tutorial using showScores and showTuto.
 */
using UnityEngine;

// Script pour le menu d'accueil, pour l'instant donnée brute, non-fb.

public class menu1 : MonoBehaviour {

	private int X,Y;
	private bool showScores;
	private double time;
	private bool showTuto;
	public GameObject tuto;
	public GameObject E;
	private float getX(float per) { return X * (per / 100); }
	private float getY(float per) { return Y * (per / 100); }
	// Use this for initialization
	void Start () {
	X = Screen.width;
	Y = Screen.height;

		// A missing key reads as 0, so the defaults are written on the first run, and again
		// whenever slot 1 holds 0.
		if(PlayerPrefs.GetInt("1") ==0)
		{
		PlayerPrefs.SetInt("1",2500);
		PlayerPrefs.SetInt("2",1000);
		PlayerPrefs.SetInt("3",500);
		PlayerPrefs.Save();

		}
		tuto.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {
		print( 140*(X/1920f));
	}
	void OnGUI(){
	GUI.Label(new Rect(getX(50)-140*(X/1920.0f)*3 , getY(1) ,1000,1000), "<size="+140*(X/1920.0f)+"> Dog' n 'Ship </size>");
	// Buttons show only when neither the high scores nor the tutorial are shown.
	if(!showScores && !showTuto)
	{

	// Sizes scale by X/1920: at a width of 1920 each button is 480 wide and starts at 864 - 240 =
	// 624.
	if(GUI.Button(new Rect(getX(45)-80*(X/1920.0f)*3 , getY(25), 80*(X/1920.0f)*6, getY(25)), "<size="+80*(X/1920.0f)+">Jouer </size>"))
			{
			Application.LoadLevel("jeu");
			}
	if(GUI.Button(new Rect(getX(45)-80*(X/1920.0f)*3 , getY(50) , 80*(X/1920.0f)*6 , getY(25)), "<size="+80*(X/1920.0f)+">Instruction </size>"))
			{
			showTuto = true;
			tuto.SetActive(true);
			}
	if(GUI.Button(new Rect(getX(45)-80*(X/1920.0f)*3 , getY(75), 80*(X/1920.0f)*6, getY(25)), "<size="+80*(X/1920.0f)+">High-Score </size>"))
		{
			showScores = true;
		}
	if(Input.GetKeyUp(KeyCode.Escape)){
			Application.Quit();
		}
	}
	else if(showScores)
			{
				GUI.Label(new Rect(getX(50)-140*(X/1920.0f)*3 , getY(25) ,1000,1000), "<size="+140*(X/1920.0f)+"> 1 - "+PlayerPrefs.GetInt("1")+"</size>");
				GUI.Label(new Rect(getX(50) -140*(X/1920.0f)*3 , getY(50),1000,1000), "<size="+140*(X/1920.0f)+"> 2 - "+PlayerPrefs.GetInt("2")+"</size>");
				GUI.Label(new Rect(getX(50)-140*(X/1920.0f)*3 , getY(75),1000,1000), "<size="+140*(X/1920.0f)+"> 3 - "+PlayerPrefs.GetInt("3")+"</size>");
			time += Time.deltaTime;
				// time restarts at 0 when a panel closes, so the 0.2 second wait stops the release
				// of the click that opened this screen from closing it at once.
				if(Input.GetMouseButtonUp(0) && time > 0.2f)
			{
			showScores = false;
			time = 0;
			}
			}
	else if(Input.GetMouseButtonUp(0)&& time > 0.2f)
			{
			showTuto = false;
			tuto.SetActive(false);
			time = 0;
			}
	else
			{
			time +=Time.deltaTime;
			}
	}
}
