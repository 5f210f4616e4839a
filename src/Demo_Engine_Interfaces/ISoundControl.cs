/*
 * Sound contract for the demo: background music from a stream or media element, optionally with a
 * time-to-power map, keyed sound effects played by name, and read-only music position and current
 * Power level.
 */
using System;
using System.Collections.Generic;
using Project_7.Demo_Engine;
using System.Windows.Controls;
using System.IO;

namespace Project_7.Demo_Engine_Interfaces
{
    public interface ISoundControl
    {
        void AddBackgroundMusic(Stream music);
        void AddBackgroundMusic(MediaElement music);
        void AddBackgroundMusic(MediaElement music, IDictionary<double,double> musicPower);
        void AddSoundEffect(string searchKey, MediaElement media);
        void StartBgMusic();
        void PlaySoundEffect(string item);
        TimeSpan MusicPosition { get; }

        double Power { get; }
    }
}
