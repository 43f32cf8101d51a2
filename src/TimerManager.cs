/*
 * Keeps a reference timestamp in PlayerPrefs under "videoMenuTimer", stored as DateTime.ToBinary
 * text, and reports how many whole days have passed since it. Awake publishes the instance, Start
 * seeds the timestamp on first run only, and SaveOldDateTime resets it to now.
 */
using UnityEngine;
using System;

using InfiniteRunner.Game;
public class TimerManager : MonoBehaviour {
	
	public static TimerManager instance;

	DateTime currentDate;
	
	DateTime oldDate;
		
	string theHour;
	string theMin;
	string theDay;
		
	public void Awake()
	{
		instance = this;
	}
	
	// Use this for initialization
	void Start () {
		// The flag key reads 0 until it is set, so the timestamp is seeded only once.
		if(PlayerPrefs.GetInt("emptyTimerFillInvideoMenuTimer")== 0){
			PlayerPrefs.SetString("videoMenuTimer",System.DateTime.Now.ToBinary().ToString());
			PlayerPrefs.SetInt("emptyTimerFillInvideoMenuTimer",1);
		}
	}
	
	public int CheckNewDateTimeElapsed(){
		currentDate = System.DateTime.Now;
		
		oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("videoMenuTimer")));
		
		TimeSpan difference = currentDate.Subtract(oldDate);
		
		// Days truncates: 1 day 23 hours gives 1, and a clock set back gives a negative count.
		return difference.Days;
	}
	
	public void SaveOldDateTime(){
		PlayerPrefs.SetString("videoMenuTimer",System.DateTime.Now.ToBinary().ToString());
	}
}
