/*
 * Draws a horizontal compass strip. The strip texture scrolls with the player's yaw, and each
 * registered QuestMarker gets an icon placed by its signed angle from the player's facing and
 * scaled by distance. Start works out compassUnit from the strip width and registers twenty named
 * markers, each instantiated from iconPrefab under the strip, then makes their icons fully
 * transparent. Update looks up the Player-tagged object every frame and returns early while
 * KillingObject.movementBlocker is 1, leaving the icons where they were.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class compass : MonoBehaviour
{
    public GameObject iconPrefab;
    public RawImage compassImage;
    public Transform player;
    /// <summary>
    /// Strip pixels per degree. For a 720-pixel-wide strip it is 2, so a marker 45° off sits 90
    /// pixels from the centre.
    /// </summary>
    float compassUnit;

    [Header("HEAD")]

    public QuestMarker Topaz_head;
    public QuestMarker Topaz_head1;
    public QuestMarker Rubin_head;
    public QuestMarker Rubin_head1;
    public QuestMarker Rubin_head2;
    public QuestMarker Emerald_head;
    public QuestMarker Emerald_head1;

    [Header("BODY")]

    public QuestMarker Topaz_body;
    public QuestMarker Topaz_body1;
    public QuestMarker Topaz_body2;
    public QuestMarker Rubin_body;
    public QuestMarker Rubin_body1;
    public QuestMarker Emerald_body;
    public QuestMarker Emerald_body1;

    [Header("PODIUM")]

    public QuestMarker Topaz_Podium;
    public QuestMarker Topaz_Podium1;
    public QuestMarker Rubin_Podium;
    public QuestMarker Rubin_Podium1;
    public QuestMarker Rubin_Podium2;
    public QuestMarker Emerald_Podium;
    public QuestMarker Emerald_Podium1;
    public QuestMarker Emerald_Podium2;

    /// <summary>
    /// Filled only by AddQuestMarker; Update walks it every frame.
    /// </summary>
    private List<QuestMarker> questMarkers = new List<QuestMarker>();

    /// <summary>
    /// Distance on the XZ plane at which icons shrink to zero scale.
    /// </summary>
    public float maxDistance;
    // Start is called before the first frame update
    void Start()
    {

        // Read once in Start, so later changes to the strip width are not picked up.
        compassUnit = compassImage.rectTransform.rect.width / 360f;
        AddQuestMarker(Topaz_head);
        AddQuestMarker(Topaz_head1);
        AddQuestMarker(Topaz_body);
        AddQuestMarker(Topaz_body1);
        AddQuestMarker(Topaz_body2);
        AddQuestMarker(Topaz_Podium);
        AddQuestMarker(Topaz_Podium1);

        AddQuestMarker(Rubin_head);
        AddQuestMarker(Rubin_head1);
        AddQuestMarker(Rubin_head2);
        AddQuestMarker(Rubin_body);
        AddQuestMarker(Rubin_body1);
        AddQuestMarker(Rubin_Podium);

        AddQuestMarker(Emerald_head);
        AddQuestMarker(Emerald_head1);
        AddQuestMarker(Emerald_body);
        AddQuestMarker(Emerald_body1);
        AddQuestMarker(Emerald_Podium);
        AddQuestMarker(Emerald_Podium1);
        AddQuestMarker(Emerald_Podium2);

        // Alpha 0 makes each icon invisible, while Update still moves and scales it.
        Topaz_head.image.color = new Color32(0, 0, 0, 0);
        Topaz_head1.image.color = new Color32(0, 0, 0, 0);
        Topaz_body.image.color = new Color32(0, 0, 0, 0);
        Topaz_body1.image.color = new Color32(0, 0, 0, 0);
        Topaz_body2.image.color = new Color32(0, 0, 0, 0);
        Topaz_Podium.image.color = new Color32(0, 0, 0, 0);
        Topaz_Podium1.image.color = new Color32(0, 0, 0, 0);

        Rubin_head.image.color = new Color32(0, 0, 0, 0);
        Rubin_head1.image.color = new Color32(0, 0, 0, 0);
        Rubin_head2.image.color = new Color32(0, 0, 0, 0);
        Rubin_body.image.color = new Color32(0, 0, 0, 0);
        Rubin_body1.image.color = new Color32(0, 0, 0, 0);
        Rubin_Podium.image.color = new Color32(0, 0, 0, 0);

        Emerald_head.image.color = new Color32(0, 0, 0, 0);
        Emerald_head1.image.color = new Color32(0, 0, 0, 0);
        Emerald_body.image.color = new Color32(0, 0, 0, 0);
        Emerald_body1.image.color = new Color32(0, 0, 0, 0);
        Emerald_Podium.image.color = new Color32(0, 0, 0, 0);
        Emerald_Podium1.image.color = new Color32(0, 0, 0, 0);
        Emerald_Podium2.image.color = new Color32(0, 0, 0, 0);

    }

    // Update is called once per frame
    void Update()
    {
        // Looked up every frame, so whichever object currently carries the Player tag is followed.
        player = GameObject.FindGameObjectWithTag("Player").transform;
        if (KillingObject.movementBlocker == 1)
        {
            return;
        }

        // Offsetting UV x by yaw/360 scrolls the texture: facing 90° shifts it by a quarter of its
        // width.
        compassImage.uvRect = new Rect(player.localEulerAngles.y / 360f, 0, 1, 1);

        foreach (QuestMarker marker in questMarkers)
        {
            marker.image.rectTransform.anchoredPosition = GetPosOnCompass(marker);

            // Uses the player's X and Z against marker.position, so height is ignored.
            float dist = Vector2.Distance(new Vector2(player.transform.position.x, player.transform.position.z), marker.position);
            float scale = 0f;
            if (dist < maxDistance)
            {
                // Linear falloff: with maxDistance 100, a marker 25 away scales to 0.75, and at
                // 100 or more it scales to 0.
                scale = 1f - (dist / maxDistance);
            }
            marker.image.rectTransform.localScale = Vector3.one * scale;
        }
    }

    public void AddQuestMarker(QuestMarker marker)
    {
        // Each call creates a new icon, so adding the same marker twice gives two icons and two
        // list entries, with marker.image pointing at the last one.
        GameObject newMarker = Instantiate(iconPrefab, compassImage.transform);
        marker.image = newMarker.GetComponent<Image>();
        marker.image.sprite = marker.icon;
        questMarkers.Add(marker);
    }
    Vector2 GetPosOnCompass(QuestMarker marker)
    {
        Vector2 playerPos = new Vector2(player.transform.position.x, player.transform.position.z);
        Vector2 playerFwd = new Vector2(player.transform.forward.x, player.transform.forward.z);

        // A marker to the player's right gives a positive angle and so lies right of centre. For
        // example, 30° right with compassUnit 2 puts it at x = 60; angles run from -180 to 180.
        float angle = Vector2.SignedAngle(marker.position - playerPos, playerFwd);
        return new Vector2(compassUnit * angle, 0f);
    }
}
