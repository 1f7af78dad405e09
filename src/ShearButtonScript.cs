/*
 * Shows or hides a share button based on the scene and on how long ago it was last used. On press,
 * it opens an Android share intent with a post in the current language and rewards the player one
 * second later. In Home, the reward is 100 gems and a tick stamp in GetShearButtonTime. In other
 * scenes it starts the game controller's rezarectEff and game-over flow and stamps
 * GetBattleShearButtonTime. Either stamp keeps its button hidden for 4320 minutes.
 */
using UnityEngine;
using System.Collections;
using System;

public class ShearButtonScript : MonoBehaviour {

	/// <summary>
	/// Holds the post text being built, whichever language is chosen.
	/// </summary>
	string postTextJp;

	string postTextEn = "I'm playing Knights of Dungeon!\n #KnightsofDungeon \nhttps://game-site.example/knights/";

	public SettingManerger setting;
	
	public GameObject[] textObj;

	/// <summary>
	/// Set on the first press and not cleared anywhere in this class, so each instance shares at
	/// most once.
	/// </summary>
	bool buttonFlg;

   





	// Use this for initialization
	void Start () {

		// In Home, GlobalParam.langage 0 shows textObj[0] and any other value shows textObj[1].
		if(Application.loadedLevelName == "Home"){

			if(GlobalParam.langage == 0){

				textObj[0].SetActive(true);

				textObj[1].SetActive(false);
			}
			else{

				textObj[1].SetActive(true);
				
				textObj[0].SetActive(false);
			}

			if(PlayerPrefs.HasKey ("GetShearButtonTime") == true){

				string buttonTime = PlayerPrefs.GetString("GetShearButtonTime");

				// A stored value that is not numeric makes ToInt64 throw.
				long olddate = System.Convert.ToInt64(buttonTime);
				// Ticks are 100 ns, so dividing by 10,000,000 × 60 gives whole minutes. A stamp
				// two days old gives 2880, below 4320, so the button stays hidden.
				long timeSpan = ((DateTime.Now.Ticks - olddate) / (10000000 * 60));

				if(timeSpan >= 4320){


					gameObject.SetActive (true);

				}
				else{

					gameObject.SetActive (false);

				}

			}
			else{

				// With no stamp saved yet, the button shows at once.
				gameObject.SetActive (true);

			}

		}
		else{

			// Outside Home, battle zones hide the button before any cooldown is checked.
			if(GlobalParam.battleZoneFlg == true){

				gameObject.SetActive (false);

			}
			else{

				if(PlayerPrefs.HasKey ("GetBattleShearButtonTime") == true){
					
					string buttonTime = PlayerPrefs.GetString("GetBattleShearButtonTime");
					
					long olddate = System.Convert.ToInt64(buttonTime);
					long timeSpan = ((DateTime.Now.Ticks - olddate) / (10000000 * 60));
					
					if(timeSpan >= 4320){
						
						
						gameObject.SetActive (true);
						
					}
					else{
						
						gameObject.SetActive (false);
						
					}
					
				}
				else{
					
					gameObject.SetActive (true);
					
				}
			}
		}
	}

	public void ShearButton(){

		// In Main, ImageShare ends in the game-over flow; any other scene uses Share, which pays
		// gems.
		if(Application.loadedLevelName == "Main"){
			
			StartCoroutine (ImageShare());
			
		}
		else{
			
			StartCoroutine (Share());
			
		}

	}


	//アンドロイド用
	public IEnumerator Share()
	{
		if (!buttonFlg){
			buttonFlg = true;

			var text = string.Empty;

			if(GlobalParam.langage == 0){
				// A NowRank of 10 posts an out-of-ranking line; other values are shown one-based,
				// so 0 appears as 1.
				if(PlayerPrefs.GetInt("NowRank") == 10){


					postTextJp = "ハクスラ無双 やってます\n今の無双ランク: 圏外\n手に入れたアイテムの数: " + PlayerPrefs.GetInt("GetItemNumCount") + "個\n #ハクスラ無双 \nhttp://game-site.example/jp/";
				}
				else{


					postTextJp = "ハクスラ無双 やってます\n今の無双ランク: " + (PlayerPrefs.GetInt("NowRank") + 1) + "位\n手に入れたアイテムの数: " + PlayerPrefs.GetInt("GetItemNumCount") + "個\n #ハクスラ無双 \nhttp://game-site.example/jp/";
				}

				AndroidSocialGate.StartShareIntent(
					"Share",
					postTextJp,
					"twi"
					);

			}
			else{

				if(PlayerPrefs.GetInt("NowRank") == 10){
				
				
					postTextJp = "I am playing with Hack & Slash Hero!\n #hackslashheros \nhttp://game-site.example/en/";
				}
				else{
				
				
					postTextJp = "I am playing with Hack & Slash Hero!\n #hackslashheros \nhttp://game-site.example/en/";
				}
				
				AndroidSocialGate.StartShareIntent(
					"Share",
					postTextJp,
					"twi"
					);
				
				
			}
			
			
			
			if (Application.platform == RuntimePlatform.Android) {
				
			}
			
			else if (Application.platform == RuntimePlatform.IPhonePlayer) {
				
			}

			
			
			// The reward follows after one second, and no result from the share intent is read.
			yield return new WaitForSeconds(1f);


			// Both the in-memory and the saved gem totals rise by 100.
			GlobalParam.haveGem += 100;

			PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 100);

			setting.ararrtControoler.ShowArrart(20);
			
			gameObject.SetActive (false);

			// The stamp is stored as raw ticks, which is the form Start parses back with ToInt64.
			var nowTime = System.DateTime.Now.Ticks;
			
			PlayerPrefs.SetString("GetShearButtonTime", nowTime.ToString());

		}
		
	}



	/// <summary>
	/// Builds a defeat post in the same way as Share, then opens the game-over window and effects
	/// instead of paying gems.
	/// </summary>
	public IEnumerator ImageShare()
	{
		if (!buttonFlg){
			buttonFlg = true;
			
			var text = string.Empty;
			
			if(GlobalParam.langage == 0){
				if(PlayerPrefs.GetInt("NowRank") == 10){
					
					postTextJp = "ハクスラ無双で屈辱の敗北…！\n今の無双ランク: 圏外\n手に入れたアイテムの数: " + PlayerPrefs.GetInt("GetItemNumCount") + "個\n #ハクスラ無双 \nhttps://game-site.example/jp/";
				}
				else{
					
					postTextJp = "ハクスラ無双で屈辱の敗北…！\n今の無双ランク: " + (PlayerPrefs.GetInt("NowRank") + 1) + "位\n手に入れたアイテムの数: " + PlayerPrefs.GetInt("GetItemNumCount") + "個\n #ハクスラ無双 \nhttps://game-site.example/jp/";
				}
				
				AndroidSocialGate.StartShareIntent(
					"Share",
					postTextJp,
					"twi"
					);
				
			}
			else{
				
				if(PlayerPrefs.GetInt("NowRank") == 10){
					
					
					postTextJp = "I am playing with Hack & Slash Hero!\n #hackslashheros \nhttp://game-site.example/en/";
				}
				else{
					
					
					postTextJp = "I am playing with Hack & Slash Hero!\n #hackslashheros \nhttp://game-site.example/en/";
				}
				
				AndroidSocialGate.StartShareIntent(
					"Share",
					postTextJp,
					"twi"
					);
				
				
			}
			
			
			
			yield return new WaitForSeconds(1f);

			setting.gameControoler.rezarectEff.SetActive(true);
			
			setting.gameControoler.AdButtonObj.SetActive(false);
			
			setting.gameControoler.gameOverWindow.SetActive(true);
			
			setting.soundController.SoundPlay(25);

			setting.gameControoler.SaveGetItems();
			
			// Stamped only after the game-over steps, which starts this scene's 4320-minute
			// cooldown.
			var nowTime = System.DateTime.Now.Ticks;
			
			PlayerPrefs.SetString("GetBattleShearButtonTime", nowTime.ToString());
		
			
			gameObject.SetActive (false);


		}
		
	}

	/// <summary>
	/// Reads a whole file into a byte array. A missing file throws when the stream is opened, and
	/// closing the reader also closes the stream.
	/// </summary>
	private byte[] LoadBytes (string path) {



		var fileInfo = new System.IO.FileStream (path, System.IO.FileMode.Open);
		
		var reader = new System.IO.BinaryReader (fileInfo);
		
		var bytes = reader.ReadBytes ((int)reader.BaseStream.Length);
		
		reader.Close ();
		
		return bytes;
	}



	/// <summary>
	/// A fixed PNG path under the app's persistent storage.
	/// </summary>
	private string imagePath {get {
			return Application.persistentDataPath + "/image.png";
		}}

}
