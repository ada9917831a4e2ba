/*
 * Logs the title, message and button text joined by " || ", and on an iPhone player also passes
 * them to the native _ShowAlert function.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public static class AlertView
{
    [DllImport("__Internal")]
    private static extern void _ShowAlert(string title, string message, string buttonText);

    public static void ShowAlert(string title, string message, string buttonText)
    {
        Debug.Log(title + " || " + message + " || " + buttonText);
        if (Bluetooth.isIOS)
        {
            _ShowAlert(title, message, buttonText);
        }
    }
}
