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
            host.ToLevelSelect();
            bool musicOn = host.Run(() => Shark.SoundManager.MusicOn);
            host.Press(GameHost.Button.Y);
            host.WaitFor<OptionsScreen>(10);

            // A opens the music box, right toggles it, X saves and leaves.
            host.Press(GameHost.Button.A);
            host.Frames(12);
            host.Press(GameHost.Button.DPadRight);
            host.Frames(12);
            host.Press(GameHost.Button.X);
            host.WaitFor<LevelSelectScreen>(10);
            Assert.Equal(!musicOn, host.Run(() => Shark.SoundManager.MusicOn));

            // The options are read back as the title screen reads them.
            TitleScreen.OptionsData saved = new TitleScreen.OptionsData();
            Assert.True(host.FramesUntil(() => host.TryReadSave("optiondata.sav", out saved) && saved.musicOn != musicOn, 120));
            Assert.Equal(Global.CurrentMonitorColor, saved.monitorColor);
        }
    }
}
