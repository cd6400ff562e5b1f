using System.IO;
using Microsoft.Xna.Framework.Media;
using PelmeVex;
using Xunit;

namespace greenTechPlus.Tests
{
    [Collection("Game")]
    public class OptionsTests
    {
        GameHost host;

        public OptionsTests(GameHost host)
        {
            this.host = host;
        }

        [Fact]
        public void OptionsScreenSavesWhatTheTitleScreenLoads()
        {
            host.Run(() => Shark.SoundManager.MusicOn = true);
            host.ToLevelSelect();
            Assert.Equal(MediaState.Playing, host.Run(() => MediaPlayer.State));
            host.Press(GameHost.Button.Y);
            host.WaitFor<OptionsScreen>(10);

            // A opens the music box, right switches it off, X saves and leaves and stops the music.
            host.PressEach(12, GameHost.Button.A, GameHost.Button.DPadRight);
            File.Delete(Path.Combine(host.SaveFolder, "greenTechPlus", "optiondata.sav"));
            host.Press(GameHost.Button.X);
            host.WaitFor<LevelSelectScreen>(10);
            Assert.False(host.Run(() => Shark.SoundManager.MusicOn));
            Assert.Equal(MediaState.Stopped, host.Run(() => MediaPlayer.State));

            // The options are read back as the title screen reads them.
            TitleScreen.OptionsData saved = new TitleScreen.OptionsData();
            Assert.True(host.FramesUntil(() => host.TryReadSave("optiondata.sav", out saved) && !saved.musicOn, 120));
            Assert.Equal(Global.CurrentMonitorColor, saved.monitorColor);
        }
    }
}
