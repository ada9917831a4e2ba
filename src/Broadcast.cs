/*
 * Keeps broadcast and search state in static flags and forwards start and stop calls to native
 * functions on an iPhone player. While isSearching is set, a Broadcast instance's Update calls
 * GetResult every 20th frame. A result other than "_" is stored in resultURI, ends the search and
 * is passed to resultReceived. On any other platform the first poll ends the search and reports
 * "localhost". Polling needs a Broadcast instance in the scene.
 */
using System.Runtime.InteropServices;
using UnityEngine;

public class Broadcast : MonoBehaviour
{
    public static bool isBroadcasting;
    public static bool isSearching;
    public static string resultURI;
    public static ResultDelegate resultReceived;

    [DllImport("__Internal")]
    private static extern void _StartSearching();

    [DllImport("__Internal")]
    private static extern void _StopSearching();

    [DllImport("__Internal")]
    private static extern void _StartBroadcast();

    [DllImport("__Internal")]
    private static extern void _StopBroadcast();

    [DllImport("__Internal")]
    private static extern string _GetResult();

    private void Start()
    {
    }

    public static void StartBroadcast()
    {
        if ((Application.platform != RuntimePlatform.OSXEditor) && (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            _StartBroadcast();
        }
        // The flag is set even when the native call is skipped, so code running off-device still
        // sees broadcasting as on.
        isBroadcasting = true;
        Debug.Log("StartBroadcast");
    }

    public static void StopBroadcast()
    {
        if ((Application.platform != RuntimePlatform.OSXEditor) && (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            _StopBroadcast();
        }
        isBroadcasting = false;
        Debug.Log("StopBroadcast");
    }

    public static void StartSearching()
    {
        if ((Application.platform != RuntimePlatform.OSXEditor) && (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            _StartSearching();
        }
        Debug.Log("StartSearching");
        isSearching = true;
    }

    public static void StopSearching()
    {
        if ((Application.platform != RuntimePlatform.OSXEditor) && (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            _StopSearching();
        }
        isSearching = false;
    }

    private void GetResult()
    {
        // "_" marks that no result has arrived yet, and a native return equal to it is ignored.
        string result = "_";
        if ((Application.platform != RuntimePlatform.OSXEditor) && (Application.platform == RuntimePlatform.IPhonePlayer))
        {
            result = _GetResult();
            if (result != "_")
            {
                resultURI = result;
                isSearching = false;
                // resultReceived is invoked without a null check, so it must be assigned before a
                // search can produce a result.
                resultReceived(resultURI);
            }
        }
        else
        {
            isSearching = false;
            resultReceived("localhost");
        }
        Debug.Log("Getresult " + result);
    }

    private void Update()
    {
        // Polls only when frameCount is a multiple of 20, such as frames 20, 40 and 60.
        if (isSearching && (Time.frameCount % 20) == 0)
        {
            GetResult();
        }
    }

    public delegate void ResultDelegate(string result);
}
