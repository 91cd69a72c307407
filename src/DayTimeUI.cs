/*
 * Each unpaused frame adds Time.deltaTime to a carry and turns each whole second into one island
 * minute. It then shows the localized day word, the day number and the time.
 */
using UnityEngine;
using UnityEngine.UI;

using SmartLocalization;

public class DayTimeUI : MonoBehaviour {

	public Text text;
	public GameMasterScript master;

	bool paused = false;
	float seconds = 0;

	/// <summary>
	/// One real second is one minute on the island.
	/// </summary>
	void Update () {
		if (paused)
			return;

		seconds += Time.deltaTime;
		// With frame deltas of 0.25, a minute is added on every fourth frame.
		for (; seconds >= 1; seconds--)
			master.island_timer.add_minutes(1);

		text.text = LanguageManager.Instance.GetTextValue("Day") + " " + master.island_timer.day + ", " + master.island_timer.time.localized_time();
	}

	public void set_pause(){
		paused = true;
	}

	public void set_continue(){
		paused = false;
	}
}
