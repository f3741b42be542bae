/*
 * Runs one bird-spotting round on a landscape screen. Five bird images are shown, the player taps
 * one, and a character image walks and turns toward it; when the walk ends, the tap is judged
 * correct or wrong. Sequencing is done with System.Timers.Timer fields whose Elapsed handlers run
 * off the UI thread, so view changes are posted through RunOnUiThread, and shared counters and
 * flags carry state from one handler to the next. An intro chain driven by StartTimer reveals the
 * scene, and BusyMoving blocks taps while a walk and its result message play. Finding the three
 * birds wired as correct (_Bird2, _Bird4, _Bird5) leads to an end message and a Continue button
 * that opens Level2bw2; when MyValues.MyDiff is 1, a countdown that reaches zero shows a retry
 * button that reopens this screen instead.
 */
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Support.V7.App;
using Android.Runtime;
using Android.Widget;
using Android.Views;
using Android.Media;
using Android.Graphics;
using Android.Provider;
using Java.IO;
using System;
using Xamarin.Essentials;

namespace BirdWatch
{
    /// <summary>
    /// NoHistory drops this activity from the back stack once the user leaves it, so the
    /// StartActivity calls below do not leave it to return to with Back.
    /// </summary>
    [Activity(Label = "level2bw1", Theme = "@style/Theme.AppCompat.Light.NoActionBar", NoHistory = true, ScreenOrientation = ScreenOrientation.Landscape)]
    public class Level2bw1 : Activity
    {
        /// <summary>
        /// These layout containers are only raised in z-order at various points, so that what they
        /// hold draws above the scene.
        /// </summary>
        private LinearLayout LLInst, LLTryAgain, LLContinue, LLCorrect;
        private TextView ContinueTXT, InstText, _LevelTextC, _TakePhotosText;
        /// <summary>
        /// Only _Bird2, _Bird4 and _Bird5 pass true as the correct flag to BirdClick; _Bird1 and
        /// _Bird3 pass false. _ToHide1 to _ToHide11 are faded and layered with the scene but get no
        /// click handler. _correctbird is the overlay shown after a correct find, and _BirdToSpot2
        /// is the image shown with the prompt text.
        /// </summary>
        private ImageView _ToHide1, _ToHide2, _ToHide3, _ToHide4, _ToHide5, _ToHide6, _ToHide7, _ToHide8, _ToHide9, _ToHide10, _ToHide11, _Bird1, _Bird2, _Bird3, _Bird4, _Bird5, _mainchar, _BirdToSpot2, _correctbird;
        private TextView _EndLevelText, TimerWithInst;

        private System.Timers.Timer ChangeTextBirdTimer = new System.Timers.Timer();
        /// <summary>
        /// TimerCounter selects the intro step (1 to 3) in StartTimer_Elapsed, and PipeCounter
        /// cycles 1 to 4 through the character frames. BirdGlowCounter flips between 1 and 2.
        /// BirdClicked holds the number of the last bird tapped while idle (0 before any tap), and
        /// RepeatedBird records which wrong bird was tapped twice in a row.
        /// </summary>
        private int TimerCounter = 1, PipeCounter = 1, BirdGlowCounter = 1, BirdClicked = 0, RepeatedBird = 0;
        /// <summary>
        /// Set only when the countdown runs out; ContinueTXT_Click then reopens this level instead
        /// of moving on.
        /// </summary>
        private bool RestartLevel = false;
        /// <summary>
        /// Countdown in seconds, used only when MyValues.MyDiff is 1. From 189, TimeTick reaches 0
        /// on its 189th tick and shows the retry screen on the 190th, about 190 seconds after
        /// OnCreate enables it, intro included.
        /// </summary>
        private int SecondsRemaining = 189;
        private System.Timers.Timer scaleTimer = new System.Timers.Timer();
        private System.Timers.Timer Level2Timer = new System.Timers.Timer();
        private System.Timers.Timer inttimer = new System.Timers.Timer();
        private System.Timers.Timer BirdAnimationTimer = new System.Timers.Timer();
        private System.Timers.Timer TimeTick = new System.Timers.Timer();
        private System.Timers.Timer StartLevel2 = new System.Timers.Timer();
        private System.Timers.Timer StartTimer = new System.Timers.Timer();
        private System.Timers.Timer GameTimer = new System.Timers.Timer();
        private System.Timers.Timer HideTimer = new System.Timers.Timer();
        private System.Timers.Timer HideCorrect = new System.Timers.Timer();
        private System.Timers.Timer MoveMainChar = new System.Timers.Timer();
        private System.Timers.Timer PipeTimer = new System.Timers.Timer();
        private System.Timers.Timer BlinkSearching = new System.Timers.Timer();
        private System.Timers.Timer HideWrong = new System.Timers.Timer();
        private System.Timers.Timer HideMessageOnBird = new System.Timers.Timer();
        /// <summary>
        /// Incremented once per finished walk to a correct bird, and the level ends when it equals
        /// 3. Each correct bird's Click handler is removed after it is found, so three finds need
        /// three different birds.
        /// </summary>
        private int CorrectBirdsFound = 0;
        /// <summary>
        /// True from the start of a walk until HideWrong_Elapsed or HideCorrect_Elapsed finishes
        /// its message. While it is set, taps neither change BirdClicked nor start a new walk.
        /// </summary>
        private bool BusyMoving = false;
        /// <summary>
        /// Stops the timers before leaving so that none posts work onto this screen afterwards,
        /// then opens MainActivity with the left/right slide animation pair. base.OnBackPressed is
        /// not called, so this StartActivity is the only way back.
        /// </summary>
        public override void OnBackPressed()
        {
            StopAllTimers();
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(Resource.Animation.animationleft, Resource.Animation.animationright);
        }
        /// <summary>
        /// Stops every timer of this screen, so that none of them fires on it once it is left or
        /// its time has run out.
        /// </summary>
        private void StopAllTimers()
        {
            foreach (var timer in new[] { ChangeTextBirdTimer, scaleTimer, Level2Timer, inttimer, BirdAnimationTimer, TimeTick, StartLevel2,
                StartTimer, GameTimer, HideTimer, HideCorrect, MoveMainChar, PipeTimer, BlinkSearching, HideWrong, HideMessageOnBird })
            {
                timer.Stop();
            }
        }
        /// <summary>
        /// Configures every timer, looks up the views, wires the bird taps and then starts the
        /// intro. inttimer (14 s), ChangeTextBirdTimer (10 s), scaleTimer (200 ms) and the
        /// repeating PipeTimer run from here. StartTimer is enabled only after HideAllAtStart, and
        /// TimeTick only through StartTimerIf1.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.activity_level2bw1);

            // This is a one-shot at 14 s, and intro step 3 fades InstText in at about 8.75 s (1.25
            // + 5 + 2.5). The instruction therefore stays readable for a few seconds before this
            // timer fades it out.
            inttimer.Elapsed += Inttimer_Elapsed;
            inttimer.Interval = 14000;
            inttimer.AutoReset = false;
            inttimer.Enabled = true;

            //Bird animation timer
            BirdAnimationTimer.Elapsed += BirdAnimationTimer_Elapsed;
            BirdAnimationTimer.Interval = 500;
            BirdAnimationTimer.AutoReset = true;
            BirdAnimationTimer.Enabled = false;
            //Time Tick
            TimeTick.Elapsed += TimeTick_Elapsed;
            // Enabled later by StartTimerIf1, and only when MyValues.MyDiff is 1. Each tick lowers
            // SecondsRemaining and rewrites TimerWithInst.
            TimeTick.Interval = 1000;
            TimeTick.AutoReset = true;
            TimeTick.Enabled = false;
            //Scale Timer
            scaleTimer.Elapsed += ScaleTimer_Elapsed;
            // Each handler is attached before its timer is enabled, so no Elapsed is raised
            // without a handler.
            StartLevel2.Elapsed += StartLevel2_Elapsed;
            Level2Timer.Elapsed += Level2Timer_Elapsed;
            HideMessageOnBird.Elapsed += HideMessageOnBird_Elapsed;
            HideWrong.Elapsed += HideWrong_Elapsed;
            StartTimer.Elapsed += StartTimer_Elapsed;
            GameTimer.Elapsed += GameTimer_Elapsed;
            HideTimer.Elapsed += HideTimer_Elapsed;
            HideCorrect.Elapsed += HideCorrect_Elapsed;
            MoveMainChar.Elapsed += MoveMainChar_Elapsed;
            PipeTimer.Elapsed += PipeTimer_Elapsed;
            BlinkSearching.Elapsed += BlinkSearching_Elapsed;
            ChangeTextBirdTimer.Elapsed += ChangeTextBirdTimer_Elapsed;
            // A one-shot at 10 s, after intro step 2 has faded the first prompt out. From then on,
            // the prompt reappears after wrong taps with the retry wording and the tap image.
            ChangeTextBirdTimer.Interval = 10000;
            ChangeTextBirdTimer.AutoReset = false;
            ChangeTextBirdTimer.Enabled = true;


            StartLevel2.Enabled = false;
            // Delay between the end message and the Continue button; enabled by
            // Level2Timer_Elapsed.
            StartLevel2.Interval = 4000;
            StartLevel2.AutoReset = false;

            Level2Timer.Enabled = false;
            // Delay between the third correct find and LevelEnd; enabled by HideCorrect_Elapsed.
            Level2Timer.Interval = 2000;
            Level2Timer.AutoReset = false;

            HideMessageOnBird.Enabled = false;
            HideMessageOnBird.AutoReset = false;
            // How long the prompt stays after the same wrong bird is tapped twice in a row.
            HideMessageOnBird.Interval = 2000;

            // Fires once, 200 ms after creation. ToScale2 reads GetX and GetY of the laid-out
            // children at that point rather than during OnCreate.
            scaleTimer.Interval = 200;
            scaleTimer.AutoReset = false;
            scaleTimer.Enabled = true;

            HideWrong.Enabled = false;
            HideWrong.AutoReset = false;
            // Wrong-tap message time. HideWrong_Elapsed clears BusyMoving only after these 4 s, so
            // taps stay blocked that long after the character arrives.
            HideWrong.Interval = 4000;

            MoveMainChar.Enabled = false;
            MoveMainChar.AutoReset = false;
            // BirdClick replaces this with 3000 before every enable, to match its 3000 ms move
            // animation.
            MoveMainChar.Interval = 4500;

            // Repeats every 1250 ms from intro step 3 until LevelEnd, toggling BirdGlowCounter.
            BlinkSearching.Interval = 1250;
            BlinkSearching.AutoReset = true;
            BlinkSearching.Enabled = false;

            // The first intro step comes 1250 ms after the timer is enabled at the end of
            // OnCreate; later steps change the interval themselves.
            StartTimer.Interval = 1250;
            StartTimer.AutoReset = false;
            StartTimer.Enabled = false;
            StartTimer.Stop();


            GameTimer.Elapsed += GameTimer_Elapsed;
            GameTimer.Interval = 1750;
            GameTimer.AutoReset = false;
            GameTimer.Enabled = false;
            HideTimer.Enabled = false;

            HideTimer.Elapsed += HideTimer_Elapsed;
            HideTimer.Interval = 2500;
            HideTimer.AutoReset = false;

            HideCorrect.Elapsed += HideCorrect_Elapsed;
            // The correct-bird overlay stays on screen for these 4 s before the found bird is
            // removed.
            HideCorrect.Interval = 4000;
            HideCorrect.Enabled = false;

            // Character animation frame every 750 ms, running from creation until LevelEnd or
            // StopAllTimers; one four-frame cycle takes 3 s.
            PipeTimer.Interval = 750;
            PipeTimer.AutoReset = true;
            PipeTimer.Enabled = true;


            ContinueTXT = FindViewById<TextView>(Resource.Id.ContinueTXT);
            LLInst = FindViewById<LinearLayout>(Resource.Id.LLInst);
            LLTryAgain = FindViewById<LinearLayout>(Resource.Id.LLTryAgain);
            LLContinue = FindViewById<LinearLayout>(Resource.Id.LLContinue);
            LLCorrect = FindViewById<LinearLayout>(Resource.Id.LLCorrect);
            InstText = FindViewById<TextView>(Resource.Id.InstText);
            _LevelTextC = FindViewById<TextView>(Resource.Id._LevelTextC);
            _TakePhotosText = FindViewById<TextView>(Resource.Id._TakePhotosText);
            _ToHide1 = FindViewById<ImageView>(Resource.Id._ToHide1);
            _ToHide2 = FindViewById<ImageView>(Resource.Id._ToHide2);
            _ToHide3 = FindViewById<ImageView>(Resource.Id._ToHide3);
            _ToHide4 = FindViewById<ImageView>(Resource.Id._ToHide4);
            _ToHide5 = FindViewById<ImageView>(Resource.Id._ToHide5);
            _ToHide6 = FindViewById<ImageView>(Resource.Id._ToHide6);
            _ToHide7 = FindViewById<ImageView>(Resource.Id._ToHide7);
            _ToHide8 = FindViewById<ImageView>(Resource.Id._ToHide8);
            _ToHide9 = FindViewById<ImageView>(Resource.Id._ToHide9);
            _ToHide10 = FindViewById<ImageView>(Resource.Id._ToHide10);
            _ToHide11 = FindViewById<ImageView>(Resource.Id._ToHide11);
            _Bird1 = FindViewById<ImageView>(Resource.Id._Bird1);
            _Bird2 = FindViewById<ImageView>(Resource.Id._Bird2);
            _Bird3 = FindViewById<ImageView>(Resource.Id._Bird3);
            _Bird4 = FindViewById<ImageView>(Resource.Id._Bird4);
            _Bird5 = FindViewById<ImageView>(Resource.Id._Bird5);
            _mainchar = FindViewById<ImageView>(Resource.Id._mainchar);
            _correctbird = FindViewById<ImageView>(Resource.Id._correctbird);
            _EndLevelText = FindViewById<TextView>(Resource.Id._EndLevelText);
            _BirdToSpot2 = FindViewById<ImageView>(Resource.Id._BirdToSpot2);
            TimerWithInst = FindViewById<TextView>(Resource.Id.TimerWithInst);
            //bird click
            ContinueTXT.Click += ContinueTXT_Click;
            // The handlers of _Bird2, _Bird4 and _Bird5 are detached again in HideCorrect_Elapsed
            // once each is found.
            _Bird5.Click += _Bird5_Click;
            _Bird4.Click += _Bird4_Click;
            _Bird3.Click += _Bird3_Click;
            _Bird2.Click += _Bird2_Click;
            _Bird1.Click += _Bird1_Click;

            // Makes every view transparent before StartTimer begins fading parts in. Because
            // OnCreate runs on the UI thread, RunOnUiThread runs the lambda at once here.
            HideAllAtStart();
            StartTimer.Enabled = true;

            // For a MyLanguage value outside 0 to 3, no branch matches and the layout's own texts
            // stay.
            ChangeLang();

            StartTimerIf1();
        }
        /// <summary>
        /// Difficulty 1 gets a visible countdown through TimeTick, which also writes TimerWithInst
        /// each second. Any other difficulty gets a fixed instruction in TimerWithInst and no time
        /// limit.
        /// </summary>
        private void StartTimerIf1()
        {
            if (MyValues.MyDiff == 1)
            {
                TimeTick.Enabled = true;
            }
            else
            {
                if (MyValues.MyLanguage == 0)
                {
                    // TimerWithInst is still transparent here; it is faded in at intro step 3, so
                    // this text appears then.
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Find the correct bird!";
                    });
                }
                else if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΜΠΛΕ ΠΟΥΛΑΚΙ!";
                    });
                }
                else if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Hai sa fotografiem pasarea albastra!";
                    });
                }
                else if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() =>
                    {
                        TimerWithInst.Text = "Scegli l’immagine dell’uccello blu!";
                    });
                }
            }
        }
        /// <summary>
        /// Runs once a second on a timer thread. While time is left it decrements the count. At
        /// zero it stops all timers, blocks the bird taps, sets RestartLevel and swaps the scene
        /// for the retry button.
        /// </summary>
        private void TimeTick_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (SecondsRemaining > 0)
            {
                SecondsRemaining -= 1;
            }
            else
            {
                //try again
                StopAllTimers();
                // Without this, a bird could still be tapped and start a walk while the scene
                // fades.
                DisableAll();
                // Makes ContinueTXT_Click reopen this level rather than go to Level2bw2.
                RestartLevel = true;
                if (MyValues.MyLanguage == 0)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "TRY AGAIN?";
                    });
                }
                else if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ?";
                    });
                }
                else if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "ÎNCEARCĂ DIN NOU?";
                    });
                }
                else if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() =>
                    {
                        ContinueTXT.Text = "RIPROVA?";
                    });
                }

                RunOnUiThread(() =>
                {
                    _LevelTextC.Animate().Alpha(0f).SetDuration(400).Start();
                    _EndLevelText.Animate().Alpha(0f).SetDuration(400).Start();
                    _TakePhotosText.Animate().Alpha(0f).SetDuration(400).Start();
                    _correctbird.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide1.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide2.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide3.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide4.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide5.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide6.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide7.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide8.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide9.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide10.Animate().Alpha(0f).SetDuration(400).Start();
                    _ToHide11.Animate().Alpha(0f).SetDuration(400).Start();
                    _Bird1.Animate().Alpha(0f).SetDuration(400).Start();
                    _Bird2.Animate().Alpha(0f).SetDuration(400).Start();
                    _Bird3.Animate().Alpha(0f).SetDuration(400).Start();
                    _Bird4.Animate().Alpha(0f).SetDuration(400).Start();
                    _Bird5.Animate().Alpha(0f).SetDuration(400).Start();
                    _BirdToSpot2.Animate().Alpha(0f).SetDuration(400).Start();
                    TimerWithInst.Animate().Alpha(0f).SetDuration(400).Start();
                    _mainchar.Animate().Alpha(0f).SetDuration(400).Start();
                    // ContinueTXT was made transparent and unclickable by HideAllAtStart. It is
                    // shown, raised and made clickable here so that the retry can be chosen.
                    ContinueTXT.Animate().Alpha(1f).SetDuration(500).Start();
                    ContinueTXT.BringToFront();
                    ContinueTXT.Clickable = true;
                });
            }
            // Runs after either branch above, so TimerWithInst shows the count on every tick,
            // ending on 0 as the view fades out.
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Find the correct bird!\n" + "Time remaining: " + SecondsRemaining.ToString();
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΣΩΣΤΟ ΠΟΥΛΑΚΙ!\n" + "ΧΡΟΝΟΣ ΠΟΥ ΑΠΟΜΕΝΕΙ: " + SecondsRemaining.ToString();
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Hai sa fotografiem pasarea albastra!\n" + "Timp ramas: " + SecondsRemaining.ToString();
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Text = "Scegli l’immagine dell’uccello blu!\n" + "Tempo rimanente: " + SecondsRemaining.ToString();
                });
            }
        }
        private void BirdAnimationTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

        }
        /// <summary>
        /// With RestartLevel set, this starts a new instance of this activity, so every counter and
        /// timer starts again from its field initializer. Otherwise the next level starts. Either
        /// way this screen's timers stop and the shared players are disposed first.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            MyPlayer.DisposeAll();
            if (RestartLevel)
            {
                StartActivity(typeof(Level2bw1));
                OverridePendingTransition(Resource.Animation.animationleft, Resource.Animation.animationright);
            }
            else
            {
                StartActivity(typeof(Level2bw2));
                OverridePendingTransition(Resource.Animation.animationleft, Resource.Animation.animationright);
            }

        }
        /// <summary>
        /// Fades the instruction text out over 3.5 s. The timer is a one-shot, and nothing later
        /// fades InstText back in.
        /// </summary>
        private void Inttimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                InstText.Animate().Alpha(0).SetDuration(3500).Start();
            });
        }
        /// <summary>
        /// Each branch posts one lambda that sets the level title, the prompt, the end text, the
        /// instruction and that language's version of the _correctbird image.
        /// </summary>
        private void ChangeLang()
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "You are a birdwatcher and you are trying to take photos of specific kinds of birds! To take a photo of a bird, tap it with your finger! Then, you will see the birdwatcher move in order to take a photo of the bird! Let’s give it a try!";
                    _LevelTextC.Text = "Level 2\nBird Watching 1";
                    _TakePhotosText.Text = "TAKE PHOTO OF\nTHE BLUE BIRD";
                    _correctbird.SetImageResource(Resource.Drawable._17bwbird1);
                    _EndLevelText.Text = "CONGRATULATIONS!\nYOU FOUND THEM ALL!";
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Είσαι ένας birdwatcher και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! " +
                        "Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! Έπειτα, θα δεις τον birdwatcher να κινείται για" +
                        " να φωτογραφήσει το πουλί! Ας κάνουμε μια προσπάθεια!";
                    _LevelTextC.Text = "Επίπεδο 2\nBird Watching 1";
                    _TakePhotosText.Text = "ΒΡΕΣ ΤΟ \nΜΠΛΕ ΠΟΥΛΑΚΙ!";
                    _correctbird.SetImageResource(Resource.Drawable._17bwbird1_gr);
                    _EndLevelText.Text = "ΣΥΓΧΑΡΗΤΗΡΙΑ!\nΤΑ ΒΡΗΚΕΣ ΟΛΑ!";
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! Pentru a " +
                        "fotografia o pasare, atinge-o cu degetul! Apoi vei observa ca obiectivul se misca pentru a face o fotografie" +
                        " cu pasarea! Hai sa incercam! ";
                    _LevelTextC.Text = "Nivelul 2\nBird Watching 1";
                    _TakePhotosText.Text = "Hai sa fotografiem pasarea albastra!";
                    _correctbird.SetImageResource(Resource.Drawable._17bwbird1_ro);
                    _EndLevelText.Text = "Felicitări!\nLe-ai găsit pe toate!";
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    InstText.Text = "Sei un birdwatcher e stai cercando fotografare diverse specie di uccelli! Per fotografare un " +
                        "uccello clicca su di esso! Vedrai il tuo personaggio muoversi nella direzione dell’uccello indicato per " +
                        "scattare una fotografia! Facciamo una prova!";
                    _LevelTextC.Text = "Livello 2\nBird Watching 1";
                    _TakePhotosText.Text = "Scegli l’immagine dell’uccello blu!";
                    _correctbird.SetImageResource(Resource.Drawable._17bwbird1_it);
                    _EndLevelText.Text = "Congratulazioni!\nLi hai trovati tutti!!";
                });
            }
        }
        private void ScaleTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            ToScale2();
        }

        /// <summary>
        /// Changes only text and image, not alpha. The prompt is invisible at this point, and the
        /// new wording shows when a wrong tap fades it back in.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "TRY AGAIN!\nTAKE PHOTO OF THE BLUE BIRD!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.tap);
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!\nΒΡΕΣ ΤΟ ΜΠΛΕ ΠΟΥΛΑΚΙ!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.tap);
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Incearca din nou!\nHai sa fotografiem pasarea albastra!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.tap);
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Text = "Ritenta!\nScegli l’immagine dell’uccello blu!";
                    _BirdToSpot2.SetImageResource(Resource.Drawable.tap);
                });
            }
        }
        /// <summary>
        /// Last step of a win, 4 s after LevelEnd: it labels ContinueTXT, fades the end text and
        /// makes ContinueTXT visible and tappable. RestartLevel is still false on this path, so the
        /// tap opens Level2bw2.
        /// </summary>
        private void StartLevel2_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (MyValues.MyLanguage == 0)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continue!";
                });
            }
            else if (MyValues.MyLanguage == 1)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Ξεκίνα μια νέα περιπέτεια!";
                });
            }
            else if (MyValues.MyLanguage == 2)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continua!";
                });
            }
            else if (MyValues.MyLanguage == 3)
            {
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = "Continua!";
                });
            }
            RunOnUiThread(() =>
            {
                _EndLevelText.Animate().Alpha(0f).SetDuration(1500).Start();
                ContinueTXT.Clickable = true;
                ContinueTXT.Animate().Alpha(1f).SetDuration(1500).Start();
                ContinueTXT.BringToFront();
                LLContinue.BringToFront();
            });
        }
        /// <summary>
        /// Runs 2 s after the third correct find. It fades the scene through LevelEnd, plays the
        /// congratulation clip when MyVolume is 1, then arms StartLevel2 to show the Continue
        /// button 4 s later.
        /// </summary>
        private void Level2Timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            LevelEnd();
            if (MyValues.MyVolume == 1)
            {
                if (MyValues.MyLanguage == 0) { MyPlayer.PlayCongEN(this); }
                else if (MyValues.MyLanguage == 1) { MyPlayer.PlayCongGR(this); }
                else if (MyValues.MyLanguage == 2) { MyPlayer.PlayCongRO(this); }
                else if (MyValues.MyLanguage == 3) { MyPlayer.PlayCongIT(this); }
            }
            StartLevel2.Enabled = true;
        }
        /// <summary>
        /// Fades out the prompt that a repeated wrong tap brought back. _Bird2 or _Bird5 is made
        /// clickable again when RepeatedBird holds 2 or 5; for other values, only the fade happens.
        /// </summary>
        private void HideMessageOnBird_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0f).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0f).SetDuration(1250).Start();
                if (RepeatedBird == 2)
                {
                    _Bird2.Clickable = true;
                }
                else if (RepeatedBird == 5)
                {
                    _Bird5.Clickable = true;
                }
            });

        }
        /// <summary>
        /// Stops the scene timers, including PipeTimer, so the character frames freeze. Every scene
        /// view fades out in 400 ms while _EndLevelText fades in over 2 s above them. TimeTick is
        /// left alone here, because HideCorrect_Elapsed disabled it before enabling Level2Timer.
        /// </summary>
        private void LevelEnd()
        {
            StartTimer.Enabled = false;
            GameTimer.Enabled = false;
            HideTimer.Enabled = false;
            HideCorrect.Enabled = false;

            MoveMainChar.Enabled = false;
            PipeTimer.Enabled = false;
            BlinkSearching.Enabled = false;
            RunOnUiThread(() =>
            {
                _LevelTextC.Animate().Alpha(0f).SetDuration(400).Start();
                _EndLevelText.Animate().Alpha(1f).SetDuration(2000).Start();
                _EndLevelText.BringToFront();
                _TakePhotosText.Animate().Alpha(0f).SetDuration(400).Start();
                _correctbird.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide1.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide2.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide3.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide4.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide5.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide6.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide7.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide8.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide9.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide10.Animate().Alpha(0f).SetDuration(400).Start();
                _ToHide11.Animate().Alpha(0f).SetDuration(400).Start();
                _Bird1.Animate().Alpha(0f).SetDuration(400).Start();
                _Bird2.Animate().Alpha(0f).SetDuration(400).Start();
                _Bird3.Animate().Alpha(0f).SetDuration(400).Start();
                _Bird4.Animate().Alpha(0f).SetDuration(400).Start();
                _Bird5.Animate().Alpha(0f).SetDuration(400).Start();
                _BirdToSpot2.Animate().Alpha(0f).SetDuration(400).Start();
                TimerWithInst.Animate().Alpha(0f).SetDuration(400).Start();
                _mainchar.Animate().Alpha(0f).SetDuration(400).Start();
            });

        }
        /// <summary>
        /// Ends a wrong walk 4 s after the character arrived: the prompt fades, BusyMoving clears
        /// and all birds become clickable again, so the next tap is accepted.
        /// </summary>
        private void HideWrong_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                _TakePhotosText.Animate().Alpha(0f).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0f).SetDuration(1250).Start();
            });
            BusyMoving = false;
            EnableAll();
        }

        /// <summary>
        /// Flips BirdGlowCounter between 1 and 2 on each tick. The posted UI actions are empty, so
        /// nothing on screen changes.
        /// </summary>
        private void BlinkSearching_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (BirdGlowCounter == 1)
            {
                RunOnUiThread(() =>
                {
                });
                BirdGlowCounter = 2;
            }
            else if (BirdGlowCounter == 2)
            {
                RunOnUiThread(() =>
                {
                });
                BirdGlowCounter = 1;
            }
        }
        //Click
        private void _Bird1_Click(object sender, EventArgs e)
        {
            // A second idle tap on the same wrong bird skips the walk: it plays the wrong sound,
            // brings the prompt back and lets HideMessageOnBird fade it after 2 s. BirdClicked
            // still holds 1 from the first tap, because only idle taps overwrite it.
            if (BirdClicked == 1 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0) { MyPlayer.PlayWrongEN(this); }
                    else if (MyValues.MyLanguage == 1) { MyPlayer.PlayWrongGR(this); }
                    else if (MyValues.MyLanguage == 2) { MyPlayer.PlayWrongRO(this); }
                    else if (MyValues.MyLanguage == 3) { MyPlayer.PlayWrongIT(this); }
                }
                RepeatedBird = 1;
                RunOnUiThread(() =>
                {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1f).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1f).SetDuration(1250).Start();
                });
                // BusyMoving stays false on this path, so other birds can be tapped while this
                // message is showing.
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                // Recorded only while idle, so a tap during a walk cannot change which bird
                // HideCorrect_Elapsed later removes.
                if (!BusyMoving) { BirdClicked = 1; }
                // Passes false: _Bird1 is judged wrong when the walk ends.
                BirdClick(_Bird1.GetX(), _Bird1.GetY(), false);
            }
        }
        private void _Bird2_Click(object sender, EventArgs e)
        {
            // Correct birds have no repeat branch. A tap while busy still reaches BirdClick, which
            // ignores it.
            if (!BusyMoving) { BirdClicked = 2; }
            BirdClick(_Bird2.GetX(), _Bird2.GetY(), true);

        }
        private void _Bird3_Click(object sender, EventArgs e)
        {
            // Same repeat handling as _Bird1_Click, keyed on 3.
            if (BirdClicked == 3 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0) { MyPlayer.PlayWrongEN(this); }
                    else if (MyValues.MyLanguage == 1) { MyPlayer.PlayWrongGR(this); }
                    else if (MyValues.MyLanguage == 2) { MyPlayer.PlayWrongRO(this); }
                    else if (MyValues.MyLanguage == 3) { MyPlayer.PlayWrongIT(this); }
                }
                RepeatedBird = 3;
                RunOnUiThread(() =>
                {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1f).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1f).SetDuration(1250).Start();
                });
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                if (!BusyMoving) { BirdClicked = 3; }
                BirdClick(_Bird3.GetX(), _Bird3.GetY(), false);
            }

        }
        private void _Bird4_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 4; }
            BirdClick(_Bird4.GetX(), _Bird4.GetY(), true);

        }
        private void _Bird5_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 5; }
            BirdClick(_Bird5.GetX(), _Bird5.GetY(), true);
        }
        /// <summary>
        /// Result of the current walk. It is stored when the walk starts and read by
        /// MoveMainChar_Elapsed when the walk ends.
        /// </summary>
        bool CorrectBird = false;
        /// <summary>
        /// Starts a walk toward a tapped bird unless one is already running. The target stops 80 px
        /// short of the bird on each axis, on the side facing the character, and the rotation turns
        /// the character toward the bird. MoveMainChar fires after the same 3000 ms to judge the
        /// tap.
        /// </summary>
        void BirdClick(float birdx, float birdy, bool CorrectB)
        {

            if (!BusyMoving)
            {
                // Blocks all bird taps at the view level as well; EnableAll in HideWrong_Elapsed
                // or HideCorrect_Elapsed undoes this.
                DisableAll();
                CorrectBird = CorrectB;
                BusyMoving = true;
                float charx = _mainchar.GetX();
                float chary = _mainchar.GetY();
                float TargetAngle = 0;
                float xToMove = 0, yToMove = 0;
                // Example: with the character at (1000, 800) and the bird at (400, 300), the
                // character is right of and below the bird, so the target is (480, 380).
                if (charx > birdx)
                {
                    xToMove = birdx + 80;
                }
                else
                {
                    xToMove = birdx - 80;
                }
                if (chary > birdy)
                {
                    yToMove = birdy + 80;
                }
                else
                {
                    yToMove = birdy - 80;
                }
                try
                {
                    // The angle is atan of the slope in degrees, shifted by 90 depending on the
                    // side. For the example above, atan(-500 / -600) ≈ 39.8°; the bird is to the
                    // left, so the result is 39.8 - 90 ≈ -50.2°. When birdx equals charx, the
                    // float division gives an infinity, atan gives ±90° and the right-hand branch
                    // yields 180 (bird below) or 0 (bird above).
                    if (birdx < charx)
                    {
                        TargetAngle = Convert.ToSingle((Math.Atan((birdy - chary) / (birdx - charx))) * (180 / Math.PI) - 90);
                    }
                    else
                    {
                        TargetAngle = Convert.ToSingle(90 + ((Math.Atan((birdy - chary) / (birdx - charx))) * (180 / Math.PI)));
                    }
                }
                catch (Exception)
                {
                    TargetAngle = 0;
                }
                RunOnUiThread(() =>
                {
                    // X and Y share 3000 ms and the same default interpolator, so the character
                    // moves in a straight line; the turn finishes after 1000 ms.
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });
                // Matches the 3000 ms move so that the tap is judged when the character arrives.
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;
            }
        }

        /// <summary>
        /// Cycles _mainchar through four frames, one per tick: frame 1, base, frame 3, base, then
        /// PipeCounter wraps to 1. MyValues.MyChar 1 selects the gr44 images; any other value
        /// selects the gr48 ones.
        /// </summary>
        private void PipeTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {

            if (MyValues.MyChar == 1)
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr44pipe1);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr44pipe);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr44pipe3);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr44pipe);
                    });
                    PipeCounter = 1;
                }
            }
            else
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr48pipe1);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr48pipe);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr48pipe3);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() =>
                    {
                        _mainchar.SetImageResource(Resource.Drawable.gr48pipe);
                    });
                    PipeCounter = 1;
                }
            }
        }

        /// <summary>
        /// Judges the finished walk. A correct bird plays the correct clip, counts the find and
        /// shows the _correctbird overlay, and HideCorrect finishes 4 s later. A wrong bird plays
        /// the wrong clip and shows the prompt, and HideWrong clears it. BusyMoving stays true
        /// until one of those two handlers runs.
        /// </summary>
        private void MoveMainChar_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            MoveMainChar.Enabled = false;
            if (CorrectBird)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0) { MyPlayer.PlayCorrectEN(this); }
                    else if (MyValues.MyLanguage == 1) { MyPlayer.PlayCorrectGR(this); }
                    else if (MyValues.MyLanguage == 2) { MyPlayer.PlayCorrectRO(this); }
                    else if (MyValues.MyLanguage == 3) { MyPlayer.PlayCorrectIT(this); }
                }
                // Counted here, on arrival, but the level-end check waits for HideCorrect_Elapsed.
                CorrectBirdsFound++;
                RunOnUiThread(() =>
                {
                    _correctbird.BringToFront();
                    LLCorrect.BringToFront();
                    _correctbird.Animate().Alpha(1f).SetDuration(1000).Start();
                });
                HideCorrect.Enabled = true;
            }
            else
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0) { MyPlayer.PlayWrongEN(this); }
                    else if (MyValues.MyLanguage == 1) { MyPlayer.PlayWrongGR(this); }
                    else if (MyValues.MyLanguage == 2) { MyPlayer.PlayWrongRO(this); }
                    else if (MyValues.MyLanguage == 3) { MyPlayer.PlayWrongIT(this); }
                }
                RunOnUiThread(() =>
                {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1f).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1f).SetDuration(1250).Start();
                });
                HideWrong.Enabled = true;
            }

        }
        /// <summary>
        /// Removes the found bird and releases input. For birds 2, 4 and 5, the Click handler is
        /// detached, the image is swapped and the bird fades while it flies up to Y = -100; birds 1
        /// and 3 only fade. On the third find, the countdown stops and Level2Timer starts the 2 s
        /// delay to the end.
        /// </summary>
        private void HideCorrect_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                if (BirdClicked == 1)
                {
                    _Bird1.Animate().Alpha(0f).SetDuration(1250).Start();
                }
                else if (BirdClicked == 2)
                {
                    // Detaching the handler keeps a found bird from being counted again. EnableAll
                    // below still marks the view clickable, but no Click handler remains on it.
                    _Bird2.Click -= _Bird2_Click;
                    _Bird2.SetImageResource(Resource.Drawable.dummybird);
                    _Bird2.Animate().Alpha(0f).SetDuration(1250).Start();
                    _Bird2.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 3)
                {
                    _Bird3.Animate().Alpha(0f).SetDuration(1250).Start();
                }
                else if (BirdClicked == 4)
                {
                    _Bird4.Click -= _Bird4_Click;
                    _Bird4.SetImageResource(Resource.Drawable.dummybird);
                    _Bird4.Animate().Alpha(0f).SetDuration(1250).Start();
                    _Bird4.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 5)
                {
                    _Bird5.Click -= _Bird5_Click;
                    _Bird5.SetImageResource(Resource.Drawable.dummybird);
                    _Bird5.Animate().Alpha(0f).SetDuration(1250).Start();
                    _Bird5.Animate().Y(-100).SetDuration(1500).Start();
                }

                _correctbird.Animate().Alpha(0f).SetDuration(3000).Start();
            });

            // HideCorrect keeps the default AutoReset of true, so it is switched off here to fire
            // only once per find.
            HideCorrect.Enabled = false;
            BusyMoving = false;
            EnableAll();
            // Example: after finds of _Bird4, _Bird2 and _Bird5 in any order, the third run of
            // this handler sees 3.
            if (CorrectBirdsFound == 3)
            {
                TimeTick.Enabled = false;
                Level2Timer.Enabled = true;
            }
        }
        private void HideTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }
        private void GameTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
        }

        /// <summary>
        /// Intro sequence in three steps counted by TimerCounter. Step 1 fades the prompt in and
        /// sets a 5 s wait; step 2 fades the prompt out and restarts the timer for 2.5 s. Step 3
        /// reveals the scene, stops this timer and starts GameTimer and BlinkSearching.
        /// </summary>
        private void StartTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            if (TimerCounter == 1)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(1f).SetDuration(2000).Start();
                    _BirdToSpot2.Animate().Alpha(1f).SetDuration(2000).Start();
                });
                // Sets the 5 s wait before step 2.
                StartTimer.Interval = 5000;
            }
            else if (TimerCounter == 2)
            {
                RunOnUiThread(() =>
                {
                    _TakePhotosText.Animate().Alpha(0f).SetDuration(2500).Start();
                    _BirdToSpot2.Animate().Alpha(0f).SetDuration(2500).Start();
                });
                StartTimer.Interval = 2500;
                // Started explicitly after the interval change, so step 3 follows 2.5 s later.
                StartTimer.Start();
            }
            else if (TimerCounter == 3)
            {
                RunOnUiThread(() =>
                {
                    TimerWithInst.Animate().Alpha(1f).SetDuration(2000).Start();
                    InstText.Animate().Alpha(1f).SetDuration(2000).Start();
                    _LevelTextC.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide1.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide2.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide3.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide4.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide5.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide6.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide7.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide8.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide9.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide10.Animate().Alpha(1f).SetDuration(2000).Start();
                    _ToHide11.Animate().Alpha(1f).SetDuration(2000).Start();
                    _Bird1.Animate().Alpha(1f).SetDuration(2000).Start();
                    _Bird2.Animate().Alpha(1f).SetDuration(2000).Start();
                    _Bird3.Animate().Alpha(1f).SetDuration(2000).Start();
                    _Bird4.Animate().Alpha(1f).SetDuration(2000).Start();
                    _Bird5.Animate().Alpha(1f).SetDuration(2000).Start();
                    _mainchar.Animate().Alpha(1f).SetDuration(2000).Start();
                    // The order of the raises sets the final drawing order. Birds and character
                    // come first, then the _ToHide images above them, then InstText, the character
                    // again, and the two layouts on top.
                    BringAllToFront();
                    _ToHide1.BringToFront();
                    _ToHide2.BringToFront();
                    _ToHide3.BringToFront();
                    _ToHide4.BringToFront();
                    _ToHide5.BringToFront();
                    _ToHide6.BringToFront();
                    _ToHide7.BringToFront();
                    _ToHide8.BringToFront();
                    _ToHide9.BringToFront();
                    _ToHide10.BringToFront();
                    _ToHide11.BringToFront();
                    InstText.BringToFront();
                    _mainchar.BringToFront();
                    InstText.BringToFront();
                    LLInst.BringToFront();
                    LLTryAgain.BringToFront();
                });
                // StartTimer is stopped for good here. TimerCounter still rises to 4 below, but no
                // step handles it.
                StartTimer.AutoReset = false;
                StartTimer.Stop();
                StartTimer.Enabled = false;
                GameTimer.Start();
                GameTimer.Interval = 1750;
                GameTimer.AutoReset = false;
                GameTimer.Enabled = true;
                BlinkSearching.Enabled = true;
            }

            TimerCounter += 1;
        }
        /// <summary>
        /// Moves and resizes the children of MyAbsLayout to fit the screen, leaving out the prompt,
        /// the instruction, the overlay and the Continue views. Each position is multiplied by
        /// width/2000 and height/1200, and each view's scale is raised by factor - 1, so a view at
        /// scale 1 ends at the factor. Example on 1280 × 720: the factors are 0.64 and 0.6, and a
        /// view at (1000, 500) animates over 2.5 s to (640, 300) at 64% width and 60% height.
        /// </summary>
        private void ToScale2()
        {
            Android.Util.DisplayMetrics displayMetrics = this.Resources.DisplayMetrics;
            int MyHeight = displayMetrics.HeightPixels;
            int MyWidth = displayMetrics.WidthPixels;
            // These are computed against 1920 × 1080, but each posted lambda replaces both values
            // with the 2000 × 1200 ratios before using them.
            double ScaleWidth = MyWidth / 1920d;
            double ScaleHeight = MyHeight / 1080d;
            System.Collections.Generic.List<View> ViewsToScale = new System.Collections.Generic.List<View>();

            AbsoluteLayout MyAbsLayout = FindViewById<AbsoluteLayout>(Resource.Id.MyAbsLayout);
            for (int i = 0; i < MyAbsLayout.ChildCount; ++i)
                if (MyAbsLayout.GetChildAt(i).Id != Resource.Id.InstText && MyAbsLayout.GetChildAt(i).Id != Resource.Id._BirdToSpot2 && MyAbsLayout.GetChildAt(i).Id != Resource.Id._TakePhotosText && MyAbsLayout.GetChildAt(i).Id != Resource.Id._correctbird && MyAbsLayout.GetChildAt(i).Id != Resource.Id.ContinueTXT && MyAbsLayout.GetChildAt(i).Id != Resource.Id.LLContinue)
                {
                    ViewsToScale.Add(MyAbsLayout.GetChildAt(i));
                }

            foreach (View cview in ViewsToScale)
            {
                // The lambdas share the ScaleWidth and ScaleHeight locals. Each lambda reassigns
                // them before use, so the subtraction done for one view does not carry into the
                // next.
                RunOnUiThread(() =>
                {
                    ScaleWidth = MyWidth / 2000d;
                    ScaleHeight = MyHeight / 1200d;
                    cview.Animate().X(cview.GetX() * Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().Y(cview.GetY() * Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                    // All three branches give factor - 1 (0 for exactly 1), and ScaleXBy adds that
                    // to the current scale; for 0.64 this is -0.36.
                    if (ScaleWidth < 1)
                    {
                        ScaleWidth -= 1;
                    }
                    else if (ScaleWidth > 1)
                    {
                        ScaleWidth -= 1;
                    }
                    else if (ScaleWidth == 1)
                    {
                        ScaleWidth = 0;
                    }
                    if (ScaleHeight < 1)
                    {
                        ScaleHeight -= 1;
                    }
                    else if (ScaleHeight > 1)
                    {
                        ScaleHeight -= 1;
                    }
                    else if (ScaleHeight == 1)
                    {
                        ScaleHeight = 0;
                    }
                    cview.Animate().ScaleXBy(Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().ScaleYBy(Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                });
            }
        }
        /// <summary>
        /// Fades every scene view and text to transparent within 1 ms, so they stay laid out but
        /// invisible until StartTimer's steps fade them in. ContinueTXT is also made unclickable so
        /// it cannot be tapped while hidden.
        /// </summary>
        private void HideAllAtStart()
        {
            RunOnUiThread(() =>
            {
                TimerWithInst.Animate().Alpha(0f).SetDuration(1).Start();
                ContinueTXT.Animate().Alpha(0f).SetDuration(1).Start();
                InstText.Animate().Alpha(0f).SetDuration(1).Start();
                _LevelTextC.Animate().Alpha(0f).SetDuration(1).Start();
                _TakePhotosText.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide1.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide2.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide3.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide4.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide5.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide6.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide7.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide8.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide9.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide10.Animate().Alpha(0f).SetDuration(1).Start();
                _ToHide11.Animate().Alpha(0f).SetDuration(1).Start();
                _Bird1.Animate().Alpha(0f).SetDuration(1).Start();
                _Bird2.Animate().Alpha(0f).SetDuration(1).Start();
                _Bird3.Animate().Alpha(0f).SetDuration(1).Start();
                _Bird4.Animate().Alpha(0f).SetDuration(1).Start();
                _Bird5.Animate().Alpha(0f).SetDuration(1).Start();
                _mainchar.Animate().Alpha(0f).SetDuration(1).Start();
                _correctbird.Animate().Alpha(0f).SetDuration(1).Start();
                _EndLevelText.Animate().Alpha(0f).SetDuration(1).Start();
                _BirdToSpot2.Animate().Alpha(0f).SetDuration(1).Start();
                ContinueTXT.Clickable = false;
            });
        }
        /// <summary>
        /// Raises the birds and then the character, so the character draws above them. It is called
        /// from inside a posted UI lambda.
        /// </summary>
        private void BringAllToFront()
        {
            _Bird1.BringToFront();
            _Bird2.BringToFront();
            _Bird3.BringToFront();
            _Bird4.BringToFront();
            _Bird5.BringToFront();
            _mainchar.BringToFront();
        }
        /// <summary>
        /// Posted to the UI thread because timer handlers call it as well as click handlers.
        /// </summary>
        private void DisableAll()
        {
            RunOnUiThread(() =>
            {
                _Bird1.Clickable = false;
                _Bird2.Clickable = false;
                _Bird3.Clickable = false;
                _Bird4.Clickable = false;
                _Bird5.Clickable = false;
            });
        }
        /// <summary>
        /// Makes every bird clickable again, including found ones; a found correct bird has no
        /// Click handler left, so tapping it does nothing.
        /// </summary>
        private void EnableAll()
        {
            RunOnUiThread(() =>
            {
                _Bird1.Clickable = true;
                _Bird2.Clickable = true;
                _Bird3.Clickable = true;
                _Bird4.Clickable = true;
                _Bird5.Clickable = true;
            });
        }
    }
}
