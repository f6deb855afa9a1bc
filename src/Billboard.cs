/*
 * Turns this object each frame to face the same way as the main camera; the cached camera only
 * stops the turn when no camera exists at all.
 */
using UnityEngine;

public class Billboard : MonoBehaviour
{
   private Camera cam;

    void Update()
    {
        if (cam == null) {
            cam = FindObjectOfType<Camera>();
        }

        if (cam == null) {
            return;
        }

        transform.LookAt (
            transform.position + Camera.main.transform.rotation * Vector3.forward,
            Camera.main.transform.rotation * Vector3.up * 180f
        );
    }
}
