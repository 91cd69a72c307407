/*
 * Ages a bush in game minutes, animating it ripe after one day and old later; eating it resets it
 * to unripe.
 */
using UnityEngine;

public class Strauch : MonoBehaviour, TimeObserver {

	public int time_passed;

	void Awake()
	{
		// Starting at the maximum makes the first update show the old state.
		time_passed = int.MaxValue;
	}

	public void TimeUpdate(int minutes_added, GameTime time, int day)
	{
		// Adding as long and clamping stops the sum from overflowing.
		time_passed = (int)System.Math.Min((long)time_passed + minutes_added, int.MaxValue);
		if(time_passed > 1440 && time_passed < 2200)
		{
			//change to ripe
			GetComponent<Animator>().SetInteger("state", 2);
		}
		else if(time_passed >= 2200)
		{
			//change to old 
			GetComponent<Animator>().SetInteger("state", 3);
		}
	}

	public void strauch_eaten_done()
	{
		time_passed = 0;
		//change to unripe
		GetComponent<Animator>().SetInteger("state", 1);
	}
}
