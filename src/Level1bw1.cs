/*
 * Runs one landscape bird-spotting round. The player taps one of five birds, the character walks
 * to it, and the round is won once the three correct birds are photographed. Play is driven by
 * System.Timers timers whose handlers run off the UI thread, so every view change goes through
 * RunOnUiThread; OnCreate configures the timers, hides the scene and lets StartTimer step through
 * a three-stage intro before the birds appear. A tap goes from a bird's Click handler to
 * BirdClick, which locks taps through BusyMoving and DisableAll and arms MoveMainChar; that
 * handler plays feedback and hands off to HideCorrect or HideWrong, which unlock taps again. After
 * the third correct bird, Level2Timer and StartLevel2 run the end sequence and reveal ContinueTXT;
 * with MyDiff 1, TimeTick counts down and on expiry reveals the same control set to restart, while
 * texts, images and clips follow MyValues.MyLanguage 0 to 3.
 */
using System;
using System.Timers;
using System.Collections.Generic;
using Android.App;
using Android.Views;
using Android.Widget;
using Android.OS;
using Android.Util;
using Android.Content.PM;

namespace BirdWatch
{
    /// <summary>
    /// NoHistory finishes the activity once another screen starts. Every visit therefore goes
    /// through OnCreate with all fields back at their initial values, including the restart that
    /// ContinueTXT_Click starts on this same class.
    /// </summary>
    [Activity(Label = "level1bw1", Theme = "@style/Theme.AppCompat.Light.NoActionBar", NoHistory = true, ScreenOrientation = ScreenOrientation.Landscape)]
    public class Level1bw1 : Activity
    {
        LinearLayout LLInst;
        LinearLayout LLTryAgain;
        LinearLayout LLContinue;
        LinearLayout LLCorrect;
        TextView ContinueTXT;
        TextView InstText;
        TextView _LevelTextC;
        TextView _TakePhotosText;
        ImageView _BirdToSpot;
        /// <summary>
        /// _ToHide1 to _ToHide11 are only faded in, raised and faded out together with the rest of
        /// the scene; no code here changes any one of them on its own.
        /// </summary>
        ImageView _ToHide1;
        ImageView _ToHide2;
        ImageView _ToHide3;
        ImageView _ToHide4;
        ImageView _ToHide5;
        ImageView _ToHide6;
        ImageView _ToHide7;
        ImageView _ToHide8;
        ImageView _ToHide9;
        ImageView _ToHide10;
        ImageView _ToHide11;
        /// <summary>
        /// _Bird1, _Bird3 and _Bird4 are the correct targets and _Bird2 and _Bird5 the wrong ones,
        /// as set by the third argument each Click handler passes to BirdClick.
        /// </summary>
        ImageView _Bird1;
        ImageView _Bird2;
        ImageView _Bird3;
        ImageView _Bird4;
        ImageView _Bird5;
        /// <summary>
        /// The character that walks to a tapped bird: BirdClick moves and turns it, and PipeTimer
        /// keeps swapping its image frames.
        /// </summary>
        ImageView _mainchar;
        /// <summary>
        /// Shown together with _TakePhotosText as the prompt, first during the intro and again
        /// after each wrong pick.
        /// </summary>
        ImageView _BirdToSpot2;
        /// <summary>
        /// Its image is picked per language in ChangeLang; MoveMainChar fades it in after a correct
        /// pick and HideCorrect fades it out.
        /// </summary>
        ImageView _correctbird;
        TextView _EndLevelText;
        /// <summary>
        /// One-shot, 10 s after OnCreate; it rewrites the prompt text in its retry form.
        /// </summary>
        private Timer ChangeTextBirdTimer = new Timer();
        /// <summary>
        /// Intro step handled by StartTimer_Elapsed, 1 to 3. It still rises to 4 after the last
        /// step, but StartTimer is stopped by then, so no later value is acted on.
        /// </summary>
        int TimerCounter = 1;
        /// <summary>
        /// Frame index 1 to 4 of the PipeTimer cycle; step 4 sets it back to 1.
        /// </summary>
        int PipeCounter = 1;
        /// <summary>
        /// Either 1 or 2; each BlinkSearching tick shows one image and flips it to the other value.
        /// </summary>
        int BirdGlowCounter = 1;
        /// <summary>
        /// Number, 1 to 5, of the bird last walked to, or 0 before the first accepted tap.
        /// _Bird2_Click and _Bird5_Click compare against it to tell a repeat tap from a first one,
        /// and HideCorrect reads it to know which bird to remove.
        /// </summary>
        int BirdClicked = 0;
        /// <summary>
        /// Set to 2 or 5 by a repeat tap on a wrong bird; HideMessageOnBird re-enables only that
        /// bird. Nothing here resets it, so it keeps the last such bird.
        /// </summary>
        int RepeatedBird = 0;
        bool RestartLevel = false;
        /// <summary>
        /// Countdown start in seconds. At one decrement per 1000 ms tick it reaches 0 after 189
        /// ticks, and the round ends on the 190th, about 190 s after OnCreate.
        /// </summary>
        int SecondsRemaining = 189;
        private Timer scaleTimer = new Timer();
        private Timer Level2Timer = new Timer();
        private Timer inttimer = new Timer();
        private Timer BirdAnimationTimer = new Timer();
        private Timer TimeTick = new Timer();
        TextView TimerWithInst;
        /// <summary>
        /// Copy of BirdClick's CorrectB for the walk in progress; MoveMainChar_Elapsed reads it
        /// when the walk ends to choose the correct or the wrong path.
        /// </summary>
        private bool CorrectBird = false;
        private Timer StartLevel2 = new Timer();
        private Timer StartTimer = new Timer();
        private Timer GameTimer = new Timer();
        private Timer HideTimer = new Timer();
        private Timer HideCorrect = new Timer();
        private Timer MoveMainChar = new Timer();
        private Timer PipeTimer = new Timer();
        private Timer BlinkSearching = new Timer();
        private Timer HideWrong = new Timer();
        private Timer HideMessageOnBird = new Timer();
        /// <summary>
        /// Raised once per correct walk, and HideCorrect ends the round when it equals 3. Taps are
        /// locked from the start of a walk until HideCorrect has detached the counted bird's
        /// handler, so one bird cannot be counted twice.
        /// </summary>
        int CorrectBirdsFound = 0;

        /// <summary>
        /// True from the moment BirdClick starts a walk until HideCorrect or HideWrong finishes.
        /// While it is set, taps neither start a new walk nor change BirdClicked.
        /// </summary>
        bool BusyMoving = false;

        /// <summary>
        /// Back always opens MainActivity, once the timers of this screen are stopped.
        /// </summary>
        public override void OnBackPressed()
        {
            StopAllTimers();
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(Resource.Animation.slideRight_in, Resource.Animation.slideRight_out);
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
        /// Timers are wired before the views are looked up. inttimer (17 s), ChangeTextBirdTimer
        /// (10 s), scaleTimer (200 ms) and PipeTimer (every 750 ms) are enabled here and count from
        /// this call, and StartTimer is enabled at the end. The others stay off until a handler
        /// arms them.
        /// </summary>
        protected override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);

            // Set our view from the "main" layout resource
            SetContentView(Resource.Layout.level1bw1);

            inttimer.Elapsed += Inttimer_Elapsed;
            // Fades the instruction out over 3.5 s. It was faded in at intro step 3, about 8.75 s
            // in, over 2 s, so it stays fully visible for roughly 6 s.
            inttimer.Interval = 17000;
            inttimer.AutoReset = false;
            inttimer.Enabled = true;

            BirdAnimationTimer.Elapsed += BirdAnimationTimer_Elapsed;
            BirdAnimationTimer.Interval = 500;
            BirdAnimationTimer.AutoReset = true;
            BirdAnimationTimer.Enabled = false;

            TimeTick.Elapsed += TimeTick_Elapsed;
            // Stays off here; StartTimerIf1 turns it on only when MyDiff is 1.
            TimeTick.Interval = 1000;
            TimeTick.AutoReset = true;
            TimeTick.Enabled = false;

            scaleTimer.Elapsed += ScaleTimer_Elapsed;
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
            // By 10 s the intro has faded the prompt out, which happens between about 6.25 s and
            // 8.75 s. Swapping the text then means every later showing after a wrong pick reads as
            // a retry.
            ChangeTextBirdTimer.Interval = 10000;
            ChangeTextBirdTimer.AutoReset = false;
            ChangeTextBirdTimer.Enabled = true;
            StartLevel2.Enabled = false;
            // Armed by Level2Timer_Elapsed; 4 s later it brings in the Continue control.
            StartLevel2.Interval = 4000;
            StartLevel2.AutoReset = false;
            Level2Timer.Enabled = false;
            // Armed by HideCorrect after the third correct bird; 2 s later it ends the round.
            Level2Timer.Interval = 2000;
            Level2Timer.AutoReset = false;
            HideMessageOnBird.Enabled = false;
            HideMessageOnBird.AutoReset = false;
            // Armed by a repeat tap on a wrong bird; 2 s later it hides the prompt again.
            HideMessageOnBird.Interval = 2000;
            // Fires once, 200 ms in, to run ToScale2.
            scaleTimer.Interval = 200;
            scaleTimer.AutoReset = false;
            scaleTimer.Enabled = true;
            HideWrong.Enabled = false;
            HideWrong.AutoReset = false;
            // Armed when a wrong walk ends; it keeps the prompt up for 4 s before taps reopen.
            HideWrong.Interval = 4000;
            MoveMainChar.Enabled = false;
            MoveMainChar.AutoReset = false;
            // BirdClick replaces this 4500 with 3000 before each enable, so the outcome shows just
            // as the 3000 ms walk ends.
            MoveMainChar.Interval = 4500;
            // Repeats every 1250 ms once intro step 3 enables it, alternating the image of
            // _BirdToSpot.
            BlinkSearching.Interval = 1250;
            BlinkSearching.AutoReset = true;
            BlinkSearching.Enabled = false;
            // Configured here but armed only at the end of OnCreate, after HideAllAtStart, so its
            // first step comes 1250 ms after that.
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
            // AutoReset stays at its default of true, so HideCorrect_Elapsed turns the timer off
            // itself. The outcome stays on screen for 4 s first.
            HideCorrect.Interval = 4000;
            HideCorrect.Enabled = false;
            // Repeats every 750 ms from here on, so a four-frame cycle takes 3 s. It runs during
            // the hidden intro as well and stops only in LevelEnd or StopAllTimers.
            PipeTimer.Interval = 750;
            PipeTimer.AutoReset = true;
            PipeTimer.Enabled = true;

            ContinueTXT = FindViewById<TextView>(Resource.Id.ContinueNext);
            LLInst = FindViewById<LinearLayout>(Resource.Id.RLInst);
            LLTryAgain = FindViewById<LinearLayout>(Resource.Id.RLTryagain);
            LLContinue = FindViewById<LinearLayout>(Resource.Id.RLContinue);
            LLCorrect = FindViewById<LinearLayout>(Resource.Id.RLCorrect);
            InstText = FindViewById<TextView>(Resource.Id.InstText);
            _LevelTextC = FindViewById<TextView>(Resource.Id.LevelTextC);
            _TakePhotosText = FindViewById<TextView>(Resource.Id.TakePhotosText);
            _BirdToSpot = FindViewById<ImageView>(Resource.Id.BirdToSpot);
            _ToHide1 = FindViewById<ImageView>(Resource.Id.ToHide1);
            _ToHide2 = FindViewById<ImageView>(Resource.Id.ToHide2);
            _ToHide3 = FindViewById<ImageView>(Resource.Id.ToHide3);
            _ToHide4 = FindViewById<ImageView>(Resource.Id.ToHide4);
            _ToHide5 = FindViewById<ImageView>(Resource.Id.ToHide5);
            _ToHide6 = FindViewById<ImageView>(Resource.Id.ToHide6);
            _ToHide7 = FindViewById<ImageView>(Resource.Id.ToHide7);
            _ToHide8 = FindViewById<ImageView>(Resource.Id.ToHide8);
            _ToHide9 = FindViewById<ImageView>(Resource.Id.ToHide9);
            _ToHide10 = FindViewById<ImageView>(Resource.Id.ToHide10);
            _ToHide11 = FindViewById<ImageView>(Resource.Id.ToHide11);
            _Bird1 = FindViewById<ImageView>(Resource.Id.Bird1);
            _Bird2 = FindViewById<ImageView>(Resource.Id.Bird2);
            _Bird3 = FindViewById<ImageView>(Resource.Id.Bird3);
            _Bird4 = FindViewById<ImageView>(Resource.Id.Bird4);
            _Bird5 = FindViewById<ImageView>(Resource.Id.Bird5);
            _mainchar = FindViewById<ImageView>(Resource.Id.mainchar);
            _correctbird = FindViewById<ImageView>(Resource.Id.correctbird);
            _EndLevelText = FindViewById<TextView>(Resource.Id.EndLevelText);
            _BirdToSpot2 = FindViewById<ImageView>(Resource.Id.BirdToSpot2);
            TimerWithInst = FindViewById<TextView>(Resource.Id.TimerWithInst);

            // Only ContinueTXT and the five birds take taps. ContinueTXT takes none until
            // StartLevel2 or the expired countdown makes it clickable.
            ContinueTXT.Click += ContinueTXT_Click;
            _Bird5.Click += _Bird5_Click;
            _Bird4.Click += _Bird4_Click;
            _Bird3.Click += _Bird3_Click;
            _Bird2.Click += _Bird2_Click;
            _Bird1.Click += _Bird1_Click;

            // Everything is hidden before StartTimer is armed, so each intro step fades its views
            // in from alpha 0.
            HideAllAtStart();

            StartTimer.Enabled = true;

            ChangeLang();

            // When the countdown is on, it starts here, so it also covers the roughly 8.75 s intro
            // before the birds appear.
            StartTimerIf1();
        }
        /// <summary>
        /// With MyDiff 1 the countdown is turned on and its ticks write the caption. Any other
        /// difficulty gets a fixed caption instead, and a MyLanguage outside 0 to 3 leaves the
        /// caption from the layout.
        /// </summary>
        private void StartTimerIf1()
        {
            if(MyValues.MyDiff == 1)
            {
                TimeTick.Enabled = true;
            }
            else
            {
                if (MyValues.MyLanguage == 0)
                {
                    RunOnUiThread(() => {
                        TimerWithInst.Text = "Find the correct bird!"; });
                }
                else if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() => {
                        TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!"; });
                }
                else if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() => {
                        TimerWithInst.Text = "Hai sa fotografiem pasarea rosie!"; });
                }
                else if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() => {
                        TimerWithInst.Text = "Scegli l’immagine dell’uccello rosso!"; });
                }
            }
        }
        /// <summary>
        /// This runs once a second only when MyDiff is 1, starting from 189 seconds. On reaching 0
        /// it stops play, the tick itself and the birds, and offers a restart through ContinueTXT.
        /// </summary>
        private void TimeTick_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The decrement comes before the caption update, so the first tick shows 188. Once 0
            // has been shown, the next tick takes the else branch.
            if(SecondsRemaining > 0)
            {
                SecondsRemaining--;
            }
            else
            {
                // StopAllTimers stops TimeTick too, so this branch runs only once. DisableAll then
                // keeps taps on the fading birds from reaching their Click handlers.
                StopAllTimers();
                DisableAll();
                // ContinueTXT_Click reads this to relaunch Level1bw1 instead of moving on to
                // Level1bw2.
                RestartLevel = true;
                if(MyValues.MyLanguage == 0)
                {
                    RunOnUiThread(() => {
                        ContinueTXT.Text = "TRY AGAIN?";});
                }
                else if (MyValues.MyLanguage == 1)
                {
                    RunOnUiThread(() => {
                        ContinueTXT.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ?";});
                }
                else if (MyValues.MyLanguage == 2)
                {
                    RunOnUiThread(() => {
                        ContinueTXT.Text = "ÎNCEARCĂ DIN NOU?";});
                }
                else if (MyValues.MyLanguage == 3)
                {
                    RunOnUiThread(() => {
                        ContinueTXT.Text = "RIPROVA?";});
                }

                // This is the same fade-out as LevelEnd, except that _EndLevelText fades out too.
                // ContinueTXT is then faded in over 0.5 s, raised above the scene and made
                // tappable.
                RunOnUiThread(() => {
                    _LevelTextC.Animate().Alpha(0).SetDuration(400).Start();
                    _EndLevelText.Animate().Alpha(0).SetDuration(400).Start();
                    _TakePhotosText.Animate().Alpha(0).SetDuration(400).Start();
                    _correctbird.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide1.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide2.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide3.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide4.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide5.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide6.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide7.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide8.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide9.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide10.Animate().Alpha(0).SetDuration(400).Start();
                    _ToHide11.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird1.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird2.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird3.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird4.Animate().Alpha(0).SetDuration(400).Start();
                    _Bird5.Animate().Alpha(0).SetDuration(400).Start();
                    _BirdToSpot.Animate().Alpha(0).SetDuration(400).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(400).Start();
                    TimerWithInst.Animate().Alpha(0).SetDuration(400).Start();
                    _mainchar.Animate().Alpha(0).SetDuration(400).Start();
                    ContinueTXT.Animate().Alpha(1).SetDuration(500).Start();
                    ContinueTXT.BringToFront();
                    ContinueTXT.Clickable = true;
                });
            }

            // The caption is rewritten on every tick, the last one included, so it ends on 0.
            if (MyValues.MyLanguage == 0) {
                RunOnUiThread(() => {
                    TimerWithInst.Text = "Find the correct bird!\nTime remaining: " + SecondsRemaining.ToString(); });
            }
            else if (MyValues.MyLanguage == 1) {
                RunOnUiThread(() => {
                TimerWithInst.Text = "ΒΡΕΣ ΤΟ ΣΩΣΤΟ ΠΟΥΛΑΚΙ!\nΧΡΟΝΟΣ ΠΟΥ ΑΠΟΜΕΝΕΙ: " + SecondsRemaining.ToString(); }); }
            else if (MyValues.MyLanguage == 2) {
                RunOnUiThread(() => {
                TimerWithInst.Text = "Hai sa fotografiem pasarea rosie!\nTimp ramas: " + SecondsRemaining.ToString(); }); }
            else if (MyValues.MyLanguage == 3) {
                RunOnUiThread(() => {
                TimerWithInst.Text = "Scegli l’immagine dell’uccello rosso!\nTempo rimanente: " + SecondsRemaining.ToString(); }); }
        }
        private void BirdAnimationTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            
        }
        /// <summary>
        /// RestartLevel is set only by the countdown expiring. Otherwise this tap follows a win. On
        /// either path the timers stop and the players are disposed before the next screen starts.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            MyPlayer.DisposeAll();
            if(RestartLevel)
            {
                StartActivity(typeof(Level1bw1));
                OverridePendingTransition(Resource.Animation.slideRight_in, Resource.Animation.slideRight_out);
            }
            else
            {
                StartActivity(typeof(Level1bw2));
                OverridePendingTransition(Resource.Animation.slideRight_in, Resource.Animation.slideRight_out);
            }
            
        }
        private void Inttimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() => { InstText.Animate().Alpha(0).SetDuration(3500).Start(); });
        }
        /// <summary>
        /// Fills every language-dependent view in one pass; the end text is set now but stays
        /// hidden until LevelEnd fades it in. The method is called from OnCreate on the UI thread,
        /// so each RunOnUiThread action runs at once, and any other MyLanguage value leaves the
        /// layout's texts.
        /// </summary>
        private void ChangeLang()
        {
            switch (MyValues.MyLanguage)
            {
                case 0:
                    RunOnUiThread(() => {
                        InstText.Text = "You are a birdwatcher and you are trying to take photos of specific kinds of birds! To take a photo of a bird, tap it with your finger! Let’s give it a try!";
                        _LevelTextC.Text = "Level 1\nBird Watching 1";
                        _TakePhotosText.Text = "TAKE PHOTO OF\nTHE RED BIRD";
                        _correctbird.SetImageResource(Resource.Drawable.bwred);
                        _EndLevelText.Text = "CONGRATULATIONS!\nYOU FOUND THEM ALL!";
                    });
                    break;
                case 1:
                    RunOnUiThread(() => {
                        InstText.Text = "Είσαι ένας φωτογράφος και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! Ας κάνουμε μια προσπάθεια!";
                        _LevelTextC.Text = "Επίπεδο 1\nBird Watching 1";
                        _TakePhotosText.Text = "ΒΡΕΣ ΤΟ \nΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!";
                        _correctbird.SetImageResource(Resource.Drawable.bwredgr);
                        _EndLevelText.Text = "ΣΥΓΧΑΡΗΤΗΡΙΑ!\nΤΑ ΒΡΗΚΕΣ ΟΛΑ!";
                    });
                    break;
                case 2:
                    RunOnUiThread(() => {
                        InstText.Text = "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! Pentru a fotografia o pasare, atinge-o cu degetul! Hai sa incercam! ";
                        _LevelTextC.Text = "Nivelul 1\nBird Watching 1";
                        _TakePhotosText.Text = "Hai sa fotografiem pasarea rosie!";
                        _correctbird.SetImageResource(Resource.Drawable.bwredro);
                        _EndLevelText.Text = "Felicitări!\nLe-ai găsit pe toate!";
                    });
                    break;
                case 3:
                    RunOnUiThread(() => {
                        InstText.Text = "SEI UN BIRDWATCHER E SAT CERCANDO DI FOTOGRAFARE DIVERSE SPECIE DI UCCELLI! PER FOTOGRAFARE UN UCCELLO CLICCA SU DI ESSO! FACCIAMO UNA PROVA!";
                        _LevelTextC.Text = "Livello 1\nBird Watching 1";
                        _TakePhotosText.Text = "Scegli l’immagine dell’uccello rosso!";
                        _correctbird.SetImageResource(Resource.Drawable.bwredit);
                        _EndLevelText.Text = "Congratulazioni!\nLi hai trovati tutti!!";
                    });
                    break;
            }
        }
        private void ScaleTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            ToScale2();
        }

        /// <summary>
        /// Only case 0 also swaps _BirdToSpot2's image; the other languages keep whatever image it
        /// already has.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            switch (MyValues.MyLanguage)
            {
                case 0:
                    RunOnUiThread(() => {
                        _TakePhotosText.Text = "TRY AGAIN!\nTAKE PHOTO OF THE RED BIRD!";
                        _BirdToSpot2.SetImageResource(Resource.Drawable.tap);
                    });
                    break;
                case 1:
                    RunOnUiThread(() => {
                        _TakePhotosText.Text = "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!\nΒΡΕΣ ΤΟ ΚΟΚΚΙΝΟ ΠΟΥΛΑΚΙ!";
                    });
                    break;
                case 2:
                    RunOnUiThread(() => {
                        _TakePhotosText.Text = "Incearca din nou!\nHai sa fotografiem pasarea rosie!";
                    });
                    break;
                case 3:
                    RunOnUiThread(() => {
                        _TakePhotosText.Text = "Ritenta!\nScegli l’immagine dell’uccello rosso!";
                    });
                    break;
            }
        }

        /// <summary>
        /// Fires 4 s after LevelEnd, so the end text has had its 2 s fade-in and some time on
        /// screen. It then fades out while ContinueTXT fades in over 1.5 s, and ContinueTXT is
        /// clickable from the start of that fade; cases 2 and 3 use the same label.
        /// </summary>
        private void StartLevel2_Elapsed(object sender, ElapsedEventArgs e)
        {
            switch (MyValues.MyLanguage)
            {
                case 0:
                    RunOnUiThread(() => {
                        ContinueTXT.Text = "Continue!";
                    });
                    break;
                case 1:
                    RunOnUiThread(() => {
                       ContinueTXT.Text = "Ξεκίνα μια νέα περιπέτεια!";
                    });
                    break;
                case 2:
                    RunOnUiThread(() => {
                        ContinueTXT.Text = "Continua!";
                    });
                    break;
                case 3:
                    RunOnUiThread(() => {
                        ContinueTXT.Text = "Continua!";
                    });
                    break;
            }

            RunOnUiThread(() => {
                _EndLevelText.Animate().Alpha(0).SetDuration(1500).Start();
                ContinueTXT.Clickable = true;
                ContinueTXT.Animate().Alpha(1).SetDuration(1500).Start();
                ContinueTXT.BringToFront();
                LLContinue.BringToFront();
            });
        }

        /// <summary>
        /// Runs 2 s after the third correct bird's HideCorrect, which gives that bird's 1.25 s fade
        /// time to finish. It then runs LevelEnd, plays the congratulation clip when MyVolume is 1,
        /// and arms StartLevel2.
        /// </summary>
        private void Level2Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            LevelEnd();
            if(MyValues.MyVolume == 1)
            {
                if(MyValues.MyLanguage == 0)
                {
                    MyPlayer.PlayCongEN(this);
                }
                else if(MyValues.MyLanguage == 1)
                {
                    MyPlayer.PlayCongGR(this);
                }
                else if (MyValues.MyLanguage == 2)
                {
                    MyPlayer.PlayCongRO(this);
                }
                else if (MyValues.MyLanguage == 3)
                {
                    MyPlayer.PlayCongIT(this);
                }
            }
            StartLevel2.Enabled = true;
        }
        /// <summary>
        /// Ends a repeat tap on a wrong bird: the prompt fades over 1.25 s and only the bird named
        /// by RepeatedBird is made clickable. BusyMoving is left alone because the repeat path
        /// never sets it.
        /// </summary>
        private void HideMessageOnBird_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() => {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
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
        /// Stops the play timers. TimeTick is left to HideCorrect, which turns it off before arming
        /// Level2Timer. Of all the views, only _EndLevelText fades in, over 2 s, and it is raised
        /// above the fading scene.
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

            RunOnUiThread(() => {
                _LevelTextC.Animate().Alpha(0).SetDuration(400).Start();
                _EndLevelText.Animate().Alpha(1).SetDuration(2000).Start();
                _EndLevelText.BringToFront();
                _TakePhotosText.Animate().Alpha(0).SetDuration(400).Start();
                _correctbird.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide1.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide2.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide3.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide4.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide5.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide6.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide7.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide8.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide9.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide10.Animate().Alpha(0).SetDuration(400).Start();
                _ToHide11.Animate().Alpha(0).SetDuration(400).Start();
                _Bird1.Animate().Alpha(0).SetDuration(400).Start();
                _Bird2.Animate().Alpha(0).SetDuration(400).Start();
                _Bird3.Animate().Alpha(0).SetDuration(400).Start();
                _Bird4.Animate().Alpha(0).SetDuration(400).Start();
                _Bird5.Animate().Alpha(0).SetDuration(400).Start();
                _BirdToSpot.Animate().Alpha(0).SetDuration(400).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(400).Start();
                TimerWithInst.Animate().Alpha(0).SetDuration(400).Start();
                _mainchar.Animate().Alpha(0).SetDuration(400).Start();
            });
        }
        /// <summary>
        /// Runs 4 s after a wrong walk ends: the prompt fades and all birds take taps again. Unlike
        /// HideCorrect, it leaves BirdClicked at 2 or 5, so the next tap on that same bird takes
        /// the repeat path instead of walking.
        /// </summary>
        private void HideWrong_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() => {
                _TakePhotosText.Animate().Alpha(0).SetDuration(1250).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1250).Start();
            });
            BusyMoving = false;
            EnableAll();
        }
        /// <summary>
        /// The two images swap on each 1250 ms tick, so one full blink takes 2.5 s.
        /// </summary>
        private void BlinkSearching_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(BirdGlowCounter == 1)
            {
                RunOnUiThread(() => {
                    _BirdToSpot.SetImageResource(Resource.Drawable.foc);
                });
                BirdGlowCounter = 2;
            }
            else if(BirdGlowCounter == 2)
            {
                RunOnUiThread(() => {
                    _BirdToSpot.SetImageResource(Resource.Drawable.tap);
                });
                BirdGlowCounter = 1;
            }
        }
        /// <summary>
        /// Birds 1, 3 and 4 count as correct and 2 and 5 as wrong. BirdClicked is assigned only
        /// when no move is running, so a tap that BirdClick ignores leaves HideCorrect acting on
        /// the bird walked to.
        /// </summary>
        private void _Bird1_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 1; }
            BirdClick(_Bird1.GetX(), _Bird1.GetY(), true);
        }
        private void _Bird2_Click(object sender, EventArgs e)
        {
            // This path runs on a second tap on bird 2 after a wrong walk to it, when BirdClicked
            // is still 2 and no walk is running. The wrong feedback is given in place: clip,
            // prompt and a 2 s HideMessageOnBird, with no walk and no lock on the other birds.
            if (BirdClicked == 2 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }
                RepeatedBird = 2;
                RunOnUiThread(() => {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                // Covers a first tap on bird 2 and any tap during a walk; BirdClick ignores the
                // latter.
                if (!BusyMoving) { BirdClicked = 2; }
                BirdClick(_Bird2.GetX(), _Bird2.GetY(), false);
            }
        }
        private void _Bird3_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 3; }
            BirdClick(_Bird3.GetX(), _Bird3.GetY(), true);
        }
        private void _Bird4_Click(object sender, EventArgs e)
        {
            if (!BusyMoving) { BirdClicked = 4; }
            BirdClick(_Bird4.GetX(), _Bird4.GetY(), true);
        }
        private void _Bird5_Click(object sender, EventArgs e)
        {
            // The same repeat path as bird 2, keyed on BirdClicked being 5.
            if (BirdClicked == 5 && !BusyMoving)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }

                RepeatedBird = 5;
                RunOnUiThread(() => {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                if (!BusyMoving) { BirdClicked = 5; }
                BirdClick(_Bird5.GetX(), _Bird5.GetY(), false);
            }
        }
        /// <summary>
        /// Does nothing while BusyMoving is set. Otherwise it locks all birds, records the outcome
        /// for MoveMainChar_Elapsed, and walks and turns _mainchar toward the tapped bird's X and
        /// Y.
        /// </summary>
        private void BirdClick(float birdx, float birdy, bool CorrectB)
        {
            if (!BusyMoving)
            {
                DisableAll();
                CorrectBird = CorrectB;
                BusyMoving = true;
                var x = _mainchar.GetX();
                var y = _mainchar.GetY();
                float TargetAngle = 0f;
                float xToMove = 0f;
                float yToMove = 0f;

                // The character stops 80 px short on each axis, on the side it comes from.
                // Example: from x 100, a bird at x 600 gives xToMove 520; from x 900 it gives 680.
                if (x > birdx)
                {
                    xToMove = birdx + 80;
                }
                else
                {
                    xToMove = birdx - 80;
                }
                if (y > birdy)
                {
                    yToMove = birdy + 80;
                }
                else
                {
                    yToMove = birdy - 80;
                }

                try
                {
                    // The result is a rotation in degrees, clockwise from the image's upright
                    // pose. A bird straight right gives 90 + atan(0) = 90, and straight left gives
                    // 0 - 90 = -90. With equal X the float division yields an infinity, so a bird
                    // straight below gives 90 + 90 = 180 and straight above 90 - 90 = 0;
                    // down-right at 45 degrees gives 135.
                    if (birdx < x)
                    {
                        TargetAngle = Convert.ToSingle(((Math.Atan(((birdy - y) / (birdx - x)))) * (180 / Math.PI)) - 90);
                    }
                    else
                    {
                        TargetAngle = Convert.ToSingle(90 + (((Math.Atan(((birdy - y) / (birdx - x)))) * (180 / Math.PI))));
                    }
                }
                catch (Exception)
                {
                    TargetAngle = 0f;
                }
                // The walk lasts 3000 ms and the turn 1000 ms, so the character faces the bird
                // well before it arrives.
                RunOnUiThread(() => {
                    //** animation
                    _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                    _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                    //** rotation
                    _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
                });
                //wait to move
                MoveMainChar.Interval = 3000;
                MoveMainChar.Enabled = true;
            }
        }
        /// <summary>
        /// Frames run first, base, second, base: ph11, ph, ph12, ph when MyChar is 1, and ph21,
        /// ph2, ph22, ph2 for any other value.
        /// </summary>
        private void PipeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (MyValues.MyChar == 1)
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph11);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph12);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph);
                    });
                    PipeCounter = 1;
                }
            }
            else
            {
                if (PipeCounter == 1)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph21);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 2)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph2);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 3)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph22);
                    });
                    PipeCounter++;
                }
                else if (PipeCounter == 4)
                {
                    RunOnUiThread(() => {
                        _mainchar.SetImageResource(Resource.Drawable.ph2);
                    });
                    PipeCounter = 1;
                }
            }
        }
        /// <summary>
        /// Runs as the walk ends. A correct pick raises CorrectBirdsFound here, 4 s before
        /// HideCorrect checks it. A wrong pick shows the prompt and leaves taps locked until
        /// HideWrong.
        /// </summary>
        private void MoveMainChar_Elapsed(object sender, ElapsedEventArgs e)
        {
            MoveMainChar.Enabled = false;
            if (CorrectBird)
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayCorrectEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayCorrectGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayCorrectRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayCorrectIT(this);
                    }
                }

                CorrectBirdsFound++;
                RunOnUiThread(() => {
                    _correctbird.BringToFront();
                    LLCorrect.BringToFront();
                    _correctbird.Animate().Alpha(1).SetDuration(1000).Start();
                });
                HideCorrect.Enabled = true;
            }
            else
            {
                if (MyValues.MyVolume == 1)
                {
                    if (MyValues.MyLanguage == 0)
                    {
                        MyPlayer.PlayWrongEN(this);
                    }
                    else if (MyValues.MyLanguage == 1)
                    {
                        MyPlayer.PlayWrongGR(this);
                    }
                    else if (MyValues.MyLanguage == 2)
                    {
                        MyPlayer.PlayWrongRO(this);
                    }
                    else if (MyValues.MyLanguage == 3)
                    {
                        MyPlayer.PlayWrongIT(this);
                    }
                }

                RunOnUiThread(() => {
                    _TakePhotosText.BringToFront();
                    _BirdToSpot2.BringToFront();
                    _TakePhotosText.Animate().Alpha(1).SetDuration(1250).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(1250).Start();
                });
                HideWrong.Enabled = true;
            }
        }
        /// <summary>
        /// This fades and lifts the photographed bird, then unlocks taps. After three correct
        /// photos the countdown stops and Level2Timer begins the end sequence. The photographed
        /// bird loses its click handler, so tapping it again does not raise the count.
        /// </summary>
        private void HideCorrect_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The removed bird gets another image and rises to Y -100 over 1.5 s while it fades
            // over 1.25 s, so it leaves through the top edge of its parent.
            RunOnUiThread(() => {
                if (BirdClicked == 1)
                {
                    _Bird1.Click -= _Bird1_Click;
                    _Bird1.SetImageResource(Resource.Drawable.transps);
                    _Bird1.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird1.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 2)
                {
                    _Bird2.Animate().Alpha(0).SetDuration(1250).Start();
                }
                else if (BirdClicked == 3)
                {
                    _Bird3.Click -= _Bird3_Click;
                    _Bird3.SetImageResource(Resource.Drawable.transps);
                    _Bird3.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird3.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 4)
                {
                    _Bird4.Click -= _Bird4_Click;
                    _Bird4.SetImageResource(Resource.Drawable.transps);
                    _Bird4.Animate().Alpha(0).SetDuration(1250).Start();
                    _Bird4.Animate().Y(-100).SetDuration(1500).Start();
                }
                else if (BirdClicked == 5)
                {
                    _Bird5.Animate().Alpha(0).SetDuration(1250).Start();
                }

                _correctbird.Animate().Alpha(0).SetDuration(3000).Start();
            });

            HideCorrect.Enabled = false;
            // Taps reopen at once, while the fades are still running.
            BusyMoving = false;
            EnableAll();
            if (CorrectBirdsFound == 3)
            {
                TimeTick.Enabled = false;
                Level2Timer.Enabled = true;
            }
        }
        private void HideTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

        }
        private void GameTimer_Elapsed(object sender, ElapsedEventArgs e)
        {

        }
        /// <summary>
        /// Three intro steps on one timer, chosen by TimerCounter. At 1.25 s the prompt fades in; 5
        /// s later it fades out; 2.5 s after that, about 8.75 s in, the scene fades in and play
        /// begins. Step 1 re-arms the one-shot timer only by setting Interval, which on a timer
        /// that has already fired with AutoReset false raises Elapsed once more; step 2 also calls
        /// Start.
        /// </summary>
        private void StartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            if(TimerCounter == 1)
            {
                RunOnUiThread(() => {
                    _TakePhotosText.Animate().Alpha(1).SetDuration(2000).Start();
                    _BirdToSpot2.Animate().Alpha(1).SetDuration(2000).Start();
                });

                StartTimer.Interval = 5000;
            }
            else if(TimerCounter == 2)
            {
                RunOnUiThread(() => {
                    _TakePhotosText.Animate().Alpha(0).SetDuration(2500).Start();
                    _BirdToSpot2.Animate().Alpha(0).SetDuration(2500).Start();
                });
                StartTimer.Interval = 2500;
                StartTimer.Start();
            }
            else if(TimerCounter ==  3)
            {
                RunOnUiThread(() => {
                    TimerWithInst.Animate().Alpha(1).SetDuration(2000).Start();
                    InstText.Animate().Alpha(1).SetDuration(2000).Start();
                    _LevelTextC.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide1.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide2.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide3.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide4.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide5.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide6.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide7.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide8.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide9.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide10.Animate().Alpha(1).SetDuration(2000).Start();
                    _ToHide11.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird1.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird2.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird3.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird4.Animate().Alpha(1).SetDuration(2000).Start();
                    _Bird5.Animate().Alpha(1).SetDuration(2000).Start();
                    _mainchar.Animate().Alpha(1).SetDuration(2000).Start();
                    _BirdToSpot.Animate().Alpha(1).SetDuration(2000).Start();

                    // Later BringToFront calls end up higher within their parents. The final order
                    // from bottom to top is the _ToHide views, then the birds, then the character,
                    // then the instruction views.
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
                    BringAllToFront();

                    InstText.BringToFront();
                    LLInst.BringToFront();
                    LLTryAgain.BringToFront();
                });

                // StartTimer is shut down for good here. BlinkSearching starts the blink of
                // _BirdToSpot, on its own 1250 ms period.
                StartTimer.AutoReset = false;
                StartTimer.Stop();
                StartTimer.Enabled = false;
                GameTimer.Start();
                GameTimer.Interval = 1750;
                GameTimer.AutoReset = false;
                GameTimer.Enabled = true;
                BlinkSearching.Enabled = true;
            }
            TimerCounter++;
        }

        /// <summary>
        /// Runs once, from scaleTimer. Each collected child's X and Y are multiplied by the
        /// screen's width and height divided by 2000 and 1200, and its scale is changed by that
        /// ratio minus 1. Example: a 1600 by 960 screen gives 0.8 both ways, so a view at X 1000
        /// moves to 800 and ScaleXBy(-0.2) takes a scale of 1 to 0.8.
        /// </summary>
        private void ToScale2()
        {
            DisplayMetrics displayMetrics = Resources.DisplayMetrics;
            int MyHeight = displayMetrics.HeightPixels;
            int MyWidth = displayMetrics.WidthPixels;
            double ScaleWidth = MyWidth / 1920d;
            double ScaleHeight = MyHeight / 1080d;
            List<View> ViewsToScale = new List<View>();
            // Only the direct children of this AbsoluteLayout are visited; views nested inside
            // them move only with their parent.
            AbsoluteLayout root = FindViewById<AbsoluteLayout>(Resource.Id.absone);
            for (int i = 0; i < root.ChildCount; i++)
            {
                // Only a child whose id is none of these six, RLContinue among them, is collected
                // and scaled.
                if (!(root.GetChildAt(i).Id == Resource.Id.InstText || root.GetChildAt(i).Id == Resource.Id.BirdToSpot ||
                        root.GetChildAt(i).Id == Resource.Id.TakePhotosText ||
                    root.GetChildAt(i).Id == Resource.Id.correctbird ||
                    root.GetChildAt(i).Id == Resource.Id.ContinueNext) &&
                    !(root.GetChildAt(i).Id == Resource.Id.RLContinue))
                {
                    ViewsToScale.Add(root.GetChildAt(i));
                }
            }
            foreach (View cview in ViewsToScale)
            {
                // All actions share the two captured ratio variables. Each action reassigns both
                // at its start, so the subtraction below never carries from one view to the next.
                RunOnUiThread(() => {
                    ScaleWidth = MyWidth / 2000d;
                    ScaleHeight = MyHeight / 1200d;
                    cview.Animate().X(cview.GetX() * Convert.ToSingle(ScaleWidth)).SetDuration(2500).Start();
                    cview.Animate().Y(cview.GetY() * Convert.ToSingle(ScaleHeight)).SetDuration(2500).Start();
                    // Every branch leaves the ratio minus 1, and exactly 1 gives 0, which is the
                    // change that ScaleXBy and ScaleYBy add to the current scale.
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
        /// A 1 ms fade acts as an immediate hide, and later fades animate from alpha 0. Attaching a
        /// Click handler in OnCreate made ContinueTXT clickable, so clearing Clickable afterwards
        /// keeps the hidden control from taking taps.
        /// </summary>
        private void HideAllAtStart()
        {
            RunOnUiThread(() => {
                TimerWithInst.Animate().Alpha(0).SetDuration(1).Start();
                ContinueTXT.Animate().Alpha(0).SetDuration(1).Start();
                InstText.Animate().Alpha(0).SetDuration(1).Start();
                _LevelTextC.Animate().Alpha(0).SetDuration(1).Start();
                _TakePhotosText.Animate().Alpha(0).SetDuration(1).Start();
                _BirdToSpot.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide1.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide2.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide3.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide4.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide5.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide6.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide7.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide8.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide9.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide10.Animate().Alpha(0).SetDuration(1).Start();
                _ToHide11.Animate().Alpha(0).SetDuration(1).Start();
                _Bird1.Animate().Alpha(0).SetDuration(1).Start();
                _Bird2.Animate().Alpha(0).SetDuration(1).Start();
                _Bird3.Animate().Alpha(0).SetDuration(1).Start();
                _Bird4.Animate().Alpha(0).SetDuration(1).Start();
                _Bird5.Animate().Alpha(0).SetDuration(1).Start();
                _mainchar.Animate().Alpha(0).SetDuration(1).Start();
                _correctbird.Animate().Alpha(0).SetDuration(1).Start();
                _EndLevelText.Animate().Alpha(0).SetDuration(1).Start();
                _BirdToSpot2.Animate().Alpha(0).SetDuration(1).Start();
                _BirdToSpot.Animate().Alpha(0).SetDuration(1).Start();
                ContinueTXT.Clickable = false;
            });
        }
        /// <summary>
        /// The character is raised last, so it is drawn above all five birds.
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
        /// Clickable false keeps taps on the birds from reaching their Click handlers while a walk
        /// or its outcome runs; EnableAll reverses it. Called from a click handler, the action runs
        /// at once, but from a timer thread it is queued, so BusyMoving is what locks walks
        /// immediately.
        /// </summary>
        private void DisableAll()
        {
            RunOnUiThread(() => {
                _Bird1.Clickable = false;
                _Bird2.Clickable = false;
                _Bird3.Clickable = false;
                _Bird4.Clickable = false;
                _Bird5.Clickable = false;
            });
        }
        private void EnableAll()
        {
            RunOnUiThread(() => {
                _Bird1.Clickable = true;
                _Bird2.Clickable = true;
                _Bird3.Clickable = true;
                _Bird4.Clickable = true;
                _Bird5.Clickable = true;
            });
        }
    }
}
