/*
 * Runs a timed scene for the whole room. A collider entering sends an RPC, and each client then
 * disables the trigger and starts a coroutine: it raises a small cube and a wall at once, shows a
 * spider shadow after one second, moves a spider web after another second, and after two more
 * seconds restores the light to 0.9. Light_disable is the state shared by that coroutine and
 * FixedUpdate. While it is true, FixedUpdate keeps starting a fade that lowers the light intensity
 * by 0.03 each frame until it reaches zero or below.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Photon.Pun;

public class Zone1_Trigger20_G : MonoBehaviour
{
    [SerializeField] private Animator animator1;
    [SerializeField] private Animator animator3;
    [SerializeField] private Animator animator4;
    [SerializeField] private Animator animator2;
    public AudioSource audiosource_animator4;
    public AudioSource audiosource;
    public AudioSource audiosource1;

    public PhotonView PV;

    public GameObject torch_ligh2;
    public Light _light;
    /// <summary>
    /// Set to true and back to false only by waiter; FixedUpdate reads it to decide whether to fade
    /// the light.
    /// </summary>
    bool Light_disable;

    // Start is called before the first frame update
    void Start()
    {
        animator2.ResetTrigger("1.Zone_spider_shadow");
        animator1.ResetTrigger("1_zone_cube_small_up");
        animator3.ResetTrigger("Spider_web_movement");
        animator4.ResetTrigger("A_Wall_Up");
        gameObject.GetComponent<BoxCollider>().enabled = true;
        Light_disable = false;

    }


    public void FixedUpdate()
    {
        if (Light_disable == true)
        {
            _lightFader();
            Debug.Log("what?");
        }
        else
            return;

    }

    private void OnTriggerEnter(Collider other)
    {
        PV.RPC("TRIGGER20", RpcTarget.All);
    }
    [PunRPC]
    public void TRIGGER20()
    {
        
        gameObject.GetComponent<BoxCollider>().enabled = false;
        // Each client runs its own copy of the sequence, so the timings are measured locally from
        // when the RPC arrives.
        StartCoroutine(waiter());
    }

    IEnumerator waiter()
    {
        Light_disable = true;
        animator1.SetBool("1_zone_cube_small_up", true);
        audiosource_animator4.Play();
        animator4.SetBool("A_Wall_Up", true);
        // From the RPC, the steps fall at 0, 1, 2 and 4 seconds.
        yield return new WaitForSeconds(1.0f);
        animator2.SetBool("1.Zone_spider_shadow", true);
        yield return new WaitForSeconds(1.0f);
        audiosource.Play();
        animator3.SetBool("Spider_web_movement", true);
        yield return new WaitForSeconds(2.0f);
        // The flag is cleared first, so FixedUpdate stops starting new fades before the light is
        // set back to 0.9.
        Light_disable = false;
        _light.intensity = 0.9f;
    }

    public void _lightFader()
    {
        StartCoroutine(waiter2());
    }

    IEnumerator waiter2()
    {
        // Each pass subtracts 0.03 and waits one frame; starting from 0.9, that takes about 30
        // passes to reach zero.
        while (_light.intensity > 0) {
            _light.intensity -= 0.03f;
            yield return null;
        }
        
    }




}
