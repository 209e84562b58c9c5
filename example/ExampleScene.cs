using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds in code the parts of the one scene that Unity would load, with the inspector fields set.
/// The example and the tests both use it.
/// </summary>
public static class ExampleScene
{
    public static GameObject Make(string name, GameObject parent)
    {
        GameObject go = new GameObject(name);
        if (parent != null)
            go.transform.SetParent(parent.transform);
        return go;
    }

    /// <summary>The intro screen over a main canvas that starts disabled.</summary>
    public static FirstScreenController Intro()
    {
        Canvas mainCanvas = Make("MainCanvas", null).AddComponent<Canvas>();
        mainCanvas.enabled = false;
        FirstScreenController intro = Make("FirstScreen", null).AddComponent<FirstScreenController>();
        intro.mainCanvas = mainCanvas;
        return intro;
    }

    /// <summary>A Dil with the language table that ships beside the scripts.</summary>
    public static Dil Language()
    {
        Dil dil = Make("Dil", null).AddComponent<Dil>();
        dil.csvFile = new TextAsset(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "Dil.csv")));
        return dil;
    }

    public static Text Text(string text)
    {
        Text label = Make("Text", null).AddComponent<Text>();
        label.text = text;
        label.fontSize = 20;
        return label;
    }

    public static DailyRewardSystem DailyReward()
    {
        DailyRewardSystem reward = Make("DailyReward", null).AddComponent<DailyRewardSystem>();
        reward.day1_reward = 100;
        reward.day2_reward = 200;
        reward.day3_reward = 300;
        reward.day4_reward = 400;
        reward.big_reward = GameConfigs.Busses[2];
        reward.buttons = new Button[5];
        for (int i = 0; i < reward.buttons.Length; i++)
            reward.buttons[i] = Make("Day" + (i + 1), reward.gameObject).AddComponent<Button>();
        return reward;
    }

    /// <summary>The ads system, its rewarded events forwarded to an AdListener.</summary>
    public static AdmobAdsSystem Ads()
    {
        AdmobAdsSystem ads = Make("Ads", null).AddComponent<AdmobAdsSystem>();
        ads.RewardedBehavior = Make("AdListener", null).AddComponent<AdListener>();
        ads.RewardedLoaded = "Loaded";
        ads.RewardedLoadFail = "LoadFail";
        ads.RewardedOpening = "Opening";
        ads.RewardedStarted = "Started";
        ads.RewardedEvent = "Rewarded";
        ads.RewardedClosed = "Closed";
        ads.RewardedLeaving = "Leaving";
        return ads;
    }

    /// <summary>
    /// A start point with the main camera, the canvas, the bus and the stops, 100 m apart.
    /// </summary>
    public static StartPointScript Route(int stops)
    {
        StartPointScript start = Make("StartPoint", null).AddComponent<StartPointScript>();
        start.levelTime = 300f;
        start.camera = Make("Camera", null);
        start.camera.AddComponent<LensDirtiness>();
        start.canvas = Make("Canvas", null);
        start.bus = Make("Bus", null);
        start.bus.tag = "Player";
        start.bus.AddComponent<Rigidbody>();
        start.bus.AddComponent<Collider>();
        start.bus.AddComponent<RCC_CarControllerV3>();
        start.busStops = new BusStopScript[stops];
        for (int i = 0; i < stops; i++)
            start.busStops[i] = Stop(new Vector3(0f, 0f, 100f * (i + 1)));
        return start;
    }

    static BusStopScript Stop(Vector3 position)
    {
        GameObject stop = Make("BusStop", null);
        stop.transform.position = position;
        BusStopScript script = stop.AddComponent<BusStopScript>();
        script.animationTag = "Passengers";
        script.animationNumber = 2;
        Make("AnimationCamera", stop).SetActive(false);
        for (int n = 1; n <= script.animationNumber; n++)
        {
            GameObject animation = Make(script.animationTag + n, stop);
            animation.AddComponent<Animator>().enabled = false;
            animation.SetActive(false);
        }

        GameObject area = Make("Area", stop);
        area.transform.position = position;
        area.AddComponent<MeshRenderer>();
        BusStopAreaScript areaScript = area.AddComponent<BusStopAreaScript>();
        areaScript.tolarance = new Vector2(2f, 4f);
        areaScript.maxSpeed = 5f;
        areaScript.areaFriction = 0.1f;
        areaScript.tolaranceAreaFriction = 0.5f;
        areaScript.angleDifferenceTolarance = 10f;
        areaScript.showArea = true;
        areaScript.showOnEnter = true;
        areaScript.markerEffectHeight = 0.5f;
        areaScript.markerEffectSpeed = 1f;
        areaScript.debug = false;
        Make("BusStopMarker", area).transform.position = position;
        return script;
    }

    public static BackDownCounterScript Counter(StartPointScript start)
    {
        GameObject counter = Make("Counter", null);
        counter.AddComponent<Text>();
        BackDownCounterScript script = counter.AddComponent<BackDownCounterScript>();
        script.startPoint = start.gameObject;
        return script;
    }

    /// <summary>
    /// Plays frames with the bus held at a place in the area, heading busYaw, its speed set at
    /// the start, as physics would: OnTriggerStay each frame. Stops once control is taken away.
    /// </summary>
    public static void HoldBus(StartPointScript start, GameObject area, Vector3 position, float busYaw, float speed, int frames)
    {
        RCC_CarControllerV3 car = start.bus.GetComponent<RCC_CarControllerV3>();
        Collider collider = start.bus.GetComponent<Collider>();
        start.bus.GetComponent<Rigidbody>().velocity = new Vector3(speed, 0f, 0f);
        start.bus.transform.rotation = Quaternion.Euler(0f, busYaw, 0f);
        for (int i = 0; i < frames && car.canControl; i++)
        {
            start.bus.transform.position = position;
            area.SendMessage("OnTriggerStay", collider);
            Engine.Frame();
        }
    }
}

/// <summary>Logs the rewarded-ad events it is told of.</summary>
public class AdListener : MonoBehaviour
{
    void Loaded() { Debug.Log("[example] rewarded ad event: loaded"); }
    void LoadFail() { Debug.Log("[example] rewarded ad event: load failed"); }
    void Opening() { Debug.Log("[example] rewarded ad event: opening"); }
    void Started() { Debug.Log("[example] rewarded ad event: started"); }
    void Rewarded() { Debug.Log("[example] rewarded ad event: rewarded"); }
    void Closed() { Debug.Log("[example] rewarded ad event: closed"); }
    void Leaving() { Debug.Log("[example] rewarded ad event: leaving"); }
}
