/*
 * Holds a hit effect object assigned in the inspector.
 */
using UnityEngine;

public class DealDamageComponent:MonoBehaviour
{
    public GameObject hitFX;

    void DealDamage(){

    }
}
