/*
 * Tracks how long it has been since a reward video was last started. The time is kept as tick text
 * in PlayerPrefs and reloaded every frame; once 30 minutes have passed, onVideoAdsAvaraible(true)
 * is raised a single time until isVideoAds is cleared again.
 */
using UnityEngine;

public class TimeVideoAdsAvaraible : MonoBehaviour {

	public static System.Action<bool> onVideoAdsAvaraible;
	public bool isVideoAds; 
	public class TimeSaver {
        public string key = "timevideoads";
		private long savedTime;
		private long lastTime;
		private double duration;
		public double Duration { get => duration; set => duration = value; }

		public void Save(){
			PlayerPrefs.SetString(key,System.DateTime.Now.Ticks.ToString());
			Debug.Log("save time");
		}

		public void DeleteKey(){
			PlayerPrefs.DeleteKey(key);
		}

		public void Load()	{
			long _ticks = System.DateTime.Now.Ticks;
			// Without a saved key the default is the current tick count, so the duration comes out
			// as 0.
			savedTime = long.Parse(PlayerPrefs.GetString(key, _ticks.ToString()));
			lastTime = _ticks;
			duration = new System.DateTime(lastTime).Subtract(new System.DateTime(savedTime)).TotalSeconds;
			// The absolute value keeps the duration positive even if the clock was set back past
			// the saved time.
			duration = System.Math.Abs(duration);
		}
		
		public string GetTimeFormat(){
			System.TimeSpan t = System.TimeSpan.FromSeconds(Duration);
			// Days are dropped, so 90061 seconds, which is one day and 1:01:01, formats as
			// "01:01:01".
			return string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
		}

		public System.TimeSpan GetTimeSpan{
			get{
				return System.TimeSpan.FromSeconds(Duration);
			}
		}

		public System.TimeSpan GetTimeSpanByDuration(double _time_duration){
			return System.TimeSpan.FromSeconds(_time_duration);
		}

		public string GetTimeFormat(double _seconds){
			System.TimeSpan t = System.TimeSpan.FromSeconds(_seconds);
			return string.Format("{0:D2}:{1:D2}:{2:D2}", t.Hours, t.Minutes, t.Seconds);
		}
	}

	public TimeSaver timeSaver;
	public double oldTime;
	public double nowTime;
	public double duration;
	public System.TimeSpan timeSpan;
	private void Awake() {
		timeSaver = new TimeSaver();
		LoadTime();
	}
    /// <summary>
    /// This is true while no time is stored under the key.
    /// </summary>
    public bool IsNew() {
		return !PlayerPrefs.HasKey(timeSaver.key);
	}

	public void SaveTime(){
		timeSaver.Save();
	}

	public void LoadTime(){
		timeSaver.Load();
		oldTime = timeSaver.Duration;
	}

	void Update () {
		if(!IsNew()) {
			timeSaver.Load();
			duration = timeSaver.Duration;
			timeSpan = timeSaver.GetTimeSpan;
			if(timeSpan.TotalMinutes >= 30) {
				// isVideoAds makes the event fire once per wait; PlayVideoAds in AdventureTimer
				// clears it and saves a new time.
				if(!isVideoAds){
					isVideoAds = true;
					if(onVideoAdsAvaraible != null){
						onVideoAdsAvaraible(true);
					}
				}
			}
		}
	}
}
