/*
 * SavePref stores the player name and score in PlayerPrefs and raises the static flag. The next
 * Update of a SaveData instance then starts UploadBDD, which posts the game, player id and score
 * as a form and logs the reply.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class SaveData : MonoBehaviour
{	
	public  static string playName = "Player test";
    public static uint id_player=1;
    public static  bool flag_stop=true;
    public static string nomPref = "nick";

	public  static int score;

    public  static bool flag ;
  void Start (){
   

   
   }
   
  void Update (){
  if(flag) {

  StartCoroutine(UploadBDD());
  flag =false;
  
  
  }
  
  
		
  }
  
  public    static void SavePref(){
	
	// flag_stop starts true and nothing here sets it back, so only the first call in a run saves
	// and requests an upload.
	if(flag_stop){
	
   	print("dans SavePref");

	PlayerPrefs.SetString("Player Name",playName);
	
	PlayerPrefs.SetString("score",SaveData.score.ToString());
	flag = true ;
	flag_stop=false;
			}      
	}

	void LoadPref(){
	 
	}
	
	public IEnumerator UploadBDD(){
	

    string BDD_url ="http://scores.example/data/data.php";
    
    print("entree fonction upload");
    WWWForm form_BDD = new WWWForm();
    form_BDD.AddField( "game","I-Care");


    // The playerName field gets the numeric id_player, not playName.
    form_BDD.AddField( "playerName",(int)id_player);
   

    form_BDD.AddField( "score",score);



    WWW download = new WWW(BDD_url, form_BDD);
    yield return download;
    
    print ("passer download yeld");
  		
    // On an error the coroutine ends without logging.
    if(!string.IsNullOrEmpty(download.error))
    	{yield break;}
    else
    	Debug.Log(download.text);




	}
	
}
