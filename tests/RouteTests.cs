/*
 * Drives a two-stop route through ExampleScene.HoldBus and checks when a bus counts as stopped in
 * a stop area. Only a Player-tagged bus inside the position tolerance, slow enough and heading
 * close to the area's direction takes control away. It then plays the stop's camera and animation,
 * hands control back, and arms the next stop. It also checks area and marker visibility and the
 * countdown's minutes-and-seconds text.
 */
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
        // The bus is held at the area centre at yaw 90 and speed 2; the theory below breaks this
        // passing case one value at a time.
        ExampleScene.HoldBus(start, area, area.transform.position, 90f, 2f, 100);

        Assert.False(car.canControl);
        Assert.False(start.camera.activeInHierarchy);
        Assert.False(start.canvas.activeInHierarchy);
        Assert.True(animationCamera.activeInHierarchy);
        Assert.True(Assert.Single(stop.GetComponentsInChildren<Animator>()).enabled);

        // By 4 seconds the arrival scene has ended; by 14 the stop's animator has been removed.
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

        // Only stop 1's area still reacts, which shows the route has moved on.
        GameObject next = Area(start.busStops[1]);
        ExampleScene.HoldBus(start, next, next.transform.position, 90f, 2f, 100);
        Assert.False(car.canControl);
    }

    [Theory]
    [InlineData("Player", 3f, 0f, 90f, 2f, 0.1f)]   // outside the tolerance
    [InlineData("Player", 0f, 0f, 90f, 6f, 0f)]     // too fast
    [InlineData("Player", 0f, 0f, 105f, 2f, 0.1f)]  // heading off one way
    [InlineData("Player", 0f, 0f, 75f, 2f, 0.1f)]   // heading off the other way
    [InlineData("Player", 0f, 300f, 0f, 2f, 0.1f)]  // heading off by 330, past the wrap
    [InlineData("Untagged", 0f, 0f, 90f, 2f, 0.1f)] // not the player
    public void BusIsNotReportedStopped(string tag, float offsetX, float areaYaw, float busYaw, float speed, float areaFriction)
    {
        GameObject area = Area(start.busStops[0]);
        area.GetComponent<BusStopAreaScript>().areaFriction = areaFriction;
        area.transform.rotation = Quaternion.Euler(0f, areaYaw, 0f);
        start.bus.tag = tag;
        ExampleScene.HoldBus(start, area, area.transform.position + new Vector3(offsetX, 0f, 0f), busYaw, speed, 100);

        // Control staying on means the arrival scene never started.
        Assert.True(car.canControl);
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AreaShowsAsShowOnEnterSaysOutsideTheTolerance(bool showOnEnter)
    {
        GameObject area = Area(start.busStops[0]);
        BusStopAreaScript script = area.GetComponent<BusStopAreaScript>();
        script.showOnEnter = showOnEnter;
        script.showArea = !showOnEnter;
        // An offset of 3 keeps the bus outside the tolerance. showArea is set opposite to
        // showOnEnter so that it cannot be what decides the renderer.
        ExampleScene.HoldBus(start, area, area.transform.position + new Vector3(3f, 0f, 0f), 90f, 2f, 5);

        Assert.Equal(showOnEnter, area.GetComponent<MeshRenderer>().enabled);
    }

    [Fact]
    public void LeavingAnAreaThatIsNotClosedRearmsIt()
    {
        GameObject area = Area(start.busStops[0]);
        GameObject marker = area.transform.Find("BusStopMarker").gameObject;
        area.GetComponent<BusStopAreaScript>().showOnEnter = false;
        ExampleScene.HoldBus(start, area, area.transform.position + new Vector3(3f, 0f, 0f), 90f, 2f, 5);
        // With showOnEnter off, being inside the area still hides the marker.
        Assert.False(marker.activeInHierarchy);

        area.SendMessage("OnTriggerExit", start.bus.GetComponent<Collider>());
        // Leaving restores both the marker and the area mesh because this stop was never reached.
        Assert.True(marker.activeInHierarchy);
        Assert.True(area.GetComponent<MeshRenderer>().enabled);
    }

    [Theory]
    [InlineData(136f, "2:15")]
    [InlineData(66.7f, "1:05")]
    public void CountdownShowsRemainingTimeAsMinutesAndSeconds(float levelTime, string text)
    {
        // A fresh scene gives the counter a one-stop route of its own instead of the route built
        // in the constructor.
        Engine.NewScene();
        StartPointScript route = ExampleScene.Route(1);
        route.levelTime = levelTime;
        BackDownCounterScript counter = ExampleScene.Counter(route);
        Engine.Play(1.1f);

        // Seconds are padded to two digits, as in 1:05.
        Assert.Equal(text, counter.GetComponent<UnityEngine.UI.Text>().text);
    }
}
