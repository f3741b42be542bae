// Stand-in for the Android framework: the namespaces that the game only names in a `using`,
// each with one empty type. Not Android's code.
namespace Android.Runtime { public class JNIEnv { } }
namespace Android.Graphics { public class Bitmap { } }
namespace Android.Provider { public class Settings { } }
namespace Android.Hardware { public class Camera { } }
namespace Android.Views.Animations { public class Animation { } }
namespace Java.IO { public class File { } }
namespace Java.Security { public class KeyStore { } }
namespace Android.App { public class AlertDialog { } }
