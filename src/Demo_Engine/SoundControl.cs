/*
 * Keeps one background-music MediaElement and a table of sound-effect MediaElements looked up by
 * string key. Power reports a per-second value from an optional table, using the music's current
 * playback position. One of the AddBackgroundMusic overloads must run before StartBgMusic,
 * MusicPosition or Power, because all three read the stored music element. When that element
 * raises Loaded, a shared MusicLoaded flag is set.
 */
using System;
using System.Collections.Generic;
using Project_7.Demo_Engine_Interfaces;
using System.IO.IsolatedStorage;
using System.IO;
using System.Windows.Controls;
using System.Windows;


namespace Project_7.Demo_Engine
{
    public class SoundControl : ISoundControl
    {
       


        IDictionary<string, MediaElement> _sounds;
        MediaElement _bgMusic;
        /// <summary>
        /// Keys are positions in milliseconds rounded down to whole seconds (0, 1000, 2000, …), as
        /// Power looks them up. The field is null when music was added without a table.
        /// </summary>
        IDictionary<double, double> _musicPower;

        public SoundControl()
        {
            _sounds = new Dictionary<string,MediaElement>();
        }

        public void AddBackgroundMusic(Stream music)
        {
            // With a null table, Power always returns 0.
            AddBackgroundMusic(music, null);
        }

        

        public void AddBackgroundMusic(Stream music, IDictionary<double,double> musicPower)
        {
            // Replaces any earlier background element rather than adding a second one.
            _bgMusic = new MediaElement();
            _bgMusic.Volume = 1.00;
            // AutoPlay stays off, so the music waits for StartBgMusic.
            _bgMusic.AutoPlay = false;
            _bgMusic.Name = "BGMUSIC";
            _bgMusic.SetSource(music);
            // MusicLoaded is only set once the element raises Loaded.
            _bgMusic.Loaded += new System.Windows.RoutedEventHandler(_bgMusic_Loaded);
            _musicPower = musicPower;
        }

        void _bgMusic_Loaded(object sender, RoutedEventArgs e)
        {
            ESingleton.Instance.MusicLoaded = true;
        }

        public void AddBackgroundMusic(MediaElement music)
        {
            AddBackgroundMusic(music, null);

        }

        public void AddBackgroundMusic(MediaElement music, IDictionary<double,double> musicPower)
        {
            _bgMusic = music;
            _bgMusic.Volume = 1.00;
            _bgMusic.AutoPlay = false;
            _bgMusic.Name = "BGMUSIC";
            _bgMusic.Loaded += new System.Windows.RoutedEventHandler(_bgMusic_Loaded);
            _musicPower = musicPower;
        }

        public void AddSoundEffect(string searchKey,MediaElement mp3)
        {
            // Dictionary.Add throws on a key that is already present or on a null key.
            _sounds.Add(searchKey, mp3);
        }

        public void StartBgMusic()
        {
            _bgMusic.AutoPlay = true;
            _bgMusic.Play();
            _bgMusic.Volume = 1;
        }

        public void PlaySoundEffect(string item)
        {
            // An unknown name, like a null sound, plays nothing.
            MediaElement sound;
            if (_sounds.TryGetValue(item, out sound) && sound != null)
            {
                sound.Play();
            }
        }

        public TimeSpan MusicPosition
        {
            get { return _bgMusic.Position; }
        }
        public double Power
        {
            get
            {
                if (_musicPower != null)
                {
                    // The whole second that the position is in, for example 30000 at 30400 ms.
                    double second = Math.Floor(_bgMusic.Position.TotalMilliseconds / 1000) * 1000;
                    // The lookup needs an exact match, so every key in the table must be a whole
                    // multiple of 1000.
                    if (_musicPower.ContainsKey(second))
                    {
                        return _musicPower[second];
                    }
                }
                // Returns 0 when there is no table or no entry for the current second.
                return 0;

                
           
            }
        }

    }
}
