using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Photon.Pun;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Base of every test: an empty world, and the scripts' static fields back at their first values,
/// since the engine stand-in and the scripts keep their state in statics.
/// </summary>
public abstract class World
{
    static readonly List<(FieldInfo field, object value)> firstValues = typeof(Launcher).Assembly.GetTypes()
        .Where(t => !t.ContainsGenericParameters)
        .SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
        .Where(f => !f.IsLiteral && !f.IsInitOnly)
        .Select(f => (f, f.GetValue(null))).ToList();

    protected World()
    {
        Host.Reset();
        foreach (var (field, value) in firstValues) field.SetValue(null, value);
    }

    /// <summary>
    /// A new object, under a parent when one is given. Made inside Host.Build, it wakes when the
    /// build ends, after its fields are set.
    /// </summary>
    protected static GameObject Obj(string name, GameObject parent = null, string tag = null)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent.transform);
        if (tag != null) go.tag = tag;
        return go;
    }

    protected static T Add<T>(GameObject go) where T : Component => go.AddComponent<T>();

    /// <summary>A new object holding one component.</summary>
    protected static T New<T>(string name = null, GameObject parent = null) where T : Component => Obj(name ?? typeof(T).Name, parent).AddComponent<T>();

    /// <summary>Sets a field by name, private or not, as the inspector would.</summary>
    protected static void Set(object target, string field, object value) => Scenes.Set(target, field, value);

    /// <summary>Reads a field by name, private or not.</summary>
    protected static T Get<T>(object target, string field) => (T)Scenes.Field(target, field).GetValue(target);

    /// <summary>
    /// Fills each empty field the inspector shows, as a scene would wire it: a new GameObject, a
    /// component on a new object of its own (a PhotonView on the script's own object, where RPCs
    /// look), a new asset, five clips for an empty clip array or list. Scripts of the project that
    /// it makes are wired in turn.
    /// </summary>
    protected static T Wire<T>(T script, int depth = 2) where T : Component
    {
        for (Type t = script.GetType(); t != typeof(MonoBehaviour) && t != null; t = t.BaseType)
        {
            foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
            {
                if (!f.IsPublic && !f.IsDefined(typeof(SerializeField))) continue;
                object value = f.GetValue(script);
                Type type = f.FieldType;
                if (value is UnityEngine.Object o && o) continue;
                if (type == typeof(GameObject)) f.SetValue(script, Obj(f.Name));
                else if (type == typeof(Transform)) f.SetValue(script, Obj(f.Name).transform);
                else if (type == typeof(Photon.Pun.PhotonView)) f.SetValue(script, script.GetComponent<Photon.Pun.PhotonView>() ?? Add<Photon.Pun.PhotonView>(script.gameObject));
                else if (typeof(Component).IsAssignableFrom(type) && !type.IsAbstract)
                {
                    Component made = Obj(f.Name).AddComponent(type);
                    if (depth > 0 && type.Assembly == typeof(Launcher).Assembly) Wire(made, depth - 1);
                    f.SetValue(script, made);
                }
                else if (typeof(UnityEngine.Object).IsAssignableFrom(type) && !type.IsAbstract) f.SetValue(script, Activator.CreateInstance(type));
                else if (type == typeof(AudioClip[]) && ((AudioClip[])value).Length == 0) f.SetValue(script, Clips().ToArray());
                else if (type == typeof(List<AudioClip>) && ((List<AudioClip>)value).Count == 0) f.SetValue(script, Clips());
            }
        }
        return script;
    }

    static List<AudioClip> Clips() => Enumerable.Range(0, 5).Select(i => new AudioClip { name = "clip" + i }).ToList();

    /// <summary>A script's own fields of one type, private or not.</summary>
    protected static IEnumerable<FieldInfo> Fields<T>(object script) =>
        script.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Where(f => f.FieldType == typeof(T));

    /// <summary>What a script's fields of one type hold, each once, in field order.</summary>
    protected static List<T> All<T>(object script) =>
        Fields<T>(script).Select(f => (T)f.GetValue(script)).Where(v => v != null).Distinct().ToList();

    /// <summary>This client's player: a collider tagged "Player" on an object with a view of its own.</summary>
    protected static Collider PlayerCollider()
    {
        Collider player = Add<BoxCollider>(Obj("player", tag: "Player"));
        Add<PhotonView>(player.gameObject).TransferOwnership(PhotonNetwork.LocalPlayer);
        return player;
    }

    /// <summary>
    /// Another client's player as this client sees it: its view handed to a player who joined the
    /// room (a room is made when there is none).
    /// </summary>
    protected static Collider RemotePlayerCollider()
    {
        if (PhotonNetwork.CountOfPlayers == 0)
        {
            PhotonNetwork.OfflineMode = true;
            PhotonNetwork.CreateRoom("tomb");
        }
        Collider player = PlayerCollider();
        player.GetComponent<PhotonView>().TransferOwnership(Host.AddPlayer("Bo"));
        return player;
    }

    /// <summary>Nothing logged an error: no exception in a message, no RPC without its method.</summary>
    protected static void NoErrors() => Assert.DoesNotContain(Host.Log, line => line.StartsWith("Error:"));

    /// <summary>
    /// The player as the game spawns it: in a room, PlayerManager instantiated over the network as
    /// RoomManager does, whose Start makes the controller at spawn point [slot] of four.
    /// </summary>
    protected static PlayerController Spawn(int slot = 0)
    {
        Scenes.RegisterPlayerPrefabs();
        Host.Build(() => Scenes.SpawnPoints(4));
        PhotonNetwork.OfflineMode = true;
        PhotonNetwork.NickName = "Ana";
        PhotonNetwork.CreateRoom("tomb");
        Launcher.myNumberInRoom = slot;
        PhotonNetwork.Instantiate(Scenes.PlayerManagerPath, Vector3.zero, Quaternion.identity);
        Host.Frame();
        Host.Frame();
        return PlayerManager.LocalInstance.controller.GetComponent<PlayerController>();
    }

    /// <summary>Holds a key for the given number of frames, then releases it.</summary>
    protected static void Hold(string key, int frames)
    {
        Host.Key(key, true);
        for (int i = 0; i < frames; i++) Host.Frame();
        Host.Key(key, false);
    }

    /// <summary>Presses and releases a key: down in one frame, up in the next.</summary>
    protected static void Press(string key) => Hold(key, 1);
}
