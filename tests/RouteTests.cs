using UnityEngine;
using Xunit;

public class RouteTests : SceneTest
{
    readonly StartPointScript start;
    readonly RCC_CarControllerV3 car;

    public RouteTests()
    {
        start = ExampleScene.Route(2);
        car = start.bus.GetComponent<RCC_CarControllerV3>();
        Engine.Frame();
    }

    [Fact]
    public void StoppedBusPlaysArrivalSceneAndActivatesNextStop()
    {
        BusStopScript stop = start.busStops[0];
        GameObject area = Area(stop);
        GameObject animationCamera = stop.transform.Find("AnimationCamera").gameObject;
        ExampleScene.HoldBus(start, area, area.transform.position, 90f, 2f, 100);

        Assert.False(car.canControl);
        Assert.False(start.camera.activeInHierarchy);
        Assert.False(start.canvas.activeInHierarchy);
        Assert.True(animationCamera.activeInHierarchy);
        Assert.True(Assert.Single(stop.GetComponentsInChildren<Animator>()).enabled);

        Engine.Play(4f);
        Assert.True(car.canControl);
        Assert.True(start.camera.activeInHierarchy);
        Assert.True(start.canvas.activeInHierarchy);
        Assert.False(animationCamera.activeInHierarchy);
        Engine.Play(10f);
        Assert.Empty(stop.GetComponentsInChildren<Animator>());

        // The reached area is closed: leaving it does not re-arm it.
        area.SendMessage("OnTriggerExit", start.bus.GetComponent<Collider>());
        ExampleScene.HoldBus(start, area, area.transform.position, 90f, 2f, 100);
        Assert.True(car.canControl);

        GameObject next = Area(start.busStops[1]);
        ExampleScene.HoldBus(start, next, next.transform.position, 90f, 2f, 100);
        Assert.False(car.canControl);
    }
}
