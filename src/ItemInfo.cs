/*
 * ScriptableObject base holding an item's display name for item assets.
 */
using UnityEngine;

public class ItemInfo : ScriptableObject
{
    public string itemName;
}
