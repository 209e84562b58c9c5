/// <summary>
/// The game's own fixed configuration: the buses, and the free maps with the level that unlocks
/// each one and its price in gold.
/// </summary>
public class GameConfigs
{
    public static string Version = "1.0";

    public static string[] Busses = new string[] { "bus_direksiyonlu1", "bus_direksiyonlu2", "bus_direksiyonlu3" };

    public static string[] FreeMaps = new string[] { "sehir", "sahil" };
    public static string[] FreeMapOpenLevel = new string[] { "3", "6" };
    public static int[] FreeMapPrices = new int[] { 2500, 4000 };

    /// <summary>
    /// Index of the free map in the arrays above, or -1 when the name is none of them.
    /// </summary>
    public static int GetFreeMapID(string name)
    {
        return System.Array.IndexOf(FreeMaps, name);
    }
}
