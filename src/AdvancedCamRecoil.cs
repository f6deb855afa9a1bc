using UnityEngine;

/// <summary>
/// Camera kick on each shot: Fire pitches the camera up, and Update eases it back to rest.
/// </summary>
public class AdvancedCamRecoil : MonoBehaviour
{
    [SerializeField] private float recoilX = 2f;
    [SerializeField] private float returnTime = 0.1f;

    Vector3 recoil;
    Vector3 recoilVelocity;

    void Update()
    {
        // Eases back toward rest a little each frame.
        recoil = Vector3.SmoothDamp(recoil, Vector3.zero, ref recoilVelocity, returnTime);
        transform.localRotation = Quaternion.Euler(recoil.x, recoil.y, recoil.z);
    }

    public void Fire()
    {
        // A negative pitch turns the camera up.
        recoil += new Vector3(-recoilX, 0, 0);
    }
}
