/*
 * Adds amount to the stored Consumables count, which starts from 0 when unset.
 */
using UnityEngine;

public static class PlayerPrefs_Saves
{
    public static void SaveConsumables(int amount)
    {
        PlayerPrefs.SetInt("Consumables", PlayerPrefs.GetInt("Consumables") + amount);
    }
}
