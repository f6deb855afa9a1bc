using UnityEngine;

public class PIstolPIckupWithCollider : MonoBehaviour
{
    /// <summary>
    /// Static and never reset here, so after the first trigger it stays true for every instance.
    /// </summary>
    public static bool PickedUpByCollider = false;
    void OnTriggerEnter(Collider other){
        PickedUpByCollider = true;
    }
}
