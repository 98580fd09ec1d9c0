/*
 * Saves and restores player progress in PlayerPrefs, and credits real elapsed seconds to the
 * ticket deposit. Start loads the stored values into GameData, then passes the seconds since the
 * stored "UnixTime" to TicketDeposit.AddXTimesToDepo. A once-per-second repeat keeps that
 * timestamp current. Pausing records the time and calls saveData, and resuming credits the gap.
 * ShowAd spaces out ads using its own stored timestamp.
 */
using System;
using UnityEngine;

public class SaveSystem : MonoBehaviour
{
    public static SaveSystem instance;
    /// <summary>
    /// Twelve minutes in seconds (12 * 60 = 720), compared against differences of UnixTimeNow
    /// values in ShowAd.
    /// </summary>
    private static readonly long TIME_BETWEEN_ADS = 12 * 60;
    /// <summary>
    /// Refreshed every second and on pause; on resume, the seconds since this value are credited.
    /// </summary>
    private long UnixTime;

    void Awake()
    {
        // The first instance becomes the shared one, and any later duplicate destroys its
        // GameObject.
        if (instance == null)
            instance = this;
        else if (instance != this)
            Destroy(gameObject);

        UnixTime = UnixTimeNow();
    }

    void Start()
    {
        string myGold = PlayerPrefs.GetString("myGoldValue", "0");
        string myGoldDecimal = PlayerPrefs.GetString("myGoldDecimal", "0");
        GameData.instance.myGold.LoadFromStringData(myGold, myGoldDecimal);

        GameData.instance.myDiamonds = PlayerPrefs.GetInt("DiamondsAmount", 0);

        GameData.instance.DepositUpgradeLevel =
            PlayerPrefs.GetInt("DepositUpgradeLevel", 1);
        GameData.instance.updateVisualDepositLabel();

        string _depositMaxBase = PlayerPrefs.GetString("DepoMaxBase", "0");
        string _depositMaxExp = PlayerPrefs.GetString("DepoMaxExp", "50");
        GameData.instance._depositMaxValue.LoadFromStringData(_depositMaxBase,
            _depositMaxExp);

        string _currVal = PlayerPrefs.GetString("DepoCurrValue", "0");
        string _currDecimal = PlayerPrefs.GetString("DepoCurrDecimal", "0");
        GameData.instance.myTicketsInDepo.LoadFromStringData(_currVal,
            _currDecimal);

        GameData.instance.totalClicks = PlayerPrefs.GetInt("totalClicks", 0);

        // Defaults to now, so a first run credits zero seconds. Example: stored 1000 and now 1090
        // credits 90.
        string tempTime = PlayerPrefs.GetString("UnixTime",
            UnixTimeNow().ToString());
        long lastUnixTime = long.Parse(tempTime);
        int timeFromLastPlay = (int)(UnixTimeNow() - lastUnixTime);
        TicketDeposit.instance.AddXTimesToDepo(timeFromLastPlay);

        // Stores the time every second, so the next launch measures from roughly the last second
        // the app ran.
        InvokeRepeating("UpdateUnixTime", 1f, 1f);
    }

    private void OnApplicationPause(bool pauseState)
    {
        if (pauseState)
        {
            UnixTime = UnixTimeNow();
            GameData.instance.saveData();
        }
        else
        {
            // Example: paused at 5000 and resumed at 5300 gives 300 seconds for the deposit.
            int timeFromLastPlay = (int)(UnixTimeNow() - UnixTime);
            TicketDeposit.instance.AddXTimesToDepo(timeFromLastPlay);

        }
    }

    public void ResetData()
    {
        AnimalTicketManager.instance.ResetAllData();
        TicketZoo.instance.ResetData();
        GameData.instance.myGold = new BigNumberInterpreter();
        PlayerPrefs.SetString("myGoldValue", "0");
        PlayerPrefs.SetString("myGoldDecimal", "0");
        GameData.instance.totalClicks = 0;
        GameData.instance.DepositUpgradeLevel = 1;
        // Zeroes diamonds by adding the negative of the current amount through AddDiamonds.
        GameData.instance.AddDiamonds(-GameData.instance.myDiamonds);
        GameData.instance.myTicketsInDepo = new BigNumberInterpreter();
        PlayerPrefs.SetString("DepoCurrValue", "0");
        PlayerPrefs.SetString("DepoCurrDecimal", "0");
        GameData.instance._depositMaxValue = new BigNumberInterpreter();
        PlayerPrefs.SetString("DepoMaxBase", "50");
        PlayerPrefs.SetString("DepoMaxExp", "1");
        PlayerPrefs.SetInt("totalClicks", 0);
        PlayerPrefs.SetInt("DiamondsAmount", 0);
        PlayerPrefs.SetInt("DepositUpgradeLevel", 1);

        foreach(AchivmentModel a in AchivmentListAdapter.instance.items)
        {
            // Clears each achievement's stored value before the list is refreshed.
            PlayerPrefs.SetInt("AchiveID"+a.ID, 0);
        }
        AchivmentListAdapter.instance.UpdateList(true);
        PlayerPrefs.Save();
    }

    void UpdateUnixTime()
    {
        UnixTime = UnixTimeNow();
        PlayerPrefs.SetString("UnixTime", UnixTime.ToString());

    }

    public long UnixTimeNow()
    {
        // Whole seconds since the Unix epoch, with the cast dropping any fraction.
        return (long)(System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0)).TotalSeconds;
    }

    internal bool ShowAd()
    {
        long _lastTimeAd = long.Parse(PlayerPrefs.GetString("TimeBetweenAd", "0"));
        long timeNow = UnixTimeNow();
        // Needs strictly more than 720 seconds. The stored "0" default makes the first call true,
        // and each true result restarts the wait.
        if (timeNow - _lastTimeAd > TIME_BETWEEN_ADS)
        {
            PlayerPrefs.SetString("TimeBetweenAd", timeNow.ToString());
            return true;
        }
        else
            return false;
    }
}
