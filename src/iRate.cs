/*
 * Asks the native _RateApp function for an app rating, only on an iPhone player.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public static class iRate
{
    [DllImport("__Internal")]
    private static extern void _RateApp();

    public static void RateApp()
    {
        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _RateApp();
        }
    }
}
