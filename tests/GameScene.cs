using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine stand-in is one static world: tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The shared scene helper of the tests: a fresh engine and fresh game statics, with the test's own
/// folders (PlayerPrefs, persistent data) holding its own copy of the built database.
/// </summary>
public static partial class GameScene
{
    public const string DatabaseName = "DataCSC_142.db";
    static List<(FieldInfo field, object value)> statics;
    static string root;

    /// <summary>Resets the engine and the game's static fields to their first values, and points the game at new folders (the last test's go).</summary>
    public static string Reset()
    {
        EngineHost.Reset();
        RestoreStatics();
        if (root != null && Directory.Exists(root)) Directory.Delete(root, true);
        root = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));
        EngineHost.SetPaths(Path.Combine(root, "data"), Path.Combine(root, "persistent"));
        string db = Path.Combine(AppContext.BaseDirectory, "Data", DatabaseName);
        if (File.Exists(db)) File.Copy(db, Path.Combine(Application.dataPath, DatabaseName));
        return root;
    }

    static void RestoreStatics()
    {
        if (statics == null)
        {
            statics = new List<(FieldInfo, object)>();
            foreach (Type t in typeof(Singleton<>).Assembly.GetTypes().Where(t => !t.ContainsGenericParameters))
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsLiteral && !f.IsInitOnly) statics.Add((f, Copy(f.GetValue(null))));
            return;
        }
        foreach (var (field, value) in statics) field.SetValue(null, Copy(value));
    }

    static object Copy(object value)
    {
        if (value is Array a) return a.Clone();
        if (value is IList || value is IDictionary) return Activator.CreateInstance(value.GetType(), value);
        return value;
    }
}
