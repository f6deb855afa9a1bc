using UnityEngine;

public class PistolPickupWithCollider : MonoBehaviour
{
    /// <summary>
    /// Static and never reset here; PickupScript.CheckGrab clears it once it has used it.
    /// </summary>
    public static bool PickedUpByCollider = false;
    void OnTriggerEnter(Collider other){
        PickedUpByCollider = true;
    }
}
