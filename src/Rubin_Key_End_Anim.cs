/*
 * Reveals the cat mesh when a Player-tagged collider enters, provided the full-rubin counter is
 * greater than zero.
 */
using UnityEngine;
using Photon.Pun;

public class Rubin_Key_End_Anim : MonoBehaviour
{
    PhotonView PV;
    public MeshRenderer Cat_meshRender;

    void OnTriggerEnter(Collider col)
    {
        if (col.CompareTag("Player"))
        {
            if (Rubin_Cat_Head.FULL_RUBIN_CAT_COLLECTED > 0)
            Cat_meshRender.enabled = true;
        }
    }

}
