/*
 * Keeps one menu open at a time among the menus listed in the inspector, reached through the
 * static Instance. Also loads the tutorial scene by name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuManager : MonoBehaviour
{

    public static MenuManager Instance;

    [SerializeField] Menu[] menus;

    void Awake()
    {
        // The last MenuManager to wake overwrites this.
        Instance = this;
    }
    public void OpenMenu(string menuName)
    {
        for (int i = 0; i < menus.Length; i++)
        {
            // Every menu with this name opens; an unknown name just closes all the open ones.
            if (menus[i].menuName == menuName)
            {
                menus[i].Open();
            }
            else if (menus[i].open)
            {
                CloseMenu(menus[i]);
            }
        }
    }
    public void OpenMenu(Menu menu)
    {
        for (int i = 0; i < menus.Length; i++)
        {
            if (menus[i].open)
            {
                CloseMenu(menus[i]);
            }
        }
        menu.Open();
    }
    public void CloseMenu(Menu menu)
    {
        menu.Close();
    }

    public void Load_Tutorial()
    {
        SceneManager.LoadScene("Tutorial_scene");
    }
}
