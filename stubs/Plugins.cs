// Stand-ins for the plugins and services src/ calls, which this machine can't have: RAIN's AI rig
// (its behaviour tree is not rebuilt: the host or a test sets "isattack" in its memory), the touch
// joystick (ETCJoystick), the minimap icon (bl_MiniMapItem) and the ad services (Unity Ads,
// Chartboost, AdMob), which show nothing and reach no network: they count what was shown.
using System.Collections.Generic;
using UnityEngine;

namespace RAIN.Core
{
    public class AIRig : MonoBehaviour
    {
        public AI AI { get; } = new AI();
    }

    public class AI
    {
        public WorkingMemory WorkingMemory { get; } = new WorkingMemory();
    }

    /// <summary>The AI's named values.</summary>
    public class WorkingMemory
    {
        readonly Dictionary<string, object> items = new Dictionary<string, object>();

        public T GetItem<T>(string name) => items.TryGetValue(name, out var value) ? (T)value : default;
        public void SetItem<T>(string name, T value) { items[name] = value; }
    }
}

namespace RAIN.Action
{
    // src/ imports this namespace and uses nothing from it; this type only lets the import compile.
    internal static class Placeholder { }
}

public class ETCJoystick : MonoBehaviour
{
    public ETCAxis axisY = new ETCAxis();
}

public class ETCAxis
{
    public float speed;
}

public class bl_MiniMapItem : MonoBehaviour
{
    public bool hidden;

    public void HideItem() { hidden = true; }
}

public class AdmobAds : MonoBehaviour
{
    /// <summary>Shows nothing: no ad network here.</summary>
    public void ShowInterstitial() { }
}

namespace ChartboostSDK
{
    public enum CBLocation { Default }

    public static class Chartboost
    {
        public static int interstitialsShown;

        public static void showInterstitial(CBLocation location) { interstitialsShown++; }
    }
}

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        /// <summary>No ad is ever ready unless a test or the host says so.</summary>
        public static bool ready;
        public static int shown;

        public static bool IsReady() => ready;
        public static void Show() { shown++; }
    }
}
