using UnityEngine;

public class HourToGame : MonoBehaviour
{
    public int StartHour = 48;
    public int ConvertedSecond = 900;
    private float TimePerSecond;
    public string CurrentClock;
    public float CurrentTime;

    // Start is called before the first frame update
    void Start()
    {
        // This is floating-point math. With the defaults, 48*3600 = 172800, /900 = 192, /60 = 3.2,
        // so the clock advances 3.2 game seconds per real second.
        TimePerSecond = StartHour * 60f * 60 / ConvertedSecond / 60;
    }

    // Update is called once per frame
    void Update()
    {

        CurrentTime += TimePerSecond * Time.deltaTime;
        // Hours are never wrapped, so the clock keeps counting past 24.
        CurrentClock = System.String.Format("{0:00}:{1:00}:{2:00}", (int)(CurrentTime / 3600),
                                                                                (int)(CurrentTime / 60) % 60,
                                                                                (int)CurrentTime % 60);
    }
}
