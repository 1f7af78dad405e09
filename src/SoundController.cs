/*
 * Sets up and drives the game's sound. Awake reads the saved volumes and the On/Off setting from
 * PlayerPrefs, then finds or creates the persistent BGM source tagged BGMObj. It applies the mute
 * state and picks a BGM clip from the scene name and the GlobalParam stage values. Sound effects
 * play through a separate AudioSource on this object. CallBGMStop and CallBGMChange start the
 * SoundUpData coroutine, which lowers the BGM volume each tick and then either stops or swaps the
 * clip through BGMChange.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class SoundController : MonoBehaviour {
	public AudioClip[] audioSoce;
	public GameObject Lisner;
	public Image soundButton;

	private AudioListener lisner;
	//-----------BGM--------------

	public AudioSource BGMObj;
	public GameObject instanceBGMObj;
	public AudioSource audio;

	// Audio Clipを格納
	public AudioClip[] BGM = new AudioClip[4];

	// 再生しているaudioの管理番号
	private int lastPlayAudiNum = -1;
	// 再生している効果音の管理番号
	private int lastPlayEffectAudiNum = -1;

	// どのBGMを再生するか
	private int bgmType = -1;
	private bool bgmChangeFlg;
	private bool bgmStopFlg;
	private float fadeSpeed = 1.0f;
	private float defaltVolum;
	private float defaltSEVolum;

    public Sprite[] buttonSprite;

	private float vol;

	void Awake(){
		// Saved values are percentages divided by 100, so a stored 80 gives a volume of 0.8.
		defaltVolum = PlayerPrefs.GetFloat("BGMVol")/100;
		defaltSEVolum = PlayerPrefs.GetFloat("SEVol")/100;

		bool nextSongFlg = false;

		// When this saved condition holds, the persistent BGM object is destroyed and none of the
		// setup below runs.
		if(PlayerPrefs.GetInt("CleaerCount") >= 15 && PlayerPrefs.GetInt("EndingFlg") == 0){
			nextSongFlg = true;

          	if(GameObject.FindWithTag("BGMObj") != null){
				Destroy(GameObject.FindWithTag("BGMObj"));
			}
		}


		if(!nextSongFlg){

		if(PlayerPrefs.HasKey("GameDataInstance")){
			if(GameObject.FindWithTag("BGMObj") == null){
				GameObject instanceObj = Instantiate(instanceBGMObj);
				// Set right after Instantiate, before the copy's Start runs, so AudioDontDestroy
				// keeps the copy instead of destroying it.
				instanceObj.GetComponent<AudioDontDestroy>().notDestroyFlg = true;

				BGMObj = instanceObj.GetComponent<AudioSource>();
				vol = BGMObj.volume;
			}else{
				BGMObj = GameObject.FindWithTag("BGMObj").GetComponent<AudioSource>();
			}

			lisner = Lisner.GetComponent<AudioListener>();

			audio = gameObject.GetComponent<AudioSource>();

			// The Home branch also updates the button sprite, and the other scenes do not.
			if(Application.loadedLevelName == "Home"){
				if(PlayerPrefs.HasKey("Sound")){
					if(PlayerPrefs.GetString("Sound") == "On"){
						GlobalParam.audioFlg = true;
						audio.mute = false;
						BGMObj.mute = false;
						soundButton.sprite = buttonSprite[0];
					}else{
						GlobalParam.audioFlg = false;
						audio.mute = true;
						BGMObj.mute = true;
						lisner.enabled = false;
						soundButton.sprite = buttonSprite[1];
					}
				}else{
						PlayerPrefs.SetString("Sound", "On");

						GlobalParam.audioFlg = true;
						audio.mute = false;
						BGMObj.mute = false;
						lisner.enabled = true;
					if(Application.loadedLevelName != "UnitBuildSean"){
						soundButton.sprite = buttonSprite[0];
					}
				}
			}else{
				if(PlayerPrefs.HasKey("Sound")){
					if(PlayerPrefs.GetString("Sound") == "On"){
						GlobalParam.audioFlg = true;
						audio.mute = false;
						BGMObj.mute = false;
					}else{
						GlobalParam.audioFlg = false;
						audio.mute = true;
						BGMObj.mute = true;
						lisner.enabled = false;
					}
				}else{
					PlayerPrefs.SetString("Sound", "On");

					GlobalParam.audioFlg = true;
					audio.mute = false;
					BGMObj.mute = false;
					lisner.enabled = true;
				}
			}

			if(Application.loadedLevelName == "Home" || Application.loadedLevelName == "ButtonSetting"){

				// Restarts only when a different clip is loaded, so the persisting track keeps
				// playing between these scenes.
				if(BGMObj.clip != BGM[0]){
					BGMObj.clip = BGM[0];
					BGMObj.Play();
				}
			}else{
				if(GlobalParam.battleZoneFlg){
					BGMObj.clip = BGM[3];
				}else{

				if(GlobalParam.AreaStageID == 2){
 
					// For example, with superBossCount 5, AreaID 4 gives 5 % 5 == 0 and selects
					// BGM[2]; AreaID 0 is excluded.
					if((GlobalParam.AreaID+1) % GlobalParam.superBossCount == 0 && GlobalParam.AreaID != 0){
						BGMObj.clip = BGM[2];
					}else{
						BGMObj.clip = BGM[1];
					}
				}else{
						BGMObj.clip = BGM[0];
				}
				}
						BGMObj.Play();

			}

			BGMObj.volume = defaltVolum;
			audio.volume = defaltSEVolum;
			}
		}
	}
		

	IEnumerator SoundUpData() {
		while(true){
			if(bgmStopFlg){
				// With fadeSpeed 1 and a 0.02 s frame, the volume drops 0.02 per tick, so a volume
				// of 0.8 reaches zero in about 40 ticks.
				float step = Mathf.Clamp01(Time.deltaTime * fadeSpeed);

        		BGMObj.volume -= step;

				if(BGMObj.volume <= 0){
					bgmStopFlg = false;
					StopCoroutine("SoundUpData");
				}
			}

			if(bgmChangeFlg){
				BGMChange();

			}


			yield return new WaitForSeconds(0.01f);
		}
	}

	//サウンドのオンオフ
	public void SoundSwich(){
		// GlobalParam.audioFlg is shared state that SoundPlay also checks, and the saved string is
		// what Awake reads on the next load.
		if(GlobalParam.audioFlg){
			GlobalParam.audioFlg = false;
			audio.mute = true;
			BGMObj.mute = true;
			lisner.enabled = false;
			PlayerPrefs.SetString("Sound", "Off");

				soundButton.sprite = buttonSprite[1];
		}else{
			GlobalParam.audioFlg = true;
			audio.mute = false;
			BGMObj.mute = false;

			lisner.enabled = true;
			PlayerPrefs.SetString("Sound", "On");

				soundButton.sprite = buttonSprite[0];
		}
	}



	public void SoundPlay(int audioNum){
		// A repeated clip index is ignored until SoundPlayFlgDown resets it 0.05 s later, while a
		// different index plays at once.
		if(GlobalParam.audioFlg && lastPlayAudiNum != audioNum){
			lastPlayAudiNum = audioNum;

			audio.PlayOneShot(audioSoce[audioNum]);

			Invoke("SoundPlayFlgDown", 0.05f);
		}
	}


	private void SoundPlayFlgDown(){
		lastPlayAudiNum = -1;
	}

	private void EffectSoundPlayFlgDown(){
		lastPlayEffectAudiNum = -1;
	}

	public void BGMController(bool swich){
		if(swich){
			BGMObj.Play();
		}else{
			bgmStopFlg = true;
		}
	}

	/// <summary>
	/// Unlike BGMController, this stops the music at once with no fade.
	/// </summary>
	public void BGMPlayer(bool swich){
		if(swich){
			BGMObj.Play();
        }else{

		BGMObj.Stop();
		}
	}

	void BGMChange(){
		float step = Mathf.Clamp01(Time.deltaTime * fadeSpeed);

		BGMObj.volume -= step;

		if(BGMObj.volume <= 0){
			// bgmType has to be set beforehand by CallBGMChange to a valid index into BGM.
			BGMObj.clip = BGM[bgmType];
			BGMObj.volume = defaltVolum;
			BGMObj.Play();

			StopCoroutine("SoundUpData");

			bgmChangeFlg = false;
		}
	}



	public void CallBGMStop(){
		StartCoroutine("SoundUpData");
		bgmStopFlg = true;
	}

	/// <summary>
	/// A request for the bgmType already chosen is ignored, so no second fade starts.
	/// </summary>
	public void CallBGMChange(int _bgmType){
		

		if(bgmType != _bgmType){
			StartCoroutine("SoundUpData");
			bgmChangeFlg = true;

			bgmType = _bgmType;
		}
	}
}
