using TMPro;
using UnityEngine;
using Photon.Pun;
using Photon.Realtime;

public class UsernameDisplay : MonoBehaviour
{
    [SerializeField] PhotonView playerPV;
    [SerializeField] TMP_Text text;

    // Start is called before the first frame update
    void Start()
    {
        // The owner's own label is hidden; other players see the nickname.
        if (playerPV.IsMine)
        {
            this.gameObject.SetActive(false);
        }

        // Still set on the owner's hidden label.
        text.text = playerPV.Owner.NickName;
    }
}
