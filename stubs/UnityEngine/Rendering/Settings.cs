// Stand-in for the Unity engine (a host that is not rebuilt): SystemInfo (the host machine's figures), QualitySettings and LightmapSettings, which keep what is set on them, and RenderSettings, which the Lua side reaches by name only.
using System;

namespace UnityEngine
{
    public enum BatteryStatus { Unknown = 0, Charging = 1, Discharging = 2, NotCharging = 3, Full = 4 }
    public enum ShadowQuality { Disable = 0, HardOnly = 1, All = 2 }

    public static class SystemInfo
    {
        public static string deviceModel { get { return Environment.MachineName; } }
        public static bool supportsImageEffects { get { return true; } }
        /// <summary>Battery figures the host may set (a desktop has none: -1, Unknown).</summary>
        public static float batteryLevel { get; set; } = -1f;
        public static BatteryStatus batteryStatus { get; set; } = BatteryStatus.Unknown;
    }

    public static class QualitySettings
    {
        static readonly string[] s_Names = { "Very Low", "Low", "Medium", "High", "Very High", "Ultra" };
        public static string[] names { get { return (string[])s_Names.Clone(); } }
        public static ShadowQuality shadows { get; set; } = ShadowQuality.All;
    }

    public static class RenderSettings
    {
    }

    public sealed class LightmapData
    {
    }

    public static class LightmapSettings
    {
        public static LightmapData[] lightmaps { get; set; } = new LightmapData[0];
    }
}
