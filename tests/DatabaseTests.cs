/*
 * Checks the Database save store directly. Reset restores the default gold, bus, level and bus
 * materials, and addBus and addLevel refuse duplicates. addFreeMap needs both the unlock level and
 * enough gold before it charges, and QualityLevel toggles a LensDirtiness component.
 */
using UnityEngine;
using Xunit;

public class DatabaseTests : SceneTest
{
    [Fact]
    public void ResetWritesTheDefaults()
    {
        Database.Instance.Gold = 5;
        // These changes are made before Reset so the asserts show that Reset wipes them.
        Database.Instance.addLevel("2");
        Database.Instance.Reset();

        // The creation flag is checked in PlayerPrefs, not through a Database property.
        Assert.Equal(1, PlayerPrefs.GetInt("DatabaseCreated"));
        Assert.Equal(2000, Database.Instance.Gold);
        Assert.Equal(new[] { "bus_direksiyonlu1" }, Database.Instance.Busses);
        Assert.Equal(new[] { "1" }, Database.Instance.Levels);
        Assert.Empty(Database.Instance.FreeMaps);
        for (int i = 0; i < GameConfigs.Busses.Length; i++)
            Assert.True(Database.Instance.IsBusMaterialInInventory(i, false, 0));
    }

    [Fact]
    public void AddBusAndAddLevelRefuseWhatIsThere()
    {
        Assert.False(Database.Instance.addBus("bus_direksiyonlu1"));
        Assert.True(Database.Instance.addBus("bus_direksiyonlu2"));
        Assert.Equal(new[] { "bus_direksiyonlu1", "bus_direksiyonlu2" }, Database.Instance.Busses);
        Assert.False(Database.Instance.addLevel("1"));
        Assert.True(Database.Instance.addLevel("2"));
        Assert.True(Database.Instance.CheckLevel("2"));
    }

    [Fact]
    public void FreeMapIsBoughtOnceUnlockedAndPaidFor()
    {
        string map = GameConfigs.FreeMaps[0];
        Database.Instance.Gold = 10000;
        // The buy fails despite 10000 gold because the map's unlock level has not been added yet.
        Assert.False(Database.Instance.addFreeMap(map));
        Database.Instance.addLevel(GameConfigs.FreeMapOpenLevel[0]);
        Database.Instance.Gold = GameConfigs.FreeMapPrices[0] - 1;
        Assert.False(Database.Instance.addFreeMap(map));
        Assert.False(Database.Instance.CheckHadFreeMap(map));

        Database.Instance.Gold = GameConfigs.FreeMapPrices[0] + 10;
        Assert.True(Database.Instance.addFreeMap(map));
        // Price plus 10, less the price, leaves exactly 10, so the map was charged once.
        Assert.Equal(10, Database.Instance.Gold);
        Assert.True(Database.Instance.CheckHadFreeMap(map));
        Assert.False(Database.Instance.CheckFreeMap("none"));
    }

    [Fact]
    public void QualityLevelFiveSwitchesLensDirtOn()
    {
        LensDirtiness lens = ExampleScene.Make("Camera", null).AddComponent<LensDirtiness>();
        Database.Instance.QualityLevel = 5;
        Assert.True(lens.enabled);
        Database.Instance.QualityLevel = 3;
        Assert.False(lens.enabled);
        // The setter keeps the value as well as switching the effect.
        Assert.Equal(3, Database.Instance.QualityLevel);
    }
}
