/*
 * Tracks health for a networked spider. Any client can deal damage, which is sent to every client
 * by RPC. Only the owner subtracts it, and at zero the owner destroys the spider, shows the hidden
 * object and plays a particle effect.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;

public class SpiderHealth : MonoBehaviourPunCallbacks, IDamageable
{

    public PhotonView PV;





    public float spiderHealth = 50f;



    public GameObject gameobject1;

    public ParticleSystem particlesystem;






    // Start is called before the first frame update
    void Start()
    {

        ParticleSystem whenParticleDies = GetComponent<ParticleSystem>();

        gameobject1.SetActive(false);



    }



    public void TakeDamage(float damage)
    {

        PV.RPC("RPC_TakeDamage", RpcTarget.All, damage);


    }

    [PunRPC]
    void RPC_TakeDamage(float damage)
    {
        // Non-owners return here, so health is tracked only on the owning client.
        if (!PV.IsMine)
        {
            return;
        }

        spiderHealth -= damage;


        // Example: from 50 health, 30 damage leaves 20, and another 30 takes it to -10, which
        // triggers death.
        if (spiderHealth <= 0)
        {
            PhotonNetwork.Destroy(gameObject);
            gameobject1.SetActive(true);


            particlesystem.Play();


            Debug.Log(particlesystem);


        }







    }
}
