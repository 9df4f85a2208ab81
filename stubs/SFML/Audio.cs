// Replacement for the SFML.Net 2.1 binding (SFML.Audio): only the members the game calls, each over Debian's CSFML 2.5 through DllImport.
using System;
using System.Runtime.InteropServices;

namespace SFML.Audio {
    /// <summary>
    /// Unlike SFML.Net's classes, none of these has Dispose or a finalizer, so its native object is
    /// never freed.
    /// </summary>
    public class SoundBuffer {
        public IntPtr CPointer;

        public SoundBuffer(String file) {
            CPointer = LoadingFailedException.Check(sfSoundBuffer_createFromFile(file), "sound buffer", file);
        }

        [DllImport("csfml-audio")] static extern IntPtr sfSoundBuffer_createFromFile(String file);
    }

    public class Sound {
        public IntPtr CPointer = sfSound_create();

        public Sound(SoundBuffer buffer) {
            sfSound_setBuffer(CPointer, buffer.CPointer);
        }

        public void Play() { sfSound_play(CPointer); }

        [DllImport("csfml-audio")] static extern IntPtr sfSound_create();
        [DllImport("csfml-audio")] static extern void sfSound_setBuffer(IntPtr sound, IntPtr buffer);
        [DllImport("csfml-audio")] static extern void sfSound_play(IntPtr sound);
    }

    public class Music {
        public IntPtr CPointer;

        public Music(String file) {
            CPointer = LoadingFailedException.Check(sfMusic_createFromFile(file), "music", file);
        }

        /// <summary>
        /// Loop and Volume are write-only here, while SFML.Net's Music also lets them be read.
        /// </summary>
        public Boolean Loop {
            set { sfMusic_setLoop(CPointer, value); }
        }

        public float Volume {
            set { sfMusic_setVolume(CPointer, value); }
        }

        public void Play() { sfMusic_play(CPointer); }

        [DllImport("csfml-audio")] static extern IntPtr sfMusic_createFromFile(String file);
        [DllImport("csfml-audio")] static extern void sfMusic_setLoop(IntPtr music, Boolean loop);
        [DllImport("csfml-audio")] static extern void sfMusic_setVolume(IntPtr music, float volume);
        [DllImport("csfml-audio")] static extern void sfMusic_play(IntPtr music);
    }
}
