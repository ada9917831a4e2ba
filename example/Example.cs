using System;
using System.Reflection;
using UnityEngine;

/// <summary>
/// Plays the Unity player's part and a game's calls: example PLATFORM NAME MESSAGE, where PLATFORM
/// is IPhonePlayer, OSXEditor or WindowsEditor.
/// </summary>
public static class Example
{
    private static readonly Broadcast broadcast = new Broadcast();

    public static void Main(string[] args)
    {
        Application.platform = Enum.Parse<RuntimePlatform>(args[0]);
        Call("Start");

        Broadcast.resultReceived = result => Console.WriteLine("Host found: " + result);
        Broadcast.StartSearching();
        PlayFrames(20);
        Broadcast.StartBroadcast();
        while (Broadcast.isSearching)
        {
            PlayFrames(1);
        }
        Broadcast.StopSearching();
        Broadcast.StopBroadcast();

        Bluetooth.InitManager(args[1]);
        Bluetooth.FindDevices();
        Bluetooth.SendMessageToPeer(args[2]);
        Bluetooth.CloseConnection();

        AlertView.ShowAlert(args[1], args[2], "OK");
        iRate.RateApp();
    }

    /// <summary>
    /// Sets the frame count and calls Update once a frame, as Unity does.
    /// </summary>
    private static void PlayFrames(int count)
    {
        for (int i = 0; i < count; i++)
        {
            Time.frameCount++;
            Call("Update");
        }
    }

    /// <summary>
    /// Calls one of the component's private methods by name, as Unity does.
    /// </summary>
    private static void Call(string name)
    {
        typeof(Broadcast).GetMethod(name, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(broadcast, null);
    }
}
