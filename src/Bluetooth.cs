/*
 * Wraps native peer-connection functions so that each runs only on an iPhone player and does
 * nothing on any other platform.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public static class Bluetooth
{
    [DllImport("__Internal")]
    public static extern void _InitManager(string gameObject);

    [DllImport("__Internal")]
    public static extern void _FindDevices();

    [DllImport("__Internal")]
    public static extern void _SendMessageToPeer(string message);

    [DllImport("__Internal")]
    public static extern void _CloseConnection();

    /// <summary>
    /// The name string is passed unchanged to the native manager.
    /// </summary>
    public static void InitManager(string name)
    {
        if (isIOS)
        {
            _InitManager(name);
        }
    }

    public static void FindDevices()
    {
        if (isIOS)
        {
            _FindDevices();
        }
    }

    public static void SendMessageToPeer(string message)
    {
        if (isIOS)
        {
            _SendMessageToPeer(message);
        }
    }

    public static void CloseConnection()
    {
        if (isIOS)
        {
            _CloseConnection();
        }
    }

    public static bool isIOS
    {
        get
        {
            // Once the platform equals IPhonePlayer, it cannot also be either editor, so the
            // result is true only on an iPhone build.
            if (Application.platform == RuntimePlatform.IPhonePlayer && ((Application.platform != RuntimePlatform.OSXEditor) && (Application.platform != RuntimePlatform.WindowsEditor)))
            {
                return true;
            }
            return false;
        }
    }
}
