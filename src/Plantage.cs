/*
 * Advances a plant through animator states from the game minutes passed to TimeUpdate; eaten_done
 * resets the count and sets state 1.
 */
using UnityEngine;

public class Plantage : MonoBehaviour, TimeObserver {

    public int time_passed = 0;
    public bool is_near_water_system = false; 

	public void eaten_done()
    {
        time_passed = 0;
        this.GetComponent<Animator>().SetInteger("state", 1);
    }

    public void TimeUpdate(int minutes_added, GameTime time, int day)
    {
        time_passed += minutes_added;

        int first, second;
        if(is_near_water_system)
        {
            first = 360;
            second = 700;
        }
        else
        {
            first = 720;
            second = 1400;
        }

        // Near water, minutes 361 to 699 give state 2 and 700 onward give state 3; otherwise the
        // thresholds are 720 and 1400. At exactly first, no state is set.
        if(time_passed > first && time_passed < second)
        {
            this.GetComponent<Animator>().SetInteger("state", 2);
        }
        else if(time_passed >= second)
        {
            this.GetComponent<Animator>().SetInteger("state", 3); 
        }
    }

}
