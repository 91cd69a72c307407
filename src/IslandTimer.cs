using System.Collections.Generic;

/// <summary>
/// The island's clock: day and time of day; every added minute is told to the observers.
/// </summary>
public class IslandTimer {

	public int day = 1;
	public GameTime time = new GameTime(8, 0);

	List<TimeObserver> observers = new List<TimeObserver>();

	public void add_observer(TimeObserver observer){
		observers.Add(observer);
	}

	/// <summary>
	/// Passing midnight starts the next day.
	/// </summary>
	public void add_minutes(int minutes){
		int total = time.hour * 60 + time.minute + minutes;
		day += total / 1440;
		time = new GameTime(total % 1440 / 60, total % 60);
		foreach (TimeObserver observer in observers.ToArray())
			observer.TimeUpdate(minutes, time, day);
	}
}
