/*
 * Pairs an audio cue with an emitter and exposes the cue's name.
 */
using Microsoft.Xna.Framework.Audio;

namespace PelmeVex
{
    public class SoundElement
    {
        public string Name
        {
            get { return cue.Name; }
        }

        public Cue cue;
        public AudioEmitter emitter;
    }
}
