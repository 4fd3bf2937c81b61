using UnityEngine;

/// <summary>Lookups and waits that the tests share.</summary>
static class Play
{
    public static T Find<T>() where T : Object { return (T)Object.FindObjectOfType(typeof(T)); }

    /// <summary>Frames until done holds (25 s of frames at most).</summary>
    public static void Until(System.Func<bool> done)
    {
        for (int i = 0; i < 1500 && !done(); i++) Host.Frame();
    }
}
