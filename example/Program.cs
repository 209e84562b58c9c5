// The host's part: builds the one scene that Unity would load, with every script of src/, then
// plays frames and does what a player and the engine would. The scripts' own Debug.Log lines
// show the rest.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Step("loading the scene");
        FirstScreenController intro = ExampleScene.Intro();
        Dil dil = ExampleScene.Language();
        Text play = ExampleScene.Text("Oyna");
        ExampleScene.Text("Günlük Ödül");
        DailyRewardSystem reward = ExampleScene.DailyReward();
        ExampleScene.Ads();
        StartPointScript start = ExampleScene.Route(2);
        BackDownCounterScript counter = ExampleScene.Counter(start);
        Engine.Frame();
        Step("daily reward panel shown: " + reward.gameObject.activeInHierarchy + ", gold: " + Database.Instance.Gold);

        Step("closing the intro screen");
        intro.Close();
        Step("intro screen active: " + intro.gameObject.activeInHierarchy + ", main canvas enabled: " + intro.mainCanvas.enabled);

        Step("switching to language 1; text before: " + play.text);
        dil.SetLang(1);
        Step("text after: " + play.text);

        Step("showing an interstitial and a rewarded video");
        AdsSystem.Instance.Show("interstitial");
        AdsSystem.Instance.Show("rewarded");
        Engine.Frame();

        Step("setting quality level 5");
        Database.Instance.QualityLevel = 5;

        RCC_CarControllerV3 car = start.bus.GetComponent<RCC_CarControllerV3>();
        for (int i = 0; i < start.busStops.Length; i++)
        {
            Step("driving into stop " + (i + 1));
            GameObject area = start.busStops[i].transform.Find("Area").gameObject;
            ExampleScene.HoldBus(start, area, area.transform.position, 90f, 2f, 100);
            Step("stopped: " + !car.canControl + ", control: " + car.canControl);
            Engine.Play(4f);
            Step("4 s later, control: " + car.canControl);
            Engine.Play(10f);
        }

        Step("countdown: " + counter.GetComponent<Text>().text + ", gold: " + Database.Instance.Gold);
        Step("saving");
        Database.Instance.Save();
    }

    static void Step(string text)
    {
        Console.WriteLine("[example] " + text);
    }
}
