using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using AdMobBuddy;
using AdMobBuddy.Android;
using ExternalStorageBuddy;
using MenuBuddy;
using Microsoft.Xna.Framework;
using Xunit;

namespace Opposites.Tests
{
    public class ActivityStartTests
    {
        /// <summary>
        /// Activity1 makes its Game1 where the test cannot reach it; MonoGame keeps the game it is
        /// running in its internal Game.Instance.
        /// </summary>
        private static Game RunningGame()
        {
            return (Game)typeof(Game).GetProperty("Instance", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
        }

        [Fact]
        public void HostStartsGame1OnTheMainMenuWithAdAndStorageServices()
        {
            var before = RunningGame();
            var ender = new Thread(() =>
            {
                // Ends the game a second after Activity1 has made it; Exit only raises a flag that Run reads.
                Game game = null;
                SpinWait.SpinUntil(() => (game = RunningGame()) != null && game != before, TimeSpan.FromSeconds(60));
                Thread.Sleep(1000);
                game?.Exit();
            });
            ender.Start();

            AndroidHost.Program.Main();
            ender.Join();

            using var started = RunningGame();
            Assert.IsType<Game1>(started);
            Assert.IsType<AdMobAdapter>(started.Services.GetService<IAdManager>());
            Assert.IsType<ExternalStorageBuddy.Android.ExternalStorageHelper>(started.Services.GetService<IExternalStorageHelper>());
            Assert.IsType<MainMenuScreen>(started.Components.OfType<ScreenManager>().Single().GetScreens().Last());
        }
    }
}
