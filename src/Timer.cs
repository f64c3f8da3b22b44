/// <summary>
/// One pending timerManager callback: its id, the seconds left and what to call.
/// </summary>
public class Timer
{
    public delegate void TimerCallback(int id, object obj);

    public int id;
    public float time;
    public TimerCallback callback;
}
