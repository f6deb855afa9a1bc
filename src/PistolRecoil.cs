/*
 * AddRecoil turns the transform's local rotation by upRecoil on each call, so repeated calls add
 * up. StopRecoil snaps it back to the rotation saved in Start.
 */
using UnityEngine;

public class PistolRecoil : MonoBehaviour
{
    public Vector3 upRecoil;
    Vector3 originalRotation;

    // Start is called before the first frame update
    void Start()
    {
        originalRotation = transform.localEulerAngles;
    }
    public void AddRecoil()
    {
        transform.localEulerAngles += upRecoil;
    }
    public void StopRecoil()
    {
        transform.localEulerAngles = originalRotation;
    }
}
