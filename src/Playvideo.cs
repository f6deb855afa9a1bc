using System.Collections;
using System.Collections.Generic;
using Unity;
using Photon.Pun;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Playvideo : MonoBehaviour
{
    public GameObject videoPlayer;
    public GameObject Video;
    public int timeToStop;
    // Start is called before the first frame update
    void Start()
    {
        videoPlayer.SetActive(false);
    }

    /// <summary>
    /// The video object is destroyed after timeToStop seconds, so a later entry does nothing.
    /// </summary>
    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && videoPlayer){
            videoPlayer.SetActive(true);
            Destroy(videoPlayer, timeToStop);
            StartCoroutine(Waiter());
        }
    }
     IEnumerator Waiter(){
        // Video is hidden on a fixed 4 second delay, separate from timeToStop.
        yield return new WaitForSeconds(4f);
        Video.SetActive(false);
    }

}
