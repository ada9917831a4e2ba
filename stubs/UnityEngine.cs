// A stand-in for the Unity engine: only the members that the scripts in src/ call, so that they
// build and run outside Unity. The host that plays the player (the example, a test) sets the
// platform and the frame count.
namespace UnityEngine
{
    public enum RuntimePlatform
    {
        OSXEditor,
        WindowsEditor,
        IPhonePlayer
    }

    /// <summary>
    /// A script component; the host calls its Start and Update by name, as Unity does.
    /// </summary>
    public class MonoBehaviour
    {
    }

    public static class Application
    {
        /// <summary>
        /// The platform the player runs on; starts as an editor platform.
        /// </summary>
        public static RuntimePlatform platform { get; set; } = RuntimePlatform.OSXEditor;
    }

    public static class Debug
    {
        /// <summary>
        /// Writes the message as one line on standard output.
        /// </summary>
        public static void Log(string message)
        {
            System.Console.WriteLine(message);
        }
    }

    public static class Time
    {
        /// <summary>
        /// The number of the frame being played, set by the host each frame.
        /// </summary>
        public static int frameCount { get; set; }
    }
}
