// Stand-in for the Unity engine: only what the project's code calls.
global using Vector3 = System.Numerics.Vector3;
using System.Reflection;

namespace UnityEngine;

// Unity's names on System.Numerics.
public static class Vector3Extensions
{
    extension(Vector3 vector)
    {
        public static Vector3 up => Vector3.UnitY;
        public float magnitude => vector.Length();
        public Vector3 normalized => Vector3.Normalize(vector);
    }
}

public struct Quaternion { public Vector3 forward; public void SetLookRotation(Vector3 view, Vector3 up) => forward = view; }

public class Transform { public Vector3 position; public Quaternion rotation; }

public class MonoBehaviour
{
    public Transform transform = new();
    public List<object> components = new(); // attached by the host
    public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
    /// <summary>
    /// Unity sends the message to every MonoBehaviour on the object, but this stub invokes only
    /// this object's method and throws if there is none.
    /// </summary>
    public void SendMessage(string name) =>
        GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke(this, null);
}

public class Animator { public string trigger; public void SetTrigger(string name) => trigger = name; }

public class ParticleSystem { public int emitted; public void Emit(int count) => emitted += count; }

/// <summary>
/// Writable here, unlike Unity's read-only value.
/// </summary>
public static class Time { public static float deltaTime; }

public enum Color { blue, black }

public static class Debug
{
    public static List<(Vector3, Vector3, Color)> lines = new();
    public static void DrawLine(Vector3 start, Vector3 end, Color color) => lines.Add((start, end, color));
}

public static class Random { }
