/// <summary>
/// Saves an IslandTimer as three ints, day, hour and minute, and reads them back in the same order.
/// Reading either fills a new timer or replaces the time of a given one with a new GameTime.
/// </summary>
public sealed class ES2_IslandTimer : ES2Type
{
    public ES2_IslandTimer() : base(typeof(IslandTimer))
    {
    }

    public override void Write(object data, ES2Writer writer)
    {
        IslandTimer timer = (IslandTimer)data;
        writer.writer.Write(timer.day);
        writer.writer.Write(timer.time.hour);
        writer.writer.Write(timer.time.minute);
    }

    public override object Read(ES2Reader reader)
    {
        IslandTimer timer = new IslandTimer();
        Read(reader, timer);
        return timer;
    }

    public override void Read(ES2Reader reader, object obj)
    {
        IslandTimer timer = (IslandTimer)obj;
        timer.day = reader.reader.ReadInt32();
        int hour = reader.reader.ReadInt32();
        timer.time = new GameTime(hour, reader.reader.ReadInt32());
    }
}
