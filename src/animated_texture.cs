/*
 * Scrolls the renderer's main texture by speedX and speedY per second from its starting offset; at
 * 0.1 and a 0.02 s fixed step, the offset moves 0.002 per step.
 */
using UnityEngine;

public class animated_texture : MonoBehaviour {

    public float speedX = 0.1f;
    public float speedY = 0.1f;
     
    private float curX;
    private float curY;

    void Start ()
    {
        curX = GetComponent<Renderer>().material.mainTextureOffset.x;
        curY = GetComponent<Renderer>().material.mainTextureOffset.y;
    }
     
    void FixedUpdate () {
        curX += Time.deltaTime * speedX;
        curY += Time.deltaTime * speedY;
        GetComponent<Renderer>().material.SetTextureOffset ("_MainTex", new Vector2(curX, curY));
    }
}
