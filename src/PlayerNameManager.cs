/*
 * Keeps the Photon nickname and a saved "username" pref in step with a text field. A saved name is
 * loaded at start. Otherwise a name such as "Player 07" is made and saved at once through the same
 * handler the field calls when it changes.
 */
using UnityEngine;
using TMPro;
using Photon.Pun;


public class PlayerNameManager : MonoBehaviour
{

    [SerializeField] TMP_InputField usernameInput;
    // Start is called before the first frame update
    void Start()
    { 
        if (PlayerPrefs.HasKey("username"))
        {
            usernameInput.text = PlayerPrefs.GetString("username");
            PhotonNetwork.NickName = PlayerPrefs.GetString("username");

        }
        else
        {
            // Random.Range with ints excludes the upper bound, so the number runs from 00 to 99,
            // padded to two digits.
            usernameInput.text = "Player " + Random.Range(0, 100).ToString("00");
            OnUsernameInputValueChanged();
        }
    }




    public void OnUsernameInputValueChanged()
    {
        PhotonNetwork.NickName = usernameInput.text;
        PlayerPrefs.SetString("username", usernameInput.text);

    }

}
