using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the start point's remaining time as minutes:seconds, refreshing once a second, with two
/// digits for the seconds, so 65.7 s is shown as "1:05".
/// </summary>
public class BackDownCounterScript : MonoBehaviour {

    public GameObject startPoint;

    StartPointScript script;

    Text comp;

    void Start()
    {
        comp = GetComponent<Text>();
        script = startPoint.GetComponent<StartPointScript>();
        Invoke("UpdateText",1f);

    }

    void UpdateText()
    {
        float rtime = script.getRemainingTime();

        int mins = (int)rtime / 60;
        int secs = (int)rtime % 60;

        comp.text = mins.ToString() + ":" + secs.ToString("00");
        Invoke("UpdateText",1f);

    }

}
