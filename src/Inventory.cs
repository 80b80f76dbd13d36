using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The keys the player has collected in this mission.
/// </summary>
public class Inventory : MonoBehaviour
{
    List<int> keys = new List<int>();

    public void AddKeyToInventory(int key)
    {
        keys.Add(key);
    }

    public bool CheckKeyFromInventory(int key)
    {
        return keys.Contains(key);
    }
}
