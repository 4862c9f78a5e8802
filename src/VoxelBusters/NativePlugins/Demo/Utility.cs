/*
 * Requests a screenshot named Screenshot.png on Start, and combines that same file name with
 * Application.persistentDataPath to build a path.
 */
using System.IO;
using UnityEngine;

namespace VoxelBusters.NativePlugins.Demo
{
    public class Utility : MonoBehaviour
    {
        void Start()
        {
            Application.CaptureScreenshot("Screenshot.png");
        }

        public static string GetScreenshotPath()
        {
            return Path.Combine(Application.persistentDataPath, "Screenshot.png");
        }
    }
}
