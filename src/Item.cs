/*
 * Equippable base: PlayerController toggles itemGameObject and calls Use.
 */
using UnityEngine;

public abstract class Item : MonoBehaviour
{
    public ItemInfo itemInfo;
    public GameObject itemGameObject;
    public abstract void Use();
}
