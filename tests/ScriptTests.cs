/*
 * Tests the scripts by playing the Unity player's part. The constructor resets the platform and
 * sets a handler that records the search result. Play sets the frame count and calls the private
 * Update through reflection, and the tests call the static search and broadcast methods between
 * frames. The scripts' state is static and shared, so tests run one at a time. RunExample starts
 * the built example as its own process, so its printed lines can be checked for each platform.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Reflection;
using UnityEngine;
using Xunit;

// The scripts keep static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class ScriptTests
{
    /// <summary>
    /// xUnit builds a new ScriptTests for each test, so each test gets a fresh component and a null
    /// received.
    /// </summary>
    private readonly Broadcast broadcast = new Broadcast();
    private string received;

    public ScriptTests()
    {
        Application.platform = RuntimePlatform.OSXEditor;
        // received stays null until a search reports a host; the tests assert on it after each
        // frame.
        Broadcast.resultReceived = result => received = result;
    }

    /// <summary>
    /// Plays one frame: sets the frame count and calls the component's Update by name, as Unity does.
    /// </summary>
    private void Play(int frame)
    {
        // The frame number is set directly rather than incremented, so a test can jump from 19 to
        // 20 or straight to 40.
        Time.frameCount = frame;
        typeof(Broadcast).GetMethod("Update", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(broadcast, null);
    }

    [Fact]
    public void SearchOffIOSEndsWithLocalhostOnTheTwentiethFrame()
    {
        Broadcast.StartSearching();
        // Off iOS, frame 19 is one short of the twentieth frame that ends the search.
        Play(19);
        Assert.True(Broadcast.isSearching);
        Assert.Null(received);
        Play(20);
        Assert.False(Broadcast.isSearching);
        Assert.Equal("localhost", received);
    }

    [Fact]
    public void SearchOnIOSGoesOnUntilABroadcastRuns()
    {
        // This overrides the constructor's editor platform for this test only.
        Application.platform = RuntimePlatform.IPhonePlayer;
        Broadcast.StartSearching();
        Play(20);
        Assert.True(Broadcast.isSearching);
        Assert.Null(received);
        Broadcast.StartBroadcast();
        Play(40);
        Broadcast.StopBroadcast();
        Assert.False(Broadcast.isSearching);
        Assert.Equal(Dns.GetHostName(), Broadcast.resultURI);
        Assert.Equal(Dns.GetHostName(), received);
    }

    [Fact]
    public void BroadcastSetsAndClearsTheFlag()
    {
        Broadcast.StartBroadcast();
        Assert.True(Broadcast.isBroadcasting);
        Broadcast.StopBroadcast();
        Assert.False(Broadcast.isBroadcasting);
    }

    [Fact]
    public void AlertIsLogged()
    {
        var output = new StringWriter();
        // Captures console output so the alert line can be compared exactly, trailing newline
        // included.
        Console.SetOut(output);
        AlertView.ShowAlert("Lobby", "ready to play", "OK");
        Assert.Equal("Lobby || ready to play || OK" + Environment.NewLine, output.ToString());
    }

    /// <summary>
    /// Runs the built example as the README does and returns what it prints.
    /// </summary>
    private static string RunExample(string platform)
    {
        string example = Path.Combine(AppContext.BaseDirectory, "example.dll");
        using Process process = Process.Start(new ProcessStartInfo("dotnet", new[] { example, platform, "Lobby", "ready to play" }) { RedirectStandardOutput = true });
        // Output is read to the end before waiting for exit; a full pipe could otherwise stall the
        // child.
        string output = process.StandardOutput.ReadToEnd();
        process.WaitForExit();
        Assert.Equal(0, process.ExitCode);
        return output;
    }

    [Fact]
    public void ExampleReachesTheNativeSideOnlyOnIOS()
    {
        string player = RunExample("IPhonePlayer");
        Assert.Contains("_InitManager(Lobby)", player);
        Assert.Contains("_SendMessageToPeer(ready to play)", player);
        Assert.Contains("_ShowAlert(Lobby, ready to play, OK)", player);
        Assert.Contains("_RateApp()", player);

        string editor = RunExample("WindowsEditor");
        // Prepending a newline in the next check also catches a native line at the very start of
        // the output.
        Assert.Contains("Lobby || ready to play || OK", editor);
        // Every native line starts with its function's name.
        Assert.DoesNotContain("\n_", "\n" + editor);
    }
}
