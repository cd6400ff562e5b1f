using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Media;

namespace PelmeVex
{
    /// <summary>
    /// Plays the XACT sound effect cues and the songs, each only while switched on.
    /// </summary>
    public class SoundManager
    {
        private static AudioEngine audioEngine;
        private static WaveBank waveBank;
        private static SoundBank soundBank;
        private static bool soundEffectsOn = true;

        private bool musicOn = true;

        public bool MusicOn
        {
            get { return musicOn; }
            set { musicOn = value; }
        }

        public bool SoundEffectsOn
        {
            get { return soundEffectsOn; }
            set { soundEffectsOn = value; }
        }

        /// <summary>
        /// Loads the XACT engine and its banks; the sound bank finds its wave bank by name.
        /// </summary>
        public void Initialize(string xgsPath, string xwbPath, string xsbPath)
        {
            audioEngine = new AudioEngine(xgsPath);
            waveBank = new WaveBank(audioEngine, xwbPath);
            soundBank = new SoundBank(audioEngine, xsbPath);
        }

        /// <summary>
        /// The XACT engine needs an update every frame.
        /// </summary>
        public void Update()
        {
            audioEngine.Update();
        }

        public static void PlaySound(string cueName)
        {
            if (soundEffectsOn)
            {
                soundBank.PlayCue(cueName);
            }
        }

        /// <summary>
        /// Plays a song loaded through Shark.Content, repeating it when loop is true.
        /// </summary>
        public void PlayMusic(string songAsset, bool loop)
        {
            if (musicOn)
            {
                MediaPlayer.IsRepeating = loop;
                MediaPlayer.Play(Shark.Content.Load<Song>(songAsset));
            }
        }

        public void StopMusic()
        {
            MediaPlayer.Stop();
        }

        public bool MusicStopped()
        {
            return MediaPlayer.State == MediaState.Stopped;
        }
    }
}
