// Stand-in for the Android framework: contexts, bundles, screen metrics. Not Android's code.
namespace Android.Content
{
    public abstract class Context
    {
        public Android.Content.Res.Resources Resources { get; } = new Android.Content.Res.Resources();
    }
}

namespace Android.Content.Res
{
    public class Resources
    {
        public Android.Util.DisplayMetrics DisplayMetrics { get; } = new Android.Util.DisplayMetrics();
    }
}

namespace Android.Content.PM
{
    public enum ScreenOrientation { Landscape = 0 }
}

namespace Android.Util
{
    /// <summary>A landscape screen of 1920 x 1080.</summary>
    public class DisplayMetrics
    {
        public int WidthPixels { get; } = 1920;
        public int HeightPixels { get; } = 1080;
    }
}

namespace Android.OS
{
    public class Bundle { }
}
