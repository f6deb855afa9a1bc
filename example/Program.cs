using System;
using System.Collections.Generic;
using System.Linq;
using Photon.Pun;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: plays the host. It registers the scenes (Scenes.Register), loads the main menu and
/// reads what a player does from standard input, one action a line; it runs the frames, and prints
/// what the scripts log and the state that results. Exits 1 if a script logged an error.
/// </summary>
public static class Program
{
    const string Usage = @"Actions, one a line (blank lines and lines starting with # are skipped):
  name <text>      type a player name into the name field
  room [<name>]    type a room name (empty is allowed) and click Create Room
  start            click the start button (shown to the room's master)
  hold <key> <n>   hold a key by its Unity name (w, a, s, d, left shift, space, ...) for n frames
  key <key>        press and release a key (escape, f1, 1, 2, ...)
  quit             click Quit on the pause page (PauseMenu.LoadMenu)
  wait <seconds>   let the game run";

    // Frames run after a click, so that what it set going (a Start, a scene load) has happened.
    const float Settle = 0.1f;

    public static int Main()
    {
        Host.Reset();
        Scenes.Register();
        SceneManager.LoadScene(0);
        Host.Run(Settle);
        Report();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            line = line.Trim();
            if (line.Length == 0 || line.StartsWith("#")) continue;
            Console.WriteLine("> " + line);
            Act(line);
            Report();
        }
        return Host.Log.Any(l => l.StartsWith("Error:")) ? 1 : 0;
    }

    static void Act(string line)
    {
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        switch (words[0])
        {
            case "name" when Shown(Scenes.UsernameInput):
                Scenes.UsernameInput.text = rest;
                UnityEngine.Object.FindObjectOfType<PlayerNameManager>().OnUsernameInputValueChanged();
                Host.Run(Settle);
                break;
            case "room" when Shown(Scenes.RoomNameInput):
                Scenes.RoomNameInput.text = rest;
                Launcher.Instance.CreateRoom();
                Host.Run(Settle);
                break;
            case "start" when Shown(Scenes.StartGameButton):
                Scenes.GameStarter.SetActive(true);
                Host.Run(Settle);
                break;
            case "quit" when UnityEngine.Object.FindObjectOfType<PauseMenu>() is PauseMenu pause && pause.pauseMenuUI.activeInHierarchy:
                pause.LoadMenu();
                Host.Run(Settle);
                break;
            case "hold" when rest.LastIndexOf(' ') > 0 && int.TryParse(rest.Substring(rest.LastIndexOf(' ') + 1), out int frames):
                Hold(rest.Substring(0, rest.LastIndexOf(' ')), frames);
                break;
            case "key" when rest.Length > 0:
                Hold(rest, 1);
                Host.Frame();
                break;
            case "wait" when float.TryParse(rest, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out float seconds):
                Host.Run(seconds);
                break;
            case "name":
            case "room":
            case "start":
            case "quit":
                Console.WriteLine("  (nothing to click: that is not on the screen now)");
                break;
            default:
                Console.WriteLine(Usage);
                break;
        }
    }

    static void Hold(string key, int frames)
    {
        Host.Key(key, true);
        for (int i = 0; i < frames; i++) Host.Frame();
        Host.Key(key, false);
    }

    static bool Shown(Component c) => c && c.gameObject.activeInHierarchy;

    static bool Shown(GameObject go) => go && go.activeInHierarchy;

    // The state after an action, of what the scene in front of the player holds.
    static void Report()
    {
        var state = new List<string>();
        if (MenuManager.Instance)
        {
            state.Add("menu: " + string.Join(", ", UnityEngine.Object.FindObjectsOfType<Menu>().Where(m => m.open).Select(m => m.menuName)));
        }
        if (Scenes.UsernameInput) state.Add("name field: " + Scenes.UsernameInput.text);
        if (Scenes.RoomNameText && PhotonNetwork.PlayerList.Length > 0)
        {
            var players = Scenes.PlayerListContent.Cast<Transform>().Select(t => t.GetComponent<TMP_Text>().text);
            state.Add($"room \"{PhotonNetwork.roomName}\" labelled \"{Scenes.RoomNameText.text}\", players: {string.Join(", ", players)}");
        }
        if (Shown(Scenes.StartGameButton)) state.Add("start button shown");
        if (Shown(Scenes.ErrorText)) state.Add("error: " + Scenes.ErrorText.text);
        if (UnityEngine.Object.FindObjectOfType<PlayerController>() is PlayerController player)
        {
            state.Add("player at " + player.transform.position);
        }
        if (Scenes.Clock) state.Add("clock " + Scenes.Clock.text + (Shown(Scenes.Clock) ? " (on screen)" : ""));
        if (UnityEngine.Object.FindObjectOfType<PauseMenu>() is PauseMenu pause && pause.pauseMenuUI.activeSelf)
        {
            state.Add("pause page open");
        }
        if (UnityEngine.Object.FindObjectOfType<Load_0_Scene>() is Load_0_Scene end) state.Add($"end screen: \"{end.text.text}\"");
        Console.WriteLine($"  [{SceneManager.active.name}] {string.Join("; ", state)}");
    }
}
