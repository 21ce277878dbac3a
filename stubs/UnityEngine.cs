// A plain stand-in for the Unity engine, which can't be had here.
using System.Collections;
using System.Reflection;

namespace UnityEngine;

public class Object { public string name; }
public class Sprite : Object { }
public class AudioClip : Object { }
public class Transform { public Vector2 position; }
public class Component { public GameObject gameObject; }
public class SpriteRenderer : Component { public Sprite sprite; }

public class AudioSource : Component {
    public AudioClip clip;
    public void Play() => Console.WriteLine("plays " + clip.name);
}

public class GameObject : Object {
    public static List<GameObject> scene = new();
    public List<Component> components = new();
    public Transform transform = new();
    public bool activeSelf = true;
    public GameObject(string name) { this.name = name; scene.Add(this); }
    public void SetActive(bool value) => activeSelf = value;

    public T AddComponent<T>() where T : Component, new() {
        components.Add(new T { gameObject = this });
        return (T)components[^1];
    }
}

public class MonoBehaviour : Component {
    bool started;
    Dictionary<IEnumerator, float> waits = new();
    public static void print(object message) => Console.WriteLine(message);
    public T[] GetComponents<T>() => gameObject.components.OfType<T>().ToArray();

    public static GameObject Instantiate(GameObject original) =>
        new(original.name + "(Clone)") { transform = { position = original.transform.position } };

    public void StartCoroutine(IEnumerator routine) {
        if (routine.MoveNext()) waits[routine] = (routine.Current as WaitForSeconds)?.seconds ?? 0;
        else waits.Remove(routine);
    }

    void Call(string method) => GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, null);

    public static void Frame() {
        // Unlike Unity, this stub runs Start and Update on behaviours of inactive objects too.
        foreach (var behaviour in GameObject.scene.SelectMany(o => o.components).OfType<MonoBehaviour>().ToList()) {
            var waiting = behaviour.waits.Keys.ToList();
            if (!behaviour.started) behaviour.Call("Start");
            behaviour.started = true;
            behaviour.Call("Update");
            foreach (var routine in waiting)
                if ((behaviour.waits[routine] -= Time.deltaTime) <= 0) behaviour.StartCoroutine(routine);
        }
        Input.keys.Clear();
    }
}

public record struct Vector2(float x, float y) {
    public static Vector2 MoveTowards(Vector2 current, Vector2 target, float maxDistanceDelta) {
        float dx = target.x - current.x, dy = target.y - current.y, t = maxDistanceDelta / MathF.Sqrt(dx * dx + dy * dy);
        return t >= 1 ? target : new(current.x + dx * t, current.y + dy * t);
    }
}

public static class Random { public static int Range(int min, int max) => System.Random.Shared.Next(min, max); }

public static class Time { public static float deltaTime; }
public enum KeyCode { Space = 32, R = 114 }

public static class Input { public static HashSet<KeyCode> keys = new(); public static bool GetKeyDown(KeyCode key) => keys.Contains(key); }

/// <summary>
/// This stub only records the index, which Example.Step acts on; Unity loads the level.
/// </summary>
public static class Application { public static int? levelToLoad; public static void LoadLevel(int index) => levelToLoad = index; }

public record WaitForSeconds(float seconds);
