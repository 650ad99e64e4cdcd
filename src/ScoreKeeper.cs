using System;
using System.Collections;
using System.Collections.Generic;
using Mono.Data.Sqlite;
using UnityEngine;

[System.Serializable]
public class ScoreKeeper : MonoBehaviour {
	//Declare two strings for later use
	public string DatabaseName = "DB.sqdb";
	public string TableName = "Score";
	//Instance of dbAccess class
	private dbAccess db;
	//This is a multiple dimensional array list
	private ArrayList databaseData;
	//ScoreBoard
	private GUIText scoreBoard;
	private GameObject textManager;
	private Component[] mgrChildren;
	
	public int score;
	public bool end;

	public void Awake () {
		scoreBoard = (GUIText) GameObject.Find("TextScore").GetComponent(typeof(GUIText)); 
        textManager = GameObject.Find("TextManager");
		// Cached once in Awake, so children added later are never toggled. The array also holds
		// the parent's own Transform.
		mgrChildren = textManager.GetComponentsInChildren(typeof(Transform));
		// end is false at this point, so the game-over texts start hidden.
		ToggleText();
	}
    
	//Update Score on GUI
	public void UpdateScore(int addScore){
		score += addScore;
		scoreBoard.text = "Score: " + score;
	}
	
    public int GetScore(){
        return score;
    }

	public void Start () {
		//Open connection to the database
		db = new dbAccess();
		// OpenDB runs in Start, so any InsertRow before Start would find db still null.
		db.OpenDB(DatabaseName);
		//Create a table in the database
		try {
			//First paramater is the table to create,
			//second is the array of field names and third is
			//the field types. 

			db.CreateTable(TableName, new UnityScript.Lang.Array(new String[] { "Player", "Score" }),
				new UnityScript.Lang.Array(new String[] { "text", "text" }));
				
		} catch (Exception) {
			// lazy catch :)
		}
	}

	//Close the connection when the scene unloads
	public void OnDestroy () {
		db.CloseDB();
	}

	public void Update () {
		// CapsLock dumps the whole table to the log for debugging.
		if(Input.GetKeyDown(KeyCode.CapsLock)){
			//We change the value of the ArrayList to reflect the new query
			databaseData = db.ReadFullTable(TableName);
			//This foreach loop will loop through our ArrayList and then loop
			//through those ArrayLists and outputing the field values
			foreach (ArrayList x in databaseData) {
				foreach (string y in x) {
					Debug.Log(y);
				}
			}
		}
	}
    
    public void InsertRow(string playerName){
		db.InsertInto(TableName, new UnityScript.Lang.Array(new System.Object[] {
			"'" + (playerName ?? "").Replace("'", "''") + "'",
			"'" + score + "'" }));
        
		//Restarts Level, with game time running again after the game over
		Time.timeScale = 1;
		Application.LoadLevel(0);
	}
    
	//Toggles Text on gameover
	public void EndGame(){
		end = true;
		ToggleText();
	}
	
	//Shows all text contained in TextManager, but keeps only certain hidden while playing, respectively
	public void ToggleText(){
		foreach(Transform child in mgrChildren){
            // Skip the parent's own Transform, which GetComponentsInChildren includes.
            if(child.name == "TextManager"){
                continue;
            }
			else if (child.name == "TextEnd" || child.name == "TextPlayerName"){
                child.active = end;
            }
			else if (child.name == "TextEndScore"){
				child.active = end;
				((GUIText) child.GetComponent(typeof(GUIText))).text = "Score " + score;
			}
			else{
                child.active = !end;
			}
		}
		
	}
}
