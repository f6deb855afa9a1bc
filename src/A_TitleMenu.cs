/*
 * Sets keyboard and controller focus for the menus once the scene has settled. Start launches a
 * coroutine that waits 1.5 s and then selects the first button of whichever menu panel is active.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections;

public class A_TitleMenu : MonoBehaviour
{
    public GameObject TitleMenu;
    public GameObject OptionsMenu;
    public GameObject TitleMenu_PlayMenu;
    public GameObject PlayButton;
    public GameObject ApplyButton;
    public GameObject CreateRoomButton;

    void Start()
    {
        StartCoroutine(waiter());
    }
    public void TitleMenu_1()
    {
        // If both panels are active, the options block runs second, so its ApplyButton ends up
        // selected.
        if (TitleMenu.activeSelf == true)
        {
            // Clearing first makes the next select take effect even when that button is already
            // the current selection.
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(PlayButton);
            Debug.Log(TitleMenu.activeSelf.ToString() + " TitleMenu.activeSelf");
            Debug.Log(TitleMenu.activeInHierarchy.ToString() + " TitleMenu.activeInHierarchy");
        }
        if (OptionsMenu.activeSelf == true)
        {
            EventSystem.current.SetSelectedGameObject(null);
            EventSystem.current.SetSelectedGameObject(ApplyButton);
            Debug.Log(OptionsMenu.activeSelf.ToString() + " TitleMenu.activeSelf");
            Debug.Log(OptionsMenu.activeInHierarchy.ToString() + " itleMenu.activeInHierarchy");
        }
    }
    IEnumerator waiter()
    {
        yield return new WaitForSeconds(1.5f);
        TitleMenu_1();
    }
}
