using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in holds one world, so the tests play one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts on an empty world and builds its scene as the engine would hold it.</summary>
public abstract class Stage
{
    protected Stage() => Host.Reset();

    protected static GameObject Thing(string name, string tag = "Untagged", float x = 0, float y = 0, float z = 0)
    {
        GameObject thing = new GameObject(name) { tag = tag };
        thing.transform.position = new Vector3(x, y, z);
        thing.AddComponent<Collider>();
        return thing;
    }

    // Contacts from objects tagged as named.
    protected static void Hit(GameObject target, params string[] tags)
    {
        foreach (string tag in tags) Host.Touch(target, Thing(tag, tag));
    }

    protected static GameObject Player() => Thing("Player", "Player");

    // A component on its own object, its unset Inspector fields filled with blank objects, clips,
    // textures and styles named after the field.
    protected static T Add<T>(GameObject on = null) where T : MonoBehaviour, new()
    {
        T script = (on ?? Thing(typeof(T).Name)).AddComponent<T>();
        script.gameObject.AddComponent<AudioSource>();
        foreach (var field in typeof(T).GetFields().Where(f => f.GetValue(script) == null))
        {
            System.Type type = field.FieldType;
            object value = type == typeof(GameObject) ? new GameObject(field.Name)
                : type == typeof(GUIStyle) ? new GUIStyle { name = field.Name }
                : typeof(Component).IsAssignableFrom(type) ? Part(type, new GameObject(field.Name))
                : typeof(Object).IsAssignableFrom(type) ? System.Activator.CreateInstance(type) : null;
            if (value is Object named && !(value is Component)) named.name = field.Name;
            if (value != null) field.SetValue(script, value);
        }
        return script;
    }

    // The same, on a trigger area.
    protected static T Area<T>() where T : MonoBehaviour, new()
    {
        T script = Add<T>();
        script.collider.isTrigger = true;
        return script;
    }

    static object Part(System.Type type, GameObject on) => type == typeof(Transform) ? on.transform
        : typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(type).Invoke(on, null);

    // A gun at the origin looking along z, with the scene objects it finds by name.
    protected static T Armed<T>() where T : MonoBehaviour, new()
    {
        T gun = Add<T>();
        foreach (string name in new[] { "ak", "RPGgun", "AxeGun", "AxeNew" })
            (GameObject.Find(name) ?? new GameObject(name)).AddComponent<Animation>();
        foreach (string name in new[] { "grenadeSpawnPoint", "C-4SpawnPoint", "RPGSpawnPoint" }) new GameObject(name);
        ((GameObject)typeof(T).GetField("C4Detonator")?.GetValue(gun))?.AddComponent<Animation>();
        foreach (string name in new[] { "GrenadePrefab", "C4Prefab", "RPGPrefab" })
        {
            GameObject prefab = ((Transform)typeof(T).GetField(name)?.GetValue(gun))?.gameObject;
            prefab?.AddComponent<Rigidbody>();
            if (prefab != null) Host.Prefab(prefab);
        }
        return gun;
    }

    protected static void Run(float seconds, float frame = 0.1f)
    {
        for (int i = 0; i < System.Math.Round(seconds / frame); i++) Host.Frame(frame);
    }

    protected static bool Shows(string text) => Host.Drawn.Any(d => d.text == text);

    // Held for one frame.
    protected static void Press(KeyCode key)
    {
        Input.Hold(key);
        Host.Frame(0.1f);
        Input.LetGo(key);
    }

    protected static void Tap(KeyCode key)
    {
        Input.Hold(key);
        Input.LetGo(key);
    }
}
