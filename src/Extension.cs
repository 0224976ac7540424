/*
 * Helper extensions that pick a random float from an "a~b" string and provide coroutine bodies
 * that wait a number of seconds.
 */
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine;
using Rand = UnityEngine.Random;

public static class Extension
{
    public static float Random(this string a2b)
    {
        // For example, "0~5" splits into "0" and "5" and yields a value in [0, 5], both ends
        // included; a string without "~" fails at range[1].
        var range = Regex.Split(a2b, "~");
        float a = float.Parse(range[0].Trim());
        float b = float.Parse(range[1].Trim());
        return Rand.Range(a, b);
    }

    public static IEnumerator After(this System.Action act, float after)
    {
        // WaitForSeconds uses scaled time, so it stalls while Time.timeScale is 0; the iterator
        // must be started with StartCoroutine.
        yield return new WaitForSeconds(after);
        act.Invoke();
    }

    public static void DestroyAfter(this MonoBehaviour mono, float after)
    {
        // The coroutine runs on mono, so it ends if mono's GameObject is destroyed or deactivated.
        mono.StartCoroutine(IEDestroy(mono, after));
    }

    static IEnumerator IEDestroy(MonoBehaviour target, float after)
    {
        yield return new WaitForSeconds(after);
    }
}
