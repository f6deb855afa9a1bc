/*
 * Lets the player pick up a pistol by looking at it: each frame a ray from this transform reaches
 * up to distance units, and a matching hit is kept and announced through a buffered RPC. Only the
 * owning client's copy of the RPC equips it. It parents the weapon to Pistol_equipPosition, sets
 * the static canShootWithPistol flag that PlayerController's shooting checks, and shows a
 * three-second message.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;


public class PickupScript : MonoBehaviour
{
    public Transform Pistol_equipPosition;
    public Transform Rifle_equipPosition;
    public GameObject currentWeapon;
    [SerializeField] private float distance = 2f;
    private GameObject wp;

    bool canGrabPistol;

    public static bool canShootWithPistol;
    public static bool canShootWithRifle;

    public GameObject pistol;

    public GameObject lightOn;

    public TMP_Text Pickable_object;

    private PhotonView PV;

    void Awake()
    {
        PV = GetComponent<PhotonView>();
        lightOn.SetActive(false);
    }

    void Update()
    {
        CheckGrab();
    }
    
    public void CheckGrab()
    {
        RaycastHit hit;

            if (Physics.Raycast(transform.position, transform.forward, out hit, distance))
            {
                // The static collider flag passes this test only for the object carrying that
                // collider script; it is cleared once used for a pickup.
                if (hit.transform.tag == "Pickable" || hit.transform.tag == "Pistol" || PistolPickupWithCollider.PickedUpByCollider == true && hit.transform.GetComponent<PistolPickupWithCollider>() != null)
                    {
                        // The hit object is kept in wp for Pistol_Pickup, which reads it on this
                        // same component.
                        wp = hit.transform.gameObject;
                        PistolPickupWithCollider.PickedUpByCollider = false;
                        // we have a pistol here, we can pick it up!
                        PV.RPC("Pistol_Pickup", RpcTarget.AllBuffered);
                        lightOn.SetActive(true);
                        Debug.Log("Pistol_Picked up");
                    }
            }

            else{
            canGrabPistol = false;
            }
        }

    [PunRPC]
    public void Pistol_Pickup()
    {
        // The RPC reaches every client's copy of this player; only the owner's copy, whose wp came
        // from its own raycast, equips the weapon.
        if (!PV.IsMine)
            return;

        currentWeapon = wp;
        canShootWithPistol = true;
        StartCoroutine(ShowPickedMessage());
        currentWeapon.transform.position = Pistol_equipPosition.position;
        currentWeapon.transform.position = Pistol_equipPosition.position;
        currentWeapon.transform.parent = Pistol_equipPosition;
        // Once parented, the gun sits at (0.4, -0.1, 0.8) in the equip point's local space.
        currentWeapon.transform.localPosition = new Vector3(0.4f, -0.1f, 0.8f);
        currentWeapon.transform.rotation = Pistol_equipPosition.rotation;
        wp.SetActive(true);
        wp.GetComponent<Animator>().enabled = false;

    }
     IEnumerator ShowPickedMessage()
     {
         Pickable_object.text = currentWeapon.name + " PICKED";
        yield return new WaitForSeconds(3);
        Pickable_object.text = "";
     }

}
