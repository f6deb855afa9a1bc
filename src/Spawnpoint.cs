using UnityEngine;

/// <summary>
/// Marks a child of SpawnManager as a spawn point. PlayerManager places the player at its
/// transform.
/// </summary>
public class Spawnpoint : MonoBehaviour
{
}
