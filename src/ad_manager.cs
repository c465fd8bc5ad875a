/*
 * Registers with the Adfurikun reward utility and shows a banner ad at start. It shows
 * interstitial 0 every time the app resumes from the background. A custom close of interstitial 0
 * freezes time and starts a state walk in Update from QUIT_WAIT to QUIT to END, calling
 * Application.Quit on the way. pop_modal grants a reward through two methods, and each acts only
 * when GameSystem's videoAdsStatus matches its case.
 */
using UnityEngine;

public class ad_manager : MonoBehaviour
{
	//*** AdFurikun
	public AdfurikunUtility adfurikun;
	public GameObject sumpleObj;
	public DLMovieAds movie_ad_modal;
	
	private SCENE_STATE		sceneState;
	
	void Start ()
	{
		AdfurikunMovieRewardUtility.instance.SetAdManager(this.gameObject);
		adfurikun.showBannerAd(0);
	}
	
	void Update ()
	{
		// Each frame moves the quit sequence on by at most one state, so QUIT_WAIT reaches
		// Application.Quit one frame later.
		switch(sceneState){
		case SCENE_STATE.MAIN : // メインゲーム
			break;
			
		case SCENE_STATE.QUIT_WAIT :
			sceneState = SCENE_STATE.QUIT;
			break;
			
		case SCENE_STATE.QUIT :
			sceneState = SCENE_STATE.END;
			
			// アプリ終了
			Application.Quit ();
			break;
			
		case SCENE_STATE.END : // 終了
			break;
		}
	}

	private void close_interstitial()
	{
		adfurikun.cancelIntersAd();
	}	

	private void button_test()
	{
		this.sumpleObj.SendMessage("ShowAdfurikunIntersAd");
	}

	//*** アプリがバックグラウンドから復帰した時　or　バックグラウンド移行時
	private void OnApplicationPause(bool pauseStatus)
	{
		if(pauseStatus){
			Debug.Log("applicationWillResignActive or onPause");
		}else{
			Debug.Log("applicationDidBecomeActive or onResume");
			// Any resume, including the first after a pause, shows interstitial index 0.
			ShowAdfurikunIntersAd ( 0 );
		}
	}




	//*** 動画広告
	public void ShowAdfurikunIntersAd(int index){
		// The utility is found by GameObject name on each call; nothing happens if the object or
		// its component is missing.
		GameObject obj = GameObject.Find("AdfurikunUtility");
		if(obj != null){
			AdfurikunUtility temp = obj.GetComponent<AdfurikunUtility>();
			if(temp != null){
				temp.showIntersAd(this.gameObject, index);
			}
		}
	}
	
	private void CancelAdfurikunIntersAd(){
		GameObject obj = GameObject.Find("AdfurikunUtility");
		if(obj != null){
			AdfurikunUtility temp = obj.GetComponent<AdfurikunUtility>();
			if(temp != null){
				temp.cancelIntersAd();
			}
		}
	}
	
	private void AdfurikunIntersAdCustomClose(int index){
		if(index == 0){
			sceneState = SCENE_STATE.QUIT_WAIT;
			
			// timeScale 0 stops scaled time but not Update, so the quit states still advance.
			Time.timeScale = 0;			// フリーズゲーム時間
		}
	}
	
	private void AdfurikunIntersAdClose(int index){
		Debug.LogWarning ( "AdfurikunIntersAdClose ");
	}
	
	private void AdfurikunIntersAdNotDisplayed(int index){
	}
	
	
	
	
	private void pop_modal()
	{
		Debug.Log("pop_modal");
		// Both are called, but each checks a different videoAdsStatus, so at most one grants a
		// reward.
		AddMoreAdventureCount();
		AddMorePowerPoint();

	}

	public void AddMorePowerPoint()
	{
		if (GameSystem.Instance.videoAdsStatus == VideoAdsStatus.PLAY_ON_PLAYGROUND) {
			// Bonus power points are read at Level - 1, so the table needs an entry per level.
			int powerPoint = GameSystem.Instance.powerPoints_Bonus[GameData.Instance._dataSources.Level - 1];
			GameData.Instance._dataSources.PowerPoint += powerPoint;

			Debug.Log("AddMorePowerPoint");

			movie_ad_modal.write_text_set();
			movie_ad_modal.gameObject.SetActive(true);
		}
	}

	public void AddMoreAdventureCount()
	{
		if (GameSystem.Instance.videoAdsStatus == VideoAdsStatus.PLAY_ON_WINDOW_ADVENTURE) {

			Debug.Log("AddMoreAdventureCount");
			GameData.Instance._dataSources.AdventureCount++;

			movie_ad_modal.write_text_set();
			movie_ad_modal.gameObject.SetActive(true);

			// The adventure count display is refreshed only when a SystemManager instance exists.
			if(SystemManager.Instance != null)
			{
				SystemManager.Instance._adventureTimer.ShowAdventureCount();
			}


		}

	}
}
