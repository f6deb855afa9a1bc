using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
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
    protected static void Set(object target, string field, object value)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f == null) continue;
            f.SetValue(target, value);
            return;
        }
        throw new ArgumentException(target.GetType().Name + " has no field " + field);
    }

    /// <summary>Reads a field by name, private or not.</summary>
    protected static T Get<T>(object target, string field)
    {
        for (Type t = target.GetType(); t != null; t = t.BaseType)
        {
            FieldInfo f = t.GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly);
            if (f != null) return (T)f.GetValue(target);
        }
        throw new ArgumentException(target.GetType().Name + " has no field " + field);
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
