/// <summary>
/// An hour and minute. localized_time pads only the minute, as in 8:05.
/// </summary>
public class GameTime {

	public int hour;
	public int minute;

	public GameTime(int hour, int minute){
		this.hour = hour;
		this.minute = minute;
	}

	public string localized_time(){
		return hour + ":" + minute.ToString("00");
	}
}
