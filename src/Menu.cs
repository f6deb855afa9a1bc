/*
 * A named menu panel whose open flag is kept equal to its active state by Open and Close, plus a
 * quit action.
 */
using UnityEngine;

public class Menu : MonoBehaviour
{

    public string menuName;
    public bool open;

    public void QuitGame()
    {
        Debug.Log("Quit");
        Application.Quit();
    }
    public void Open()
    {
        open = true;
        gameObject.SetActive(true);
    }

    public void Close()
    {
        open = false;
        gameObject.SetActive(false);
    }
}
