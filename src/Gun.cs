/*
 * Abstract item for guns, adding an impact prefab; subclasses implement Use.
 */
using UnityEngine;

public abstract class Gun : Item
{
    public GameObject bulletImpactPrefab;
    public abstract override void Use();
}
