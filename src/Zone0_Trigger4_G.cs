/*
 * Topaz key pickup. The first entry plays audio, sets the static topaz_key_optained, disables the
 * BoxCollider and starts waiter, which hides the mesh and shows "TOPAZ KEY FOUND!" for 3 s. Start
 * resets the flag to false and makes the pickup visible and collidable again.
 */
using UnityEngine;
using System.Collections;
using TMPro;

public class Zone0_Trigger4_G : MonoBehaviour
{
    public TextMeshProUGUI textmeshPro;
    /// <summary>
    /// Static, so other classes can read whether the key was picked up. It is set back to false
    /// only in Start.
    /// </summary>
    public static bool topaz_key_optained;
    public AudioSource audio1;
    private void Start()
    {
        topaz_key_optained = false;

        this.gameObject.GetComponent<BoxCollider>().enabled=true;
        this.gameObject.GetComponent<MeshRenderer>().enabled=true;
        this.gameObject.SetActive(true);
    }  
    void OnTriggerEnter(Collider other)
    {
        audio1.Play();
        topaz_key_optained = true;
        this.gameObject.GetComponent<BoxCollider>().enabled=false;        
        StartCoroutine(waiter());
    }
    IEnumerator waiter()
    {
        textmeshPro.enabled=true;
        this.gameObject.GetComponent<MeshRenderer>().enabled=false;
        textmeshPro.SetText("TOPAZ KEY FOUND!");
        yield return new WaitForSeconds(3f);  
        textmeshPro.enabled=false;
    }
}
