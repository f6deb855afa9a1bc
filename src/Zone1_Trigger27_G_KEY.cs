/*
 * Key pickup. When a collider touches it, every client shows DoorOpen_text on the Door_Opening
 * label, disables this object's MeshCollider and hides its mesh, then hides the label again after
 * three seconds. The collect sound and the second audio source play only on the client where the
 * touch happened.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using TMPro;
using Photon.Pun;

public class Zone1_Trigger27_G_KEY : MonoBehaviour
{
    public AudioSource audiosource;
    public AudioClip collectedSound;

    public MeshRenderer meshrenderer;
    public PhotonView PV;

    [Header("RUBIN DOOR OPENING CANVAS TEXT: ")]
    public TextMeshProUGUI Door_Opening;
    public string DoorOpen_text;

    // Start is called before the first frame update
    void Start()
    {
        GetComponent<TextMeshPro>();
    }

    void OnTriggerEnter(Collider col)
    {
        PV.RPC("TRIGGER5", RpcTarget.All);
        // PlayOneShot uses the AudioSource on this GameObject, which can differ from the
        // audiosource field, so the two sounds may overlap.
        GetComponent<AudioSource>().PlayOneShot(collectedSound, 1.0f);
        audiosource.Play();
    }


    [PunRPC]
    public void TRIGGER5()
    {
        Door_Opening.enabled = true;
        Door_Opening.SetText(DoorOpen_text, true);

        // Turning off the MeshCollider stops further touches; the object stays alive, so the
        // waiter coroutine can still finish and hide the label.
        gameObject.GetComponent<MeshCollider>().enabled = false;
        StartCoroutine(waiter());
        meshrenderer.enabled = false;
    }

    IEnumerator waiter()
    {
        yield return new WaitForSeconds(3);
        Door_Opening.enabled = false;
    }
}
