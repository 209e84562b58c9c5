/*
 * Keeps player progress and settings in PlayerPrefs behind one shared instance, created by the
 * static field initializer. Each property reads or writes its key on every access; booleans are
 * kept as 0 or 1 ints, and string lists are handled by PlayerPrefsArray. The constructor writes
 * defaults only when the DatabaseCreated key is missing, and Reset wipes every key and writes them
 * again. The add methods check ownership or unlock state before they change the stored lists or
 * gold.
 */
using System;
using UnityEngine;

public class Database
{
    /// <summary>
    /// Veri yapısını sıfırlar
    /// </summary>
    public void Reset()
    {
        // DeleteAll removes every PlayerPrefs key of the app, not only the ones written here.
        PlayerPrefs.DeleteAll();
        Defaults();
        PlayerPrefs.SetInt("DatabaseCreated", 1);
    }
    /// <summary>
    /// Veri değişikliklerini haddeden önce kaydetmek için kullanılır
    /// </summary>
    public void Save()
    {
        // The setters do not flush; Save writes the changed keys to disk, which Unity otherwise
        // does on quit.
        PlayerPrefs.Save();
    }
    /// <summary>
    ///  Sınıf singleton'dur
    /// </summary>
    private Database()
    {
        // GetInt returns 0 for a missing key, so a fresh install gets defaults once and later
        // launches keep their saved data.
        if (PlayerPrefs.GetInt("DatabaseCreated") == 0)
        {
            Defaults();
            PlayerPrefs.SetInt("DatabaseCreated", 1);
        }
    }
    /// <summary>
    /// Instance
    /// </summary>
    public static Database Instance { get { return instance; } }
    /// <summary>
    /// Instance nesnesi
    /// </summary>
    private static Database instance = new Database();
    /// <summary>
    /// Varsayılan veri yapısı değerlerini belirler
    /// </summary>
    private void Defaults()
    {
        // Assigning QualityLevel below also runs its setter, which applies the quality setting
        // straight away.
        Gold = 2000;
        CurrentBus = 0;
        CurrentBusMaterialIsTexture = false;
        CurrentBusMaterialIndex = 0;
        Busses = new string[] { "bus_direksiyonlu1" };

        Levels = new string[] { "1" };
        FreeMaps = new string[] { };

        fg_facebook = false;
        fg_twitter = false;
        fg_youtube = false;
        fg_vote = false;

        QualityLevel = 2;
        Mute = true;
        Lang = 0;
        ControllerType = 2;
        Version = GameConfigs.Version;
        first = true;

        // Marks material 0 (colour, not texture) of every bus as owned, e.g. key BusMaterial3-0-0
        // for bus 3.
        for (int i = 0; i < GameConfigs.Busses.Length; i++)
            BuyBusMaterial(i, false, 0);

        // With the streak starting today and DailyRewardGiven still at 0, the first reward offered
        // is the day-1 reward.
        DailyRewardDay = (int)(System.DateTime.Now.Ticks / System.TimeSpan.TicksPerDay);
    }

    public int DailyRewardDay
    {
        get { return PlayerPrefs.GetInt("DailyRewardDay"); }
        set { PlayerPrefs.SetInt("DailyRewardDay", value); }
    }

    public int DailyRewardGiven
    {
        get { return PlayerPrefs.GetInt("DailyRewardGiven"); }
        set { PlayerPrefs.SetInt("DailyRewardGiven", value); }
    }
    /// <summary>
    /// Oyuncunın altın miktarı
    /// </summary>
    public int Gold
    {
        get { return PlayerPrefs.GetInt("Gold"); }
        set { PlayerPrefs.SetInt("Gold", value); }
    }
    /// <summary>
    /// Oyuncunın seçtiği otobüs
    /// </summary>
    public int CurrentBus
    {
        get { return PlayerPrefs.GetInt("CurrentBus"); }
        set { PlayerPrefs.SetInt("CurrentBus", value); }
    }

    public bool CurrentBusMaterialIsTexture
    {
        // Any non-zero stored value reads as true; the setter writes only 0 or 1.
        get { return PlayerPrefs.GetInt("CurrentBusMaterialIsTexture") != 0; }
        set
        {
            if (value)
                PlayerPrefs.SetInt("CurrentBusMaterialIsTexture", 1);
            else
                PlayerPrefs.SetInt("CurrentBusMaterialIsTexture", 0);
        }
    }

    public bool fg_facebook
    {
        get { return PlayerPrefs.GetInt("fg_facebook") != 0; }
        set
        {
            if (value)
                PlayerPrefs.SetInt("fg_facebook", 1);
            else
                PlayerPrefs.SetInt("fg_facebook", 0);
        }
    }

    public bool first
    {
        get { return PlayerPrefs.GetInt("first") != 0; }
        set
        {
            if (value)
                PlayerPrefs.SetInt("first", 1);
            else
                PlayerPrefs.SetInt("first", 0);
        }
    }

    public bool fg_twitter
    {
        get { return PlayerPrefs.GetInt("fg_twitter") != 0; }
        set
        {
            if (value)
                PlayerPrefs.SetInt("fg_twitter", 1);
            else
                PlayerPrefs.SetInt("fg_twitter", 0);
        }
    }

    public bool fg_youtube
    {
        get { return PlayerPrefs.GetInt("fg_youtube") != 0; }
        set
        {
            if (value)
                PlayerPrefs.SetInt("fg_youtube", 1);
            else
                PlayerPrefs.SetInt("fg_youtube", 0);
        }
    }

    public bool fg_vote
    {
        get { return PlayerPrefs.GetInt("fg_vote") != 0; }
        set
        {
            if (value)
                PlayerPrefs.SetInt("fg_vote", 1);
            else
                PlayerPrefs.SetInt("fg_vote", 0);
        }
    }

    public int CurrentBusMaterialIndex
    {
        get { return PlayerPrefs.GetInt("CurrentBusMaterialIndex"); }
        set { PlayerPrefs.SetInt("CurrentBusMaterialIndex", value); }
    }

    /// <summary>
    /// Keys join the bus id, a 0/1 texture flag and the index: bus 2, texture, index 3 checks
    /// BusMaterial2-1-3.
    /// </summary>
    public bool IsBusMaterialInInventory(int busID, bool texture, int index)
    {
        int i = 0;
        if (texture)
            i = 1;

        return PlayerPrefs.GetInt("BusMaterial" + busID + "-" + i + "-" + index) != 0;
    }

    public void BuyBusMaterial(int busID, bool texture, int index)
    {
        int i = 0;
        if (texture)
            i = 1;

        PlayerPrefs.SetInt("BusMaterial" + busID + "-" + i + "-" + index, 1);
    }

    public string[] Busses
    {
        // A change to the list is kept only when a whole array is assigned through this setter, as
        // the add methods do.
        get { return PlayerPrefsArray.GetString("Busses"); }
        set { PlayerPrefsArray.SetString("Busses", value); }
    }

    public bool CheckBus(string name)
    {
        foreach (string i in this.Busses)
            if (i == name)
                return true;

        return false;
    }

    public bool addBus(string name)
    {
        // A duplicate name is refused with false; otherwise the list grows by one and is stored
        // again.
        if (CheckBus(name))
            return false;

        int nextIndex = Busses.Length;
        string[] newArr = new string[nextIndex + 1];
        Busses.CopyTo(newArr, 0);
        newArr[nextIndex] = name;
        Busses = newArr;

        return true;
    }

    public string[] Levels
    {
        get { return PlayerPrefsArray.GetString("Levels"); }
        set { PlayerPrefsArray.SetString("Levels", value); }
    }

    public bool CheckLevel(string name)
    {
        foreach (string i in this.Levels)
            if (i == name)
                return true;

        return false;
    }
    public string[] FreeMaps
    {
        get { return PlayerPrefsArray.GetString("FreeMaps"); }
        set { PlayerPrefsArray.SetString("FreeMaps", value); }
    }

    /// <summary>
    /// Tells whether a map was already bought; CheckFreeMap below tells whether it may be bought.
    /// </summary>
    public bool CheckHadFreeMap(string name)
    {
        foreach (string i in this.FreeMaps)
            if (i == name)
                return true;
        return false;
    }

    public bool CheckFreeMap(string name)
    {
        // A name GameConfigs does not know (id -1) is never available.
        int mapId = GameConfigs.GetFreeMapID(name);
        if (mapId == -1)
            return false;
        // A free map becomes available once the level that FreeMapOpenLevel names for it is
        // unlocked.
        return CheckLevel(GameConfigs.FreeMapOpenLevel[mapId]);
    }

    public bool addFreeMap(string name)
    {
        // Buying needs the map to be available and enough gold: a price of 500 with 2000 gold
        // leaves 1500 and appends the name.
        if (CheckFreeMap(name))
        {
            if (Gold < GameConfigs.FreeMapPrices[GameConfigs.GetFreeMapID(name)])
                return false;

            Gold -= GameConfigs.FreeMapPrices[GameConfigs.GetFreeMapID(name)];

            int nextIndex = FreeMaps.Length;
            string[] newArr = new string[nextIndex + 1];
            FreeMaps.CopyTo(newArr, 0);
            newArr[nextIndex] = name;
            FreeMaps = newArr;
            return true;
        }
        else
            return false;
    }

    public bool addLevel(string name)
    {
        if (CheckLevel(name))
            return false;

        int nextIndex = Levels.Length;
        string[] newArr = new string[nextIndex + 1];
        Levels.CopyTo(newArr, 0);
        newArr[nextIndex] = name;
        Levels = newArr;

        return true;
    }

    public int QualityLevel
    {
        get
        {
            return PlayerPrefs.GetInt("QualityLevel");
        }
        set
        {
            // Applies the level at once with expensive changes allowed, then switches
            // LensDirtiness on the object named Camera so it is on only at level 5; the value is
            // stored last.
            QualitySettings.SetQualityLevel(value, true);
            Debug.Log("qua level : " + value);
            GameObject cam = GameObject.Find("Camera");
            if (cam != null)
            {
                LensDirtiness lens = cam.GetComponent<LensDirtiness>();
                if (lens != null)
                {
                    lens.enabled = value == 5;
                }
                else
                    Debug.Log("qua lens not found");
            }
            else
                Debug.Log("qua cam not found");

            PlayerPrefs.SetInt("QualityLevel", value);
        }
    }

    public bool Mute
    {
        get
        {
            return PlayerPrefs.GetInt("Mute") != 0;
        }
        set
        {
            if (value)
                PlayerPrefs.SetInt("Mute", 1);
            else
                PlayerPrefs.SetInt("Mute", 0);
        }
    }

    public int Lang
    {
        get
        {
            return PlayerPrefs.GetInt("Lang");
        }
        set
        {
            PlayerPrefs.SetInt("Lang", value);
        }
    }

    public int ControllerType
    {
        get
        {
            return PlayerPrefs.GetInt("ControllerType");
        }
        set
        {
            PlayerPrefs.SetInt("ControllerType", value);
        }
    }

    public string Version
    {
        get
        {
            return PlayerPrefs.GetString("Version");
        }
        set
        {
            PlayerPrefs.SetString("Version", value);
        }
    }
}
