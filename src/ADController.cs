using UnityEngine;

public class ADController : MonoBehaviour {


		public SettingManerger setting;

		public GameObject[] adMovieButton;

		public UnityAdsButton unityAdsButton;

		private bool adMovierShow;

		/// <SampleUI用
		public GameObject loadingScreen;

	//広告の表示回数
	private int maxAdAccoiunt = 4;

	void OnEnable() {
		GoogleMobileAd.OnRewardedVideoLoaded += AdLoadOKFlg;
		GoogleMobileAd.OnRewarded += GetAdReword;
		GoogleMobileAd.OnRewardedVideoAdClosed += AdMoviewClose;
		GoogleMobileAd.OnRewardedVideoAdFailedToLoad += AdMovieLoadDeald;
		
		Debug.Log ("インサート" + this);
	}

	void OnDisable() {
		GoogleMobileAd.OnRewardedVideoLoaded -= AdLoadOKFlg;
		GoogleMobileAd.OnRewarded -= GetAdReword;
		GoogleMobileAd.OnRewardedVideoAdClosed -= AdMoviewClose;
		GoogleMobileAd.OnRewardedVideoAdFailedToLoad -= AdMovieLoadDeald;
		
		Debug.Log ("デリート" + this);
	}


	void Awake(){


		#if UNITY_ANDROID

		if ( !GoogleMobileAd.IsInited ) GoogleMobileAd.Init();

		#endif


		if(Application.loadedLevelName == "Home"){

			if(PlayerPrefs.GetInt("ADCount") > 2){

				if (!GoogleMobileAd.IsInterstitialReady) {
					GoogleMobileAd.LoadInterstitialAd ();
				}

			}
			ShowAd ();

		}

	}


	public void HideAd()
	{
		this.gameObject.SendMessage("HideBanner");
	}
	
	public void ShowAd()
	{
		this.gameObject.SendMessage("ShowBanner");
	}

	public void InterStatiol(){

		int adCount = 0;

		if (PlayerPrefs.HasKey ("ADCount")) {
		
			adCount = PlayerPrefs.GetInt ("ADCount");
		}

		adCount ++;

		if (GoogleMobileAd.IsInterstitialReady && adCount >= maxAdAccoiunt) {
			
			GoogleMobileAd.ShowInterstitialAd ();

			adCount = 0;
		}
		
		PlayerPrefs.SetInt ("ADCount", adCount);
		
	}
	
	public void ShowAdMoviewButton(){
		
		if(adMovierShow == false){
		
			if(Application.loadedLevelName == "Home"){
				
				if(GlobalParam.loginAdButton == false){
					
					GlobalParam.windowOpenFlg[1] = true;
					
				}
				
			}
			
			loadingScreen.SetActive(true);

			
				
			#if UNITY_ANDROID
			
			GoogleMobileAd.LoadRewardedVideo ();
			
			#endif
			
			
			adMovierShow = true;
		}
		
	}
	
	void AdLoadOKFlg(){
		
		GoogleMobileAd.ShowRewardedVideo ();
		
	}
	
	void GetAdReword(string str, int num){
		
		if(Application.loadedLevelName == "Home"){
			setting.soundController.SoundPlay(24);
			
			if(GlobalParam.loginAdButton == true){
				
				PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 100);

				//問答武器券
				PlayerPrefs.SetInt("ParkGatyaTcikets", PlayerPrefs.GetInt("ParkGatyaTcikets") + 2);
				
				setting.homeControoler.showAdMuviewButton.SetActive(false);
				
				setting.ararrtControoler.ShowArrart(16);

				setting.homeControoler.logionBunasSoulText.text = "x 150";

				if(GlobalParam.langage == 0){

					setting.homeControoler.loginBunasTicketText.text = "お宝チケット x3";

				}
				else{

					setting.homeControoler.loginBunasTicketText.text = "Treasure Ticket x3";

				}
				

			}
			else{
				
				GlobalParam.haveGem += 200;

				
				
				PlayerPrefs.SetInt("Gem", PlayerPrefs.GetInt("Gem") + 200);
				
					setting.aDController.adMovieButton[0].SetActive(false);
					setting.aDController.adMovieButton[1].SetActive(false);
				
				setting.ararrtControoler.ShowArrart(12);
				
				var nowTime = System.DateTime.Now;
				
				PlayerPrefs.SetString("AdButtonTime", nowTime.ToString());
				
			}
			
			
			
		}
		
		else{

			setting.gameControoler.rezarectEff.SetActive(true);
			

			setting.gameControoler.AdButtonObj.SetActive(false);
			
			setting.soundController.SoundPlay(25);
			
			setting.gameControoler.SaveGetItems();
			
			
			var nowTime = System.DateTime.Now;
			
			PlayerPrefs.SetString("GameOverAdButtonTime", nowTime.ToString());
			
		}
	}
	
	
	//広告が中止した時の関数
	public void AdMoviewClose(){
		
		if(Application.loadedLevelName == "Home"){
			
			if(GlobalParam.loginAdButton == false){
			
				GlobalParam.windowOpenFlg[1] = false;
			
			}
			
			Invoke("LoginAdFlgOff", 0.1f);
			
			
		}
		else{
			
			GlobalParam.windowOpenFlg[0] = false;

		}
		
		adMovierShow = false;
		
		
		loadingScreen.SetActive(false);
	}
	
	void LoginAdFlgOff(){
		
		GlobalParam.loginAdButton = false;
		
	}
	
	void AdMovieLoadDeald(int type){
		
		GlobalParam.windowOpenFlg[1] = false;
		
		loadingScreen.SetActive(false);

		setting.ararrtControoler.ShowArrart (6);

		adMovierShow = false;

		GlobalParam.loginAdButton = false;
		
	}



}
