using UnityEngine;

public class RealClock : MonoBehaviour
{

    // References to the different clock parts:
    public Transform Hours;
    public Transform Minutes;
    public Transform Seconds;

    void Start()
    {

    }

    /// <summary>
    /// Each hand is optional; an unassigned Transform is skipped.
    /// </summary>
    void Update()
    {
        // Use DateTime to get values of hours, minutes and seconds:

        // real time hour as a floating point number
        float hours = System.DateTime.Now.Hour;

        // real time minute as a floating point number
        float minutes = System.DateTime.Now.Minute;

        // real time second as a floating point number
        float seconds = System.DateTime.Now.Second;


        // The fractional hour lets the hand sit between marks. At 14:30, hours is 14.5.
        hours += minutes / 60;
        // 20 minutes 30 seconds gives 20.5, and then 123 degrees.
        minutes += seconds / 60;

        // Rotate the clock:
        if (Hours){
            // Past 12 the angle wraps. 14.5 gives 435 degrees, which is the same as 75.
            Hours.localRotation = Quaternion.Euler(0, 0, hours / 12 * 360);
        }
        

        if (Minutes){
            Minutes.localRotation = Quaternion.Euler(0, 0, minutes / 60 * 360);
        }
        
        if (Seconds){
            // Milliseconds are not added, so the second hand jumps once a second.
            Seconds.localRotation = Quaternion.Euler(0, 0, seconds / 60 * 360);
        }
        
    }

}
