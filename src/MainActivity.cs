/*
 * Builds the game's menu screen. OnCreate looks up the views and gives each one a click handler
 * that writes one setting into the static MyValues and then calls ShowSettings. ShowSettings
 * redraws the labels and alphas from MyValues, so the screen follows every change. Sound also
 * starts or stops the background music, and Play opens the first level with a slide transition.
 */
using System;
using Android.App;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Widget;

namespace BirdWatch
{
    /// <summary>
    /// The menu: sets the language, the character, sound and the timed mode in MyValues, and Play
    /// opens the first level. A setting's chosen value is shown at full alpha, the others dimmed.
    /// </summary>
    [Activity(Label = "BirdWatch", MainLauncher = true, Theme = "@style/Theme.AppCompat.Light.NoActionBar", ScreenOrientation = ScreenOrientation.Landscape)]
    public class MainActivity : AppCompatActivity
    {
        TextView PlayTXT, BoyTXT, GirlTXT, SoundTXT, TimedTXT;
        TextView[] LanguageTXT;

        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_main);

            PlayTXT = FindViewById<TextView>(Resource.Id.PlayTXT);
            BoyTXT = FindViewById<TextView>(Resource.Id.BoyTXT);
            GirlTXT = FindViewById<TextView>(Resource.Id.GirlTXT);
            SoundTXT = FindViewById<TextView>(Resource.Id.SoundTXT);
            TimedTXT = FindViewById<TextView>(Resource.Id.TimedTXT);
            // In MyLanguage order: 0 English, 1 Greek, 2 Romanian, 3 Italian.
            LanguageTXT = new[]
            {
                FindViewById<TextView>(Resource.Id.EnglishTXT),
                FindViewById<TextView>(Resource.Id.GreekTXT),
                FindViewById<TextView>(Resource.Id.RomanianTXT),
                FindViewById<TextView>(Resource.Id.ItalianTXT)
            };
            string[] LanguageNames = { "English", "Ελληνικά", "Română", "Italiano" };
            for (int language = 0; language < LanguageTXT.Length; language++)
            {
                // Copies the loop index because every lambda would otherwise capture the one
                // shared loop variable, which ends at 4. Each language click would then store 4,
                // and ShowSettings would index past its four-entry arrays.
                int chosen = language;
                // Each name is written in its own language and never changes, so ShowSettings
                // leaves these texts alone.
                LanguageTXT[language].Text = LanguageNames[language];
                LanguageTXT[language].Click += (sender, e) => { MyValues.MyLanguage = chosen; ShowSettings(); };
            }

            BoyTXT.Click += (sender, e) => { MyValues.MyChar = 1; ShowSettings(); };
            GirlTXT.Click += (sender, e) => { MyValues.MyChar = 2; ShowSettings(); };
            SoundTXT.Click += SoundTXT_Click;
            // A toggle: 1 becomes 0, and any other value, 0 included, becomes 1.
            TimedTXT.Click += (sender, e) => { MyValues.MyDiff = MyValues.MyDiff == 1 ? 0 : 1; ShowSettings(); };
            PlayTXT.Click += PlayTXT_Click;

            // Runs after all handlers are attached, so a menu opened again shows the values that
            // MyValues already holds, such as a language chosen earlier.
            ShowSettings();
        }

        /// <summary>
        /// Sound on starts the background music and off stops it; the levels play their effects
        /// only while MyVolume is 1.
        /// </summary>
        private void SoundTXT_Click(object sender, EventArgs e)
        {
            // Only 1 counts as on, so any other value switches to 1 and starts the music.
            if (MyValues.MyVolume == 1)
            {
                MyValues.MyVolume = 0;
                MyValues.StopMedia(this);
            }
            else
            {
                MyValues.MyVolume = 1;
                MyValues.StartMedia(this);
            }
            ShowSettings();
        }

        private void PlayTXT_Click(object sender, EventArgs e)
        {
            StartActivity(typeof(Level1bw1));
            OverridePendingTransition(Resource.Animation.slideRight_in, Resource.Animation.slideRight_out);
        }

        /// <summary>
        /// Writes the labels in the chosen language and brings each setting's current value to
        /// full alpha.
        /// </summary>
        private void ShowSettings()
        {
            int lang = MyValues.MyLanguage;
            // Each array has one label per language, in LanguageTXT order, indexed by MyLanguage.
            // A value outside 0 to 3 throws IndexOutOfRangeException.
            PlayTXT.Text = new[] { "Play!", "Παίξε!", "Joacă!", "Gioca!" }[lang];
            BoyTXT.Text = new[] { "Boy", "Αγόρι", "Băiat", "Ragazzo" }[lang];
            GirlTXT.Text = new[] { "Girl", "Κορίτσι", "Fată", "Ragazza" }[lang];
            SoundTXT.Text = new[] { "Sound", "Ήχος", "Sunet", "Suono" }[lang];
            TimedTXT.Text = new[] { "Timed mode", "Με χρόνο", "Cu timp", "A tempo" }[lang];

            for (int language = 0; language < LanguageTXT.Length; language++)
            {
                Mark(LanguageTXT[language], language == lang);
            }
            // MyChar 1 brightens Boy and 2 brightens Girl. Any other value leaves both dimmed.
            Mark(BoyTXT, MyValues.MyChar == 1);
            Mark(GirlTXT, MyValues.MyChar == 2);
            Mark(SoundTXT, MyValues.MyVolume == 1);
            Mark(TimedTXT, MyValues.MyDiff == 1);
        }

        private void Mark(TextView setting, bool chosen)
        {
            // A chosen setting animates to alpha 1 and any other to 0.5, over 200 ms.
            setting.Animate().Alpha(chosen ? 1 : 0.5f).SetDuration(200).Start();
        }
    }
}
