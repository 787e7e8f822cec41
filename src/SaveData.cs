/*
 * Serializable record of saved progress (ad removal, level, coins, XP, player attributes, hash
 * string) plus one static shared instance.
 */
using System;

[Serializable]
public class SaveData
{
    public static SaveData Instance;
    public bool RemoveAds;
    /// <summary>
    /// Stays 1 when built by the empty constructor.
    /// </summary>
    public int Level = 1; 
    public int Coins;
    public int XP;
    public PlayerSaveableAttributes[] players;
    public String hashOfSaveData;

    public SaveData()
    {

    }

    /// <summary>
    /// Leaves hashOfSaveData null.
    /// </summary>
    public SaveData(bool ads,int levels,int coins,int xp, PlayerSaveableAttributes[] players)
    {
        RemoveAds = ads;      
        Level = levels;
        Coins = coins;
        XP = xp;
        this.players = players;
    }

}
