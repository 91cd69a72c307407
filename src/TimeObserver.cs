/// <summary>
/// Receives each clock advance: minutes added, new time and day.
/// </summary>
public interface TimeObserver {
	void TimeUpdate(int minutes_added, GameTime time, int day);
}
