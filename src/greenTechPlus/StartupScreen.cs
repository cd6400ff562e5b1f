/*
 * Plays the startup sequence: a flash, intro music and a sound, then two logos in turn, then the
 * title screen. One alarm drives every step. ShowLogo advances currLogo each time the alarm fires
 * and re-arms it with the next delay. Init also loads the music tracks during this sequence.
 */
using PelmeVex;
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Media;

namespace greenTechPlus
{
    class StartupScreen:Screen
    {
        int currLogo = 1;
        Alarm logoAlarm;
        public StartupScreen()
        {

        }
        public override void Init()
        {
            base.Init();
            AddEntity(new StartupFlash());
            Shark.SoundManager.PlayMusic("music/IntroBit", false);
            SoundManager.PlaySound("startup");
            // The first step fires after 1000. ShowLogo then re-arms with 3500, 3500 and 1500, so
            // 9500 passes in all before the title screen is added.
            logoAlarm = AddAlarm(1000, ALARMTYPE.NONLOOP, ShowLogo);

            //call this here so that it loads ONCE while the startup things are happening
            Shark.Content.Load<Song>("music/folk");
            Shark.Content.Load<Song>("music/german");
            Shark.Content.Load<Song>("music/horsesong");
            Shark.Content.Load<Song>("music/italiansong");
            Shark.Content.Load<Song>("music/mazurka");
            Shark.Content.Load<Song>("music/neopolitan");
            Shark.Content.Load<Song>("music/newdoll");
            Shark.Content.Load<Song>("music/waltz");
            Shark.Content.Load<Song>("music/mainTheme");
        }
        public override void Update(GameTime gameTime, bool otherScreenHasFocus, bool coveredByOtherScreen)
        {
            // Always passes false for coveredByOtherScreen, whatever the caller supplies.
            base.Update(gameTime, otherScreenHasFocus, false);
            
        }
        void ShowLogo()
        {
            if (currLogo == 1)
            {
                AddEntity(new SynevanLogo());
                currLogo++;
                logoAlarm.Time(3500);
            }
            else if (currLogo == 2)
            {
                // Step 2 disables the first logo before adding the second.
                foreach (Entity e in entities)
                {
                    if (e is SynevanLogo)
                    {
                        e.Disable();
                    }
                }
                AddEntity(new BelteVikLogo());
                currLogo++;
                logoAlarm.Time(3500);
            }
            else if (currLogo == 3)
            {
                // Step 3 only disables the second logo, so nothing is on show during the last
                // 1500.
                foreach (Entity e in entities)
                {
                    if (e is BelteVikLogo)
                    {
                        e.Disable();
                    }
                }
                currLogo++;
                logoAlarm.Time(1500);
            }
            else
            {
                // Any firing after step 3 adds the title screen, then exits this one.
                Shark.ScreenManager.AddScreen(new TitleScreen());
                ExitScreen();
            }
            
        }
        
        
    }
}
