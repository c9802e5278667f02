// Stand-in for the XNA Framework 3.1 (Microsoft.Xna.Framework.Audio): not the real library. It
// plays nothing: stopping a cue and setting a volume are printed to standard output.
using System;
using System.Globalization;

namespace Microsoft.Xna.Framework.Audio
{
    public enum AudioStopOptions
    {
        Immediate
    }

    public class Cue
    {
        internal Cue(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }

        public void Stop(AudioStopOptions options)
        {
            Console.WriteLine("stopped: " + Name);
        }
    }

    public struct AudioCategory
    {
        private readonly string _name;

        internal AudioCategory(string name)
        {
            _name = name;
        }

        public void SetVolume(float volume)
        {
            Console.WriteLine("volume " + _name + ": " + volume.ToString(CultureInfo.InvariantCulture));
        }
    }

    /// <summary>
    /// The engine's sound device, which hands out the sound bank's categories by name.
    /// </summary>
    public class AudioEngine
    {
        public AudioCategory GetCategory(string name)
        {
            return new AudioCategory(name);
        }
    }
}
