using System.IO;
using Java.Security;
using Android.App;
using Android.Content;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Media;
using Android.Views.Animations;
using Android.Widget;
using Android.Support.V7.App;
using Android.Graphics;
using Android.Util;
using AlertDialog = Android.App.AlertDialog;

namespace BirdWatch
{
    //Static class containing globally used variables & background music controls
    public static class MyValues
    {
        /// <summary>
        /// Global settings shared across screens. MyChar starts at 1 and the others start at 0.
        /// Their meaning comes from the callers that read them.
        /// </summary>
        public static int MyChar = 1;
        public static int MyVolume = 0;
        public static int MyLanguage = 0;
        public static int MyDiff = 0;
        public static int loadsettings = 0;
        static MediaPlayer player;

        /// <summary>
        /// Creates a new player on every call and overwrites the field. Calling it twice leaves the
        /// first track playing with no reference left to stop it.
        /// </summary>
        public static bool StartMedia(Context mycon)
        {
            player = MediaPlayer.Create(mycon, Resource.Raw.veryepic);
            player.Start();
            return true;
        }

        /// <summary>
        /// Throws if StartMedia has not run first, because the player is still null. The player is
        /// stopped and released, and the context argument is not used.
        /// </summary>
        public static bool StopMedia(Context mycon)
        {
            player.Stop();
            player.Release();
            return true;
        }


    }




}
