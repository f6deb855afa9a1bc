/*
 * Fires a hitscan shot from the centre of the camera view. The shooter applies damage locally,
 * then an RPC plays the flash, the sound and an impact decal on every client. Nothing happens when
 * the ray hits nothing.
 */
using UnityEngine;
using Photon.Pun;

public class SingleShotGun : Gun
{
    [SerializeField] Camera cam;
    PhotonView PV;
    public AudioSource audioSource;
    public ParticleSystem muzzleflash;

    void Awake()
    {
        PV = GetComponent<PhotonView>();
    }

    public override void Use()
    {
        
        Shoot();

    }



    void Shoot()
    {
        Ray ray = cam.ViewportPointToRay(new Vector3(0.5f, 0.5f));
        // The origin moves to the camera's position while the direction stays that of the
        // screen-centre ray.
        ray.origin = cam.transform.position;
        if (Physics.Raycast(ray, out RaycastHit hit))
        {

            // Only objects with an IDamageable component take damage; the ?. makes a hit on
            // anything else do nothing.
            hit.collider.gameObject.GetComponent<IDamageable>()?.TakeDamage(((GunInfo)itemInfo).damage);


            

            PV.RPC("RPC_Shoot", RpcTarget.All, hit.point, hit.normal);
        }



    }





    [PunRPC]
    void RPC_Shoot(Vector3 hitPosition, Vector3 hitNormal)

    {



        // Each receiving client checks this itself, so a client where it is false shows no
        // effects.
        if (PickupScript.canShootWithPistol)
        {
            Collider[] colliders = Physics.OverlapSphere(hitPosition, 0.3f);
            muzzleflash.Play();
            audioSource.Play();
            if (colliders.Length != 0)
            {
                // The 0.001 offset along the normal lifts the decal off the surface. The decal is
                // parented to the first collider within 0.3, so it moves with that collider, and
                // it is removed after 2.5 seconds.
                GameObject bulletImpactObj = Instantiate(bulletImpactPrefab, hitPosition + hitNormal * 0.001f, Quaternion.LookRotation(hitNormal, Vector3.up) * bulletImpactPrefab.transform.rotation);
                Destroy(bulletImpactObj, 2.50f);
                bulletImpactObj.transform.SetParent(colliders[0].transform);
            }



        }
        else
        {
            if (PickupScript.canShootWithPistol  == false)
            { 
            
              return; 
            }

        }

    }
}
