// Stand-in for the Android framework: views, view groups, widgets and the property animator.
// Not Android's code. Nothing is drawn: a view keeps its position, alpha, rotation and scale,
// and an animation sets its end values when it starts.
using System;
using System.Collections.Generic;

namespace Android.Views
{
    public class View
    {
        EventHandler click;
        internal ViewGroup Parent;
        internal float X, Y, Rotation, ScaleX = 1, ScaleY = 1;

        public int Id { get; set; }
        public float Alpha { get; internal set; } = 1;
        public bool Clickable { get; set; }

        /// <summary>Subscribing makes the view clickable, as on Android.</summary>
        public event EventHandler Click
        {
            add { click += value; Clickable = true; }
            remove { click -= value; }
        }

        /// <summary>A tap: raises Click only when the view is clickable.</summary>
        internal bool Tap()
        {
            if (!Clickable) return false;
            click?.Invoke(this, EventArgs.Empty);
            return true;
        }

        public float GetX() => X;
        public float GetY() => Y;

        public void BringToFront() => Parent?.ToFront(this);

        public ViewPropertyAnimator Animate() => new ViewPropertyAnimator(this);

        internal virtual View Find(int id) => Id == id ? this : null;
    }

    public class ViewGroup : View
    {
        internal readonly List<View> Children = new List<View>();

        public int ChildCount => Children.Count;

        public View GetChildAt(int index) => Children[index];

        internal void Add(View child)
        {
            child.Parent = this;
            Children.Add(child);
        }

        internal void ToFront(View child)
        {
            Children.Remove(child);
            Children.Add(child);
        }

        internal override View Find(int id)
        {
            if (Id == id) return this;
            foreach (View child in Children)
            {
                View found = child.Find(id);
                if (found != null) return found;
            }
            return null;
        }
    }

    /// <summary>Collects the end values; Start sets them at once, as there is no renderer.</summary>
    public class ViewPropertyAnimator
    {
        readonly View view;
        readonly List<Action<View>> changes = new List<Action<View>>();

        internal ViewPropertyAnimator(View view) { this.view = view; }

        ViewPropertyAnimator Change(Action<View> change)
        {
            changes.Add(change);
            return this;
        }

        public ViewPropertyAnimator Alpha(float value) => Change(v => v.Alpha = value);
        public ViewPropertyAnimator X(float value) => Change(v => v.X = value);
        public ViewPropertyAnimator Y(float value) => Change(v => v.Y = value);
        public ViewPropertyAnimator Rotation(float value) => Change(v => v.Rotation = value);
        public ViewPropertyAnimator ScaleXBy(float value) => Change(v => v.ScaleX += value);
        public ViewPropertyAnimator ScaleYBy(float value) => Change(v => v.ScaleY += value);
        public ViewPropertyAnimator SetDuration(long duration) => this;

        public void Start()
        {
            foreach (Action<View> change in changes) change(view);
        }
    }
}

namespace Android.Widget
{
    using Android.Views;

    public class TextView : View
    {
        public string Text { get; set; } = "";
    }

    public class ImageView : View
    {
        internal int Drawable;

        public void SetImageResource(int resId) => Drawable = resId;
    }

    public class LinearLayout : ViewGroup { }

    public class AbsoluteLayout : ViewGroup { }
}
