/*
 * Holds a mutable integer X and Y position together with an angle Deg in degrees; the constructor
 * sets all three, and each can be changed later through its setter.
 */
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
    //Simple int point with a rotation in degrees.
    public class MyPoint
    {
        public int X { get; set; }
        public int Y { get; set; }
        public int Deg { get; set; }
        public MyPoint(int x, int y, int deg)
        {
            X = x;
            Y = y;
            Deg = deg;
        }
    }




}
