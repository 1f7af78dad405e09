/*
 * When started, plays the attached AudioSource at the saved SEVol divided by 100, unless
 * NoFarstPlayFlg is set. SEPlay plays or stops the source according to GlobalParam.audioFlg.
 */
using UnityEngine;

public class SEControoler : MonoBehaviour {

	
	
	public bool NoFarstPlayFlg;	
	
	/// <summary>
	/// SEコントロール用の関数
	/// </summary>
	public SEControoler()
	{
		
		
	}
	
	void Start () {

		GetComponent<AudioSource> ().volume = PlayerPrefs.GetFloat ("SEVol") / 100;
					
		if(NoFarstPlayFlg == false){
					
			SEPlay();
					
		}
				
	}
	
	
	public void SEPlay(){		
		
		if(GlobalParam.audioFlg == true){
			

			GetComponent<AudioSource>().Play();
			
			
		}
		
		
		else {
			
			GetComponent<AudioSource>().Stop();
			
			
		}
		
	}
	
}
