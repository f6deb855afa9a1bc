/*
 * When anything enters, starts the fall animation and sound on this client and disables the box
 * trigger so it fires once. If the entrant is the local player, it also sets the shared static
 * damage value to 50.
 */
using Photon.Pun;
using UnityEngine;
using UnityEngine.SocialPlatforms;

public class Zone1_FallToUnderGround_U : MonoBehaviourPunCallbacks
{
    [SerializeField] private Animator FalltoUnderGround_Anim;
    public AudioSource audiosource;
    public BoxCollider boxCollider;
    private PhotonView PV;
    public static int FallToUnderGround_Damager;

    void OnTriggerEnter(Collider other)
    {
        FalltoUnderGround_Anim.SetBool("1_zone_FalltoUnderGround", true);
        audiosource.Play();
        boxCollider.enabled = false;
        if (PlayerController.IsLocalPlayer(other))
        {
            FallToUnderGround_Damager = 50;
        }
    }

}
