#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Threading;
using AdMobBuddy;
using AdMobBuddy.Android;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Graphics;
using Palantir.Analytics;
using Xunit;

#endregion

// MonoGame runs one game at a time: no test runs beside another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Opposites.Tests
{
    /// <summary>
    /// Game1 under Xvfb, stepped by hand in 1/60 s frames (Update, and Draw every fourth) so that
    /// long timers pass quickly. Each game keeps its high scores and storage in a fresh temp folder.
    /// </summary>
    public class TestGame : Game1
    {
        private const float Frame = 1f/60f;
        private TimeSpan _total;
        private readonly string _dataFolder = UseTempDataFolder();

        /// <summary>
        /// Keeps every test in this assembly out of the user's own data folder.
        /// </summary>
        [ModuleInitializer]
        internal static void KeepDataInTemp()
        {
            var folder = UseTempDataFolder();
            AppDomain.CurrentDomain.ProcessExit += (sender, e) => Directory.Delete(folder, true);
        }

        /// <summary>
        /// Field initialisers run before Game1's constructor, which opens the high-score table.
        /// </summary>
        private static string UseTempDataFolder()
        {
            var folder = Directory.CreateTempSubdirectory("opposites").FullName;
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", folder);
            return folder;
        }

        /// <summary>
        /// A game with the ad service Activity1 registers, after its first frame. Its window is a
        /// quarter of the usual width and height, as the software GL here draws on one thread
        /// (see Opposites.Tests.runsettings).
        /// </summary>
        public static TestGame Start()
        {
            var game = new TestGame();
            game.Services.AddService<IAdManager>(new AdMobAdapter(null, "", "", "", ""));
            var graphics = (GraphicsDeviceManager) game.Services.GetService<IGraphicsDeviceManager>();
            graphics.PreferredBackBufferWidth = 135;
            graphics.PreferredBackBufferHeight = 240;
            game.RunOneFrame();
            return game;
        }

        /// <summary>
        /// MonoGame leaves two things behind a disposed game that break the next game in this
        /// process: the sound system is closed but still marked as started, so sounds throw; and
        /// the GL context is queued for the next run loop to delete after its window is gone,
        /// which crashes that Run (Activity1's). Both are undone here.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
            const BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
            var state = typeof(SoundEffect).GetField("_systemState", flags);
            state.SetValue(null, Enum.ToObject(state.FieldType, 0));
            ((IList) typeof(GraphicsDevice).GetField("_disposeContexts", flags).GetValue(null)).Clear();
            Directory.Delete(_dataFolder, true);
        }

        public ScreenManager Manager => Components.OfType<ScreenManager>().Single();

        public IScreen[] Screens => Manager.GetScreens();

        public IScreen Top => Screens.Last();

        public string[] ScreenNames => Screens.Select(s => s.GetType().Name).ToArray();

        public void Step(float seconds, Action eachFrame = null)
        {
            StepUntil(() => false, seconds, eachFrame);
        }

        /// <summary>
        /// Steps until done holds, at most the given seconds; returns done.
        /// </summary>
        public bool StepUntil(Func<bool> done, float maxSeconds, Action eachFrame = null)
        {
            for (var i = 0; i < maxSeconds/Frame - 0.5f && !done(); i++)
            {
                eachFrame?.Invoke();
                var time = new GameTime(_total += TimeSpan.FromSeconds(Frame), TimeSpan.FromSeconds(Frame));
                Update(time);
                if (i%4 == 0)
                {
                    Draw(time);
                }
            }
            return done();
        }

        public void Tap(Vector2 position)
        {
            Manager.Input.InjectPress(position);
            Step(Frame);
        }

        public void Tap(IScreenItem item)
        {
            Tap(item.Rect.Center.ToVector2());
        }

        /// <summary>
        /// The buttons on the top screen that hold a label with the text.
        /// </summary>
        public List<IButton> Buttons(string text)
        {
            return Widgets(Top).OfType<IButton>().Where(b => Widgets(b).OfType<Label>().Any(l => l.Text == text)).ToList();
        }

        public IButton Button(string text)
        {
            return Buttons(text).First();
        }

        /// <summary>
        /// A screen's or layout's widgets and theirs, read from the stand-ins' item lists.
        /// </summary>
        public static IEnumerable<IScreenItem> Widgets(object parent)
        {
            var items = (IEnumerable) (Get(parent, "_items") ?? Get(parent, "Items")) ?? Array.Empty<IScreenItem>();
            foreach (IScreenItem item in items)
            {
                yield return item;
                foreach (var child in Widgets(item))
                {
                    yield return child;
                }
            }
        }

        /// <summary>
        /// A field or property of any access, declared on the object's class or a base class.
        /// </summary>
        public static object Get(object obj, string name)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            for (var type = obj.GetType(); type != null; type = type.BaseType)
            {
                var field = type.GetField(name, flags);
                var property = type.GetProperty(name, flags | BindingFlags.DeclaredOnly);
                if (field != null || property != null)
                {
                    return field != null ? field.GetValue(obj) : property.GetValue(obj);
                }
            }
            return null;
        }

        /// <summary>
        /// Waits (5 s at most) for the analytics worker threads to track an event count times;
        /// returns the events of that name tracked by then.
        /// </summary>
        public List<(string Event, IDictionary<string, object> Properties)> Tracked(string eventName, int count = 1)
        {
            var tracked = ((SegmentAnalytics) Services.GetService<IAnalytics>()).Tracked;
            SpinWait.SpinUntil(() => tracked.Count(e => e.Event == eventName) >= count, 5000);
            return tracked.Where(e => e.Event == eventName).ToList();
        }
    }
}
