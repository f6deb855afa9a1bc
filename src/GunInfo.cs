/*
 * Gun asset data, creatable from the FPS/New Gun asset menu.
 */
using UnityEngine;

[CreateAssetMenu(menuName ="FPS/New Gun")]
public class GunInfo : ItemInfo
{
    public float damage;
    public float FireRate;
    public AudioSource audioSource;
}
