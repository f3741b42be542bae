/*
 * Runs one bird-photographing round: the player taps a bird, the character walks to it, and on
 * arrival the bird is judged against a fixed table. Almost every step is driven by System.Timers
 * timers made through NewTimer, so StopAllTimers can halt them all together. The intro runs
 * OnCreate, then StartTimer's three steps, then BlinkSearching. Each tap runs Bird_Click,
 * BirdClick, MoveMainChar, then HideCorrect or HideWrong, and those two re-enable taps. The third
 * correct bird leads on through Level2Timer and StartLevel2 to ContinueTXT. BusyMoving,
 * BirdClicked, CorrectBird, Photographed and CorrectBirdsFound carry state between these steps,
 * and TimeTick can end the round at any time.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;

namespace BirdWatch
{
    /// <summary>
    /// Level 3, Bird Watching 1, between Level2bw3 and Level3bw3. Birds 2, 3 and 5 are the yellow
    /// birds to photograph; birds 1 and 4 are wrong. NoHistory keeps this screen off the back stack.
    /// </summary>
    [Activity(Label = "level3bw1", Theme = "@style/Theme.AppCompat.Light.NoActionBar", NoHistory = true, ScreenOrientation = ScreenOrientation.Landscape)]
    public class Level3bw1 : Activity
    {
        // Texts in MyLanguage order: 0 English, 1 Greek, 2 Romanian, 3 Italian.
        static readonly string[] InstTexts =
        {
            "You are a birdwatcher and you are trying to take photos of specific kinds of birds! To take a photo of a bird, tap it with your finger! Then, you will see the birdwatcher move in order to take a photo of the bird! Let’s give it a try!",
            "Είσαι ένας birdwatcher και προσπαθείς να τραβήξεις φωτογραφίες από συγκεκριμένα είδη πουλιών! Για να φωτογραφήσεις ένα πουλί, άγγιξέ το με το δάχτυλό σου! Έπειτα, θα δεις τον birdwatcher να κινείται για να φωτογραφήσει το πουλί! Ας κάνουμε μια προσπάθεια!",
            "Esti un observator de pasari si incerci sa fotografiezi tipuri specifice de pasari! Pentru a fotografia o pasare, atinge-o cu degetul! Apoi vei observa ca obiectivul se misca pentru a face o fotografie cu pasarea! Hai sa incercam! ",
            "Sei un birdwatcher e stai cercando fotografare diverse specie di uccelli! Per fotografare un uccello clicca su di esso! Vedrai il tuo personaggio muoversi nella direzione dell’uccello indicato per scattare una fotografia! Facciamo una prova!"
        };
        /// <summary>
        /// Like every text table here, indexed directly by MyValues.MyLanguage, so each must keep
        /// exactly four entries in the same order.
        /// </summary>
        static readonly string[] LevelTexts = { "Level 3\nBird Watching 1", "Επίπεδο 3\nBird Watching 1", "Nivelul 3\nBird Watching 1", "Livello 3\nBird Watching 1" };
        static readonly string[] TakePhotosTexts = { "TAKE PHOTO OF\nTHE YELLOW BIRD", "ΒΡΕΣ ΤΟ \nΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!", "Hai sa fotografiem pasarea galbena!", "Scegli l’immagine dell’uccello giallo!" };
        static readonly string[] RetryTexts = { "TRY AGAIN!\nTAKE PHOTO OF THE YELLOW BIRD!", "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ!\nΒΡΕΣ ΤΟ ΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!", "Incearca din nou!\nHai sa fotografiem pasarea galbena!", "Ritenta!\nScegli l’immagine dell’uccello giallo!" };
        static readonly string[] FindTexts = { "Find the correct bird!", "ΒΡΕΣ ΤΟ ΚΙΤΡΙΝΟ ΠΟΥΛΑΚΙ!", "Hai sa fotografiem pasarea galbena!", "Scegli l’immagine dell’uccello giallo!" };
        static readonly string[] TimeTexts = { "Find the correct bird!\nTime remaining: ", "ΒΡΕΣ ΤΟ ΣΩΣΤΟ ΠΟΥΛΑΚΙ!\nΧΡΟΝΟΣ ΠΟΥ ΑΠΟΜΕΝΕΙ: ", "Hai sa fotografiem pasarea galbena!\nTimp ramas: ", "Scegli l’immagine dell’uccello giallo!\nTempo rimanente: " };
        static readonly string[] TryAgainTexts = { "TRY AGAIN?", "ΠΡΟΣΠΑΘΗΣΕ ΞΑΝΑ?", "ÎNCEARCĂ DIN NOU?", "RIPROVA?" };
        static readonly string[] ContinueTexts = { "Continue!", "Ξεκίνα μια νέα περιπέτεια!", "Continua!", "Continua!" };
        static readonly string[] EndLevelTexts = { "CONGRATULATIONS!\nYOU FOUND THEM ALL!", "ΣΥΓΧΑΡΗΤΗΡΙΑ!\nΤΑ ΒΡΗΚΕΣ ΟΛΑ!", "Felicitări!\nLe-ai găsit pe toate!", "Congratulazioni!\nLi hai trovati tutti!!" };
        /// <summary>
        /// The photo shown on a correct shot, chosen per language in ChangeLang.
        /// </summary>
        static readonly int[] CorrectBirdImages = { Resource.Drawable.Birdyellowclick, Resource.Drawable.Yellowbirdclick, Resource.Drawable.Yellowbird02, Resource.Drawable.Birdyellowclicktrimmed };
        // The character's frames, cycled every 750 ms: MyChar 1 the boy, 2 the girl.
        static readonly int[] BoyFrames = { Resource.Drawable.Pipe2_3, Resource.Drawable.Pipe1_3, Resource.Drawable.Pipe3_3, Resource.Drawable.Pipe1_3 };
        /// <summary>
        /// Both frame tables have four entries, so PipeCounter's wrap-around at 4 fits either
        /// character.
        /// </summary>
        static readonly int[] GirlFrames = { Resource.Drawable.Pipe2b, Resource.Drawable.Pipe1b, Resource.Drawable.Pipe3b, Resource.Drawable.Pipe1b };
        /// <summary>
        /// Indexed by bird number minus one; exactly three entries are true, which matches the
        /// CorrectBirdsFound == 3 test that ends the level.
        /// </summary>
        static readonly bool[] CorrectBirds = { false, true, true, false, true };

        /// <summary>
        /// Views are looked up once in OnCreate and used by the timer handlers afterwards.
        /// </summary>
        LinearLayout LLInst, LLTryAgain, LLContinue, LLCorrect;
        TextView ContinueTXT, InstText, _LevelTextC, _TakePhotosText, _EndLevelText, TimerWithInst;
        ImageView _BirdToSpot, _BirdToSpot2, _correctbird, _mainchar;
        /// <summary>
        /// _Birds[i] is bird i + 1, the same indexing as CorrectBirds and Photographed.
        /// </summary>
        ImageView[] _Birds, _ToHide;
        /// <summary>
        /// Everything that fades in together after the intro and fades out together at the end.
        /// </summary>
        readonly List<View> Scene = new List<View>();
        /// <summary>
        /// Filled only by NewTimer; StopAllTimers relies on every timer being registered here.
        /// </summary>
        readonly List<Timer> Timers = new List<Timer>();
        /// <summary>
        /// The two views of the try-again message, faded in and out as one group.
        /// </summary>
        View[] Hint;
        /// <summary>
        /// Set in HideCorrect; EnableAll reads it to keep photographed birds untappable.
        /// </summary>
        readonly bool[] Photographed = new bool[5];
        /// <summary>
        /// TimerCounter starts at 1 for StartTimer's step count; BirdGlowCounter toggles between 1
        /// and 2; BirdClicked 0 means no bird tapped yet.
        /// </summary>
        int TimerCounter = 1, PipeCounter = 0, BirdGlowCounter = 1, BirdClicked = 0, CorrectBirdsFound = 0;
        /// <summary>
        /// At one tick per second, 189 gives just over three minutes before the time-out.
        /// </summary>
        int SecondsRemaining = 189;
        /// <summary>
        /// BusyMoving guards against a second walk starting while one is under way.
        /// </summary>
        bool RestartLevel = false, CorrectBird = false, BusyMoving = false;
        Timer inttimer, scaleTimer, ChangeTextBirdTimer, StartTimer, PipeTimer, BlinkSearching, TimeTick,
            MoveMainChar, HideCorrect, HideWrong, HideMessageOnBird, Level2Timer, StartLevel2;

        /// <summary>
        /// Goes back to the menu and does not call the base back handling; the timers are stopped
        /// first so none fires on this screen afterwards.
        /// </summary>
        public override void OnBackPressed()
        {
            StopAllTimers();
            StartActivity(typeof(MainActivity));
            OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);
        }

        protected override void OnCreate(Bundle savedInstanceState)
        {
            // The layout must be set before FindViewById can return the views below.
            base.OnCreate(savedInstanceState);
            SetContentView(Resource.Layout.level3bw1);

            // Each Elapsed runs on a pool thread, so view changes go through RunOnUiThread. A
            // one-shot timer fires once each time it is enabled.
            inttimer = NewTimer(14000, false, Inttimer_Elapsed);
            // Rescales the layout once, 200 ms in.
            scaleTimer = NewTimer(200, false, ScaleTimer_Elapsed);
            ChangeTextBirdTimer = NewTimer(10000, false, ChangeTextBirdTimer_Elapsed);
            // Begins the intro chain; StartTimer_Elapsed re-arms it with new intervals.
            StartTimer = NewTimer(1250, false, StartTimer_Elapsed);
            // Repeating timers below keep running until they are disabled or stopped.
            PipeTimer = NewTimer(750, true, PipeTimer_Elapsed);
            BlinkSearching = NewTimer(1250, true, BlinkSearching_Elapsed);
            TimeTick = NewTimer(1000, true, TimeTick_Elapsed);
            // 3000 ms matches the length of the walk animation in BirdClick, so the judgement
            // comes on arrival.
            MoveMainChar = NewTimer(3000, false, MoveMainChar_Elapsed);
            HideCorrect = NewTimer(4000, false, HideCorrect_Elapsed);
            HideWrong = NewTimer(4000, false, HideWrong_Elapsed);
            HideMessageOnBird = NewTimer(2000, false, HideMessageOnBird_Elapsed);
            Level2Timer = NewTimer(2000, false, Level2Timer_Elapsed);
            StartLevel2 = NewTimer(4000, false, StartLevel2_Elapsed);

            // All lookups finish before any timer is enabled, so no handler can see a null view.
            ContinueTXT = FindViewById<TextView>(Resource.Id.ContinueTXT);
            LLInst = FindViewById<LinearLayout>(Resource.Id.LLInst);
            LLTryAgain = FindViewById<LinearLayout>(Resource.Id.LLTryAgain);
            LLContinue = FindViewById<LinearLayout>(Resource.Id.LLContinue);
            LLCorrect = FindViewById<LinearLayout>(Resource.Id.LLCorrect);
            InstText = FindViewById<TextView>(Resource.Id.InstText);
            _LevelTextC = FindViewById<TextView>(Resource.Id.LevelTextC);
            _TakePhotosText = FindViewById<TextView>(Resource.Id.TakePhotosText);
            _EndLevelText = FindViewById<TextView>(Resource.Id.EndLevelText);
            TimerWithInst = FindViewById<TextView>(Resource.Id.TimerWithInst);
            _BirdToSpot = FindViewById<ImageView>(Resource.Id.BirdToSpot);
            _BirdToSpot2 = FindViewById<ImageView>(Resource.Id.BirdToSpot2);
            _correctbird = FindViewById<ImageView>(Resource.Id.correctbird);
            _mainchar = FindViewById<ImageView>(Resource.Id.mainchar);
            _Birds = new[]
            {
                FindViewById<ImageView>(Resource.Id.Bird1), FindViewById<ImageView>(Resource.Id.Bird2), FindViewById<ImageView>(Resource.Id.Bird3),
                FindViewById<ImageView>(Resource.Id.Bird4), FindViewById<ImageView>(Resource.Id.Bird5)
            };
            _ToHide = new[]
            {
                FindViewById<ImageView>(Resource.Id.ToHide1), FindViewById<ImageView>(Resource.Id.ToHide2), FindViewById<ImageView>(Resource.Id.ToHide3),
                FindViewById<ImageView>(Resource.Id.ToHide4), FindViewById<ImageView>(Resource.Id.ToHide5), FindViewById<ImageView>(Resource.Id.ToHide6),
                FindViewById<ImageView>(Resource.Id.ToHide7), FindViewById<ImageView>(Resource.Id.ToHide8), FindViewById<ImageView>(Resource.Id.ToHide9),
                FindViewById<ImageView>(Resource.Id.ToHide10), FindViewById<ImageView>(Resource.Id.ToHide11)
            };
            // In drawing order: the scenery, the birds above it, then the character.
            Scene.AddRange(_ToHide);
            Scene.AddRange(_Birds);
            Scene.Add(_mainchar);
            Scene.Add(_BirdToSpot);
            Hint = new View[] { _TakePhotosText, _BirdToSpot2 };

            ContinueTXT.Click += ContinueTXT_Click;
            // Bird numbers run from 1 to 5 to match Bird_Click and CorrectBirds.
            for (int bird = 1; bird <= _Birds.Length; bird++)
            {
                // A for-loop variable is shared by all of its iterations, so without this copy
                // every lambda would see the final value 6 and index past the arrays.
                int tapped = bird;
                _Birds[bird - 1].Click += (sender, e) => Bird_Click(tapped);
            }

            // Everything starts invisible before the timers begin the intro fades.
            HideAllAtStart();
            inttimer.Enabled = true;
            scaleTimer.Enabled = true;
            ChangeTextBirdTimer.Enabled = true;
            StartTimer.Enabled = true;
            PipeTimer.Enabled = true;
            // Fills in the texts in the chosen language before anything becomes visible.
            ChangeLang();
            StartTimerIf1();
        }

        private Timer NewTimer(double interval, bool autoReset, ElapsedEventHandler elapsed)
        {
            // AutoReset false makes a one-shot timer that stays stopped after firing until Enabled
            // is set again.
            var timer = new Timer(interval) { AutoReset = autoReset };
            timer.Elapsed += elapsed;
            Timers.Add(timer);
            return timer;
        }

        /// <summary>
        /// Stops every timer of this screen, so that none of them fires on it once it is left or
        /// its time has run out.
        /// </summary>
        private void StopAllTimers()
        {
            Timers.ForEach(timer => timer.Stop());
        }

        /// <summary>
        /// Plays the clip of the chosen language, from the four given in MyLanguage order, when
        /// sound is on.
        /// </summary>
        private void PlaySound(params Action<Context>[] clips)
        {
            if (MyValues.MyVolume == 1)
            {
                // MyLanguage picks the clip; for example, 1 plays the second argument, the Greek
                // clip. The clip gets this activity as its context.
                clips[MyValues.MyLanguage](this);
            }
        }

        private void Fade(float alpha, long duration, IEnumerable<View> views)
        {
            foreach (View view in views)
            {
                // Each view animates on its own; the call returns at once and the fades run in
                // parallel.
                view.Animate().Alpha(alpha).SetDuration(duration).Start();
            }
        }

        /// <summary>
        /// Only difficulty 1 counts down; otherwise the caption shows just the instruction.
        /// </summary>
        private void StartTimerIf1()
        {
            // Only MyDiff 1 starts the countdown; any other value leaves TimeTick off for the
            // whole round.
            if (MyValues.MyDiff == 1)
            {
                TimeTick.Enabled = true;
            }
            else
            {
                RunOnUiThread(() => { TimerWithInst.Text = FindTexts[MyValues.MyLanguage]; });
            }
        }

        /// <summary>
        /// Once a second from 189. At 0 play stops, the birds are locked and ContinueTXT offers to
        /// restart the level.
        /// </summary>
        private void TimeTick_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Counts 189 down to 0 on the first 189 ticks. The tick after 0 is shown takes the
            // else branch, so time-out comes about 190 seconds after the start.
            if (SecondsRemaining > 0)
            {
                SecondsRemaining--;
            }
            else
            {
                // StopAllTimers halts TimeTick too, so this branch runs only once.
                StopAllTimers();
                DisableAll();
                // Tells ContinueTXT_Click to restart this level instead of going on.
                RestartLevel = true;
                RunOnUiThread(() =>
                {
                    ContinueTXT.Text = TryAgainTexts[MyValues.MyLanguage];
                    Fade(0, 400, Scene);
                    Fade(0, 400, new View[] { _LevelTextC, _EndLevelText, _TakePhotosText, _correctbird, _BirdToSpot2, TimerWithInst });
                    ContinueTXT.Animate().Alpha(1).SetDuration(500).Start();
                    LLContinue.BringToFront();
                    ContinueTXT.Clickable = true;
                });
            }
            // Runs on every tick, including the final one, so the caption ends at 0.
            RunOnUiThread(() => { TimerWithInst.Text = TimeTexts[MyValues.MyLanguage] + SecondsRemaining; });
        }

        /// <summary>
        /// After a time-out this restarts the level; after a win it goes on to Level3bw3.
        /// </summary>
        private void ContinueTXT_Click(object sender, EventArgs e)
        {
            StopAllTimers();
            // Called before the next screen starts, so this screen's audio is dealt with before
            // leaving.
            MyPlayer.DisposeAll();
            if (RestartLevel)
            {
                // A fresh instance starts with every field at its initial value, the countdown at
                // 189 included.
                StartActivity(typeof(Level3bw1));
            }
            else
            {
                StartActivity(typeof(Level3bw3));
            }
            OverridePendingTransition(Resource.Animation.fadein, Resource.Animation.fadeout);
        }

        private void Inttimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Fires once, 14 s in, and slowly fades out the instruction text.
            RunOnUiThread(() => { InstText.Animate().Alpha(0).SetDuration(3500).Start(); });
        }

        private void ChangeLang()
        {
            // The language is read once, before the UI update, so all five views get the same
            // language.
            int lang = MyValues.MyLanguage;
            RunOnUiThread(() =>
            {
                InstText.Text = InstTexts[lang];
                _LevelTextC.Text = LevelTexts[lang];
                _TakePhotosText.Text = TakePhotosTexts[lang];
                _correctbird.SetImageResource(CorrectBirdImages[lang]);
                _EndLevelText.Text = EndLevelTexts[lang];
            });
        }

        private void ScaleTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Runs on the timer thread; ToScale2 itself routes the view changes through
            // RunOnUiThread.
            ToScale2();
        }

        /// <summary>
        /// After 10 seconds the hint takes its retry wording.
        /// </summary>
        private void ChangeTextBirdTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                // Swaps in the retry wording and the tap image for when the hint is shown again
                // later.
                _TakePhotosText.Text = RetryTexts[MyValues.MyLanguage];
                _BirdToSpot2.SetImageResource(Resource.Drawable.tap);
            });
        }

        private void StartLevel2_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() =>
            {
                ContinueTXT.Text = ContinueTexts[MyValues.MyLanguage];
                _EndLevelText.Animate().Alpha(0).SetDuration(1500).Start();
                // The panel becomes tappable only now, about 6 s after the third photo.
                ContinueTXT.Clickable = true;
                ContinueTXT.Animate().Alpha(1).SetDuration(1500).Start();
                LLContinue.BringToFront();
            });
        }

        /// <summary>
        /// Runs 2 seconds after the third photo: the board gives way to the congratulations, and
        /// StartLevel2 shows Continue 4 seconds later.
        /// </summary>
        private void Level2Timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // LevelEnd stops the walk and frame timers. TimeTick was already disabled in
            // HideCorrect, so the win cannot be overtaken by the time-out.
            LevelEnd();
            PlaySound(MyPlayer.PlayCongEN, MyPlayer.PlayCongGR, MyPlayer.PlayCongRO, MyPlayer.PlayCongIT);
            // One-shot, 4000 ms, so Continue appears after the congratulations have had time to
            // show.
            StartLevel2.Enabled = true;
        }

        private void HideMessageOnBird_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Hides the hint 2 s after a repeat tap without touching BusyMoving or clickability,
            // since no walk took place.
            RunOnUiThread(() => Fade(0, 1250, Hint));
        }

        /// <summary>
        /// Disables only the five timers that could still change the board once the level is won;
        /// the rest are one-shots that have already fired or are not armed.
        /// </summary>
        private void StopTimers()
        {
            StartTimer.Enabled = false;
            HideCorrect.Enabled = false;
            MoveMainChar.Enabled = false;
            PipeTimer.Enabled = false;
            BlinkSearching.Enabled = false;
        }

        private void LevelEnd()
        {
            StopTimers();
            RunOnUiThread(() =>
            {
                // Same 400 ms fade as the time-out path, but _EndLevelText fades in instead of
                // staying hidden.
                Fade(0, 400, Scene);
                Fade(0, 400, new View[] { _LevelTextC, _TakePhotosText, _correctbird, _BirdToSpot2, TimerWithInst });
                _EndLevelText.Animate().Alpha(1).SetDuration(2000).Start();
                _EndLevelText.BringToFront();
            });
        }

        private void HideWrong_Elapsed(object sender, ElapsedEventArgs e)
        {
            RunOnUiThread(() => Fade(0, 1250, Hint));
            // Clears the walk lock before EnableAll, so the next tap is accepted.
            BusyMoving = false;
            EnableAll();
        }

        private void BlinkSearching_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Alternates the two images: counter 1 shows foc and becomes 2; counter 2 shows tap
            // and becomes 1, because 3 - 2 = 1.
            int image = BirdGlowCounter == 1 ? Resource.Drawable.foc : Resource.Drawable.tap;
            BirdGlowCounter = 3 - BirdGlowCounter;
            RunOnUiThread(() => { _BirdToSpot.SetImageResource(image); });
        }

        /// <summary>
        /// A repeat tap on the wrong bird just tried replays its hint without another walk.
        /// </summary>
        private void Bird_Click(int bird)
        {
            // Needs a wrong bird that was also the last one tapped, with no walk under way. A
            // first tap on wrong bird 4 walks; a second tap on bird 4 only replays the message.
            if (!CorrectBirds[bird - 1] && BirdClicked == bird && !BusyMoving)
            {
                PlaySound(MyPlayer.PlayWrongEN, MyPlayer.PlayWrongGR, MyPlayer.PlayWrongRO, MyPlayer.PlayWrongIT);
                ShowHint();
                HideMessageOnBird.Enabled = true;
            }
            else
            {
                BirdClick(bird);
            }
        }

        /// <summary>
        /// Walks the character to the bird, 80 pixels short of it on each axis and turned to face
        /// it; MoveMainChar judges the bird on arrival. One walk at a time.
        /// </summary>
        private void BirdClick(int bird)
        {
            // A tap arriving during a walk is dropped, because the birds are made unclickable only
            // later, through RunOnUiThread.
            if (BusyMoving)
            {
                return;
            }
            DisableAll();
            BirdClicked = bird;
            // Decided at tap time and read by MoveMainChar_Elapsed 3 s later.
            CorrectBird = CorrectBirds[bird - 1];
            BusyMoving = true;
            float birdx = _Birds[bird - 1].GetX(), birdy = _Birds[bird - 1].GetY();
            float x = _mainchar.GetX(), y = _mainchar.GetY();
            // Stops on the near side of the bird. With the character at (100, 500) and the bird at
            // (900, 200), the target is (820, 280).
            float xToMove = x > birdx ? birdx + 80 : birdx - 80;
            float yToMove = y > birdy ? birdy + 80 : birdy - 80;
            // Converts the direction to degrees, then turns by a quarter turn to face it. In the
            // same example, atan(-300 / 800) ≈ -20.6°, and the bird lies to the right, so adding
            // 90 gives about 69.4°.
            double slope = Math.Atan((birdy - y) / (birdx - x)) * (180 / Math.PI);
            float TargetAngle = Convert.ToSingle(birdx < x ? slope - 90 : slope + 90);
            RunOnUiThread(() =>
            {
                // X and Y both last 3000 ms, so the walk ends as MoveMainChar fires; the turn
                // finishes in the first second.
                _mainchar.Animate().X(xToMove).SetDuration(3000).Start();
                _mainchar.Animate().Y(yToMove).SetDuration(3000).Start();
                _mainchar.Animate().Rotation(TargetAngle).SetDuration(1000).Start();
            });
            // The one-shot judgement runs 3000 ms from here.
            MoveMainChar.Enabled = true;
        }

        private void PipeTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // The character is read on every tick, and both tables have four frames. PipeCounter
            // runs 0, 1, 2, 3, 0…, so the boy shows frames Pipe2_3, Pipe1_3, Pipe3_3, Pipe1_3 in
            // turn.
            int[] frames = MyValues.MyChar == 1 ? BoyFrames : GirlFrames;
            int frame = frames[PipeCounter];
            PipeCounter = (PipeCounter + 1) % frames.Length;
            RunOnUiThread(() => { _mainchar.SetImageResource(frame); });
        }

        /// <summary>
        /// A correct bird gives the photo and a count; a wrong one the retry hint.
        /// </summary>
        private void MoveMainChar_Elapsed(object sender, ElapsedEventArgs e)
        {
            if (CorrectBird)
            {
                PlaySound(MyPlayer.PlayCorrectEN, MyPlayer.PlayCorrectGR, MyPlayer.PlayCorrectRO, MyPlayer.PlayCorrectIT);
                // Counted on arrival. The bird stays untappable until HideCorrect, then
                // Photographed keeps it so, so no bird counts twice.
                CorrectBirdsFound++;
                RunOnUiThread(() =>
                {
                    LLCorrect.BringToFront();
                    _correctbird.Animate().Alpha(1).SetDuration(1000).Start();
                });
                // The photo is shown for 4 s before the bird is removed and taps come back.
                HideCorrect.Enabled = true;
            }
            else
            {
                PlaySound(MyPlayer.PlayWrongEN, MyPlayer.PlayWrongGR, MyPlayer.PlayWrongRO, MyPlayer.PlayWrongIT);
                ShowHint();
                // Taps stay disabled and BusyMoving set for the 4 s of the hint; HideWrong clears
                // both.
                HideWrong.Enabled = true;
            }
        }

        private void ShowHint()
        {
            RunOnUiThread(() =>
            {
                // Raises the message panel above the scene before fading it in.
                LLTryAgain.BringToFront();
                Fade(1, 1250, Hint);
            });
        }

        /// <summary>
        /// The photographed bird flies off and stays out of play; after the third, the countdown
        /// stops and Level2Timer ends the level.
        /// </summary>
        private void HideCorrect_Elapsed(object sender, ElapsedEventArgs e)
        {
            // BirdClicked still holds the bird of this walk, because BusyMoving blocked any other
            // tap meanwhile.
            ImageView photographed = _Birds[BirdClicked - 1];
            Photographed[BirdClicked - 1] = true;
            RunOnUiThread(() =>
            {
                photographed.SetImageResource(Resource.Drawable.BirdTrans3);
                photographed.Animate().Alpha(0).SetDuration(1250).Start();
                // Moves the bird above the top edge while it fades, so it looks as if it flies
                // away.
                photographed.Animate().Y(-100).SetDuration(1500).Start();
                _correctbird.Animate().Alpha(0).SetDuration(3000).Start();
            });
            BusyMoving = false;
            EnableAll();
            // Exactly 3 after the third distinct correct bird, since each correct bird is counted
            // once.
            if (CorrectBirdsFound == 3)
            {
                TimeTick.Enabled = false;
                Level2Timer.Enabled = true;
            }
        }

        /// <summary>
        /// The intro in three steps: the prompt fades in, fades out after 5 seconds, and 2.5
        /// seconds later the scene appears.
        /// </summary>
        private void StartTimer_Elapsed(object sender, ElapsedEventArgs e)
        {
            // Timeline from OnCreate: step 1 at 1.25 s, step 2 at 6.25 s, step 3 at 8.75 s.
            if (TimerCounter == 1)
            {
                RunOnUiThread(() => Fade(1, 2000, Hint));
                // The interval is changed while the one-shot is stopped, then it is re-armed for
                // the next step.
                StartTimer.Interval = 5000;
                StartTimer.Enabled = true;
            }
            else if (TimerCounter == 2)
            {
                RunOnUiThread(() => Fade(0, 2500, Hint));
                StartTimer.Interval = 2500;
                StartTimer.Enabled = true;
            }
            else
            {
                RunOnUiThread(() =>
                {
                    Fade(1, 2000, Scene);
                    Fade(1, 2000, new View[] { TimerWithInst, InstText, _LevelTextC });
                    // Brings views forward in Scene order, so the last ones added end on top.
                    foreach (View view in Scene)
                    {
                        view.BringToFront();
                    }
                    // The panels come after the scene so they stay above it.
                    LLInst.BringToFront();
                    LLTryAgain.BringToFront();
                });
                // Starts the blinking search marker only once the scene is visible.
                BlinkSearching.Enabled = true;
            }
            // After step 3 the counter passes 3 and StartTimer is not re-armed, so the chain ends.
            TimerCounter++;
        }

        /// <summary>
        /// Fits the layout, drawn for 2000 x 1200, to the screen: each child of the root but the
        /// Continue panel moves and scales by the screen's ratio to it.
        /// </summary>
        private void ToScale2()
        {
            DisplayMetrics metrics = Resources.DisplayMetrics;
            // For example, a 1920 × 1080 screen gives 0.96 and 0.9.
            float ScaleWidth = metrics.WidthPixels / 2000f;
            float ScaleHeight = metrics.HeightPixels / 1200f;
            AbsoluteLayout root = FindViewById<AbsoluteLayout>(Resource.Id.absLevel3bw1);
            RunOnUiThread(() =>
            {
                for (int i = 0; i < root.ChildCount; i++)
                {
                    View cview = root.GetChildAt(i);
                    // The Continue panel keeps its layout position and size.
                    if (cview.Id != Resource.Id.LLContinue)
                    {
                        // Positions are multiplied by the ratio and the scale grows by ratio - 1.
                        // With the 0.96 example, a view at x 1000 moves to 960 and its X scale
                        // goes from 1 to 0.96.
                        cview.Animate().X(cview.GetX() * ScaleWidth).Y(cview.GetY() * ScaleHeight)
                            .ScaleXBy(ScaleWidth - 1).ScaleYBy(ScaleHeight - 1).SetDuration(2500).Start();
                    }
                }
            });
        }

        private void HideAllAtStart()
        {
            RunOnUiThread(() =>
            {
                // A 1 ms fade makes the views transparent at once, while keeping the same alpha
                // path the later fades animate from.
                Fade(0, 1, Scene);
                Fade(0, 1, new View[] { TimerWithInst, ContinueTXT, InstText, _LevelTextC, _TakePhotosText, _correctbird, _EndLevelText, _BirdToSpot2 });
                // Continue cannot be tapped until a time-out or a win makes it visible.
                ContinueTXT.Clickable = false;
            });
        }

        private void DisableAll()
        {
            RunOnUiThread(() =>
            {
                // Blocks taps while a walk or its result is under way.
                foreach (ImageView bird in _Birds)
                {
                    bird.Clickable = false;
                }
            });
        }

        /// <summary>
        /// Every bird not yet photographed can be tapped again.
        /// </summary>
        private void EnableAll()
        {
            RunOnUiThread(() =>
            {
                for (int bird = 0; bird < _Birds.Length; bird++)
                {
                    _Birds[bird].Clickable = !Photographed[bird];
                }
            });
        }
    }
}
