/*
 * Marks an object for a compass with an icon and an image; position keeps the world x and z and
 * drops the height.
 */
using UnityEngine;
using UnityEngine.UI;
using Photon.Pun;

public class QuestMarker : MonoBehaviour
{
    public compass compass;
    public Sprite icon;
    public Image image;



    public Vector2 position
    {

        get { return new Vector2(transform.position.x, transform.position.z); }

    }
}
