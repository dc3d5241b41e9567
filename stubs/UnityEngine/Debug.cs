// Stand-in for the Unity engine's Debug (log to stderr) and SystemInfo (read from this machine); a plain stand-in, not the engine itself.
using System;
using System.IO;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
        public static void LogError(object message) => Console.Error.WriteLine("Error: " + message);
        public static void LogException(Exception exception) => Console.Error.WriteLine("Exception: " + exception);
    }

    public static class SystemInfo
    {
        public static int processorCount => Environment.ProcessorCount;
        // No graphics device is driven here: the shader level is unknown (0) and the fill rate is not reported (-1, as the engine does).
        public static int graphicsShaderLevel => 0;
        public static int graphicsPixelFillrate => -1;
        // Video memory in MB when the kernel reports it (/sys/class/drm), else 0.
        public static int graphicsMemorySize
        {
            get
            {
                try
                {
                    foreach (string d in Directory.GetDirectories("/sys/class/drm", "card*"))
                    {
                        string f = Path.Combine(d, "device", "mem_info_vram_total");
                        if (File.Exists(f)) return (int)(long.Parse(File.ReadAllText(f).Trim()) / (1024 * 1024));
                    }
                }
                catch (IOException) { }
                catch (UnauthorizedAccessException) { }
                return 0;
            }
        }
    }
}
