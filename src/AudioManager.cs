using System;
using System.Collections.Generic;

#if WINDOWS
using System.Diagnostics;
#endif

using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Media;

namespace DvS
{
    /// <summary>
    /// Provides basic audio functionality and integration, including background music
    /// and sound effect management. Features class-based song and sound effect playback.
    /// </summary>
    /// <remarks>
    /// The benefit of using this class rather than the default XNA.Framework.Audio 
    /// and XNA.Framework.Media APIs is that this class contains properties and methods 
    /// for additional functionality that would have to be written by most developers.
    /// 
    /// If any unexpected behavior occurs, use the standard XNA framework methods.
    /// </remarks>
    public class AudioManager : GameComponent
    {
        #region Constants and Methods

        /// <summary>
        /// The maximum number of sounds that may be played at any one time.
        /// </summary>
        private const int MaxSounds = 300;

        private ContentManager _content;
        private Song _currentSong;
        private Dictionary<string, Song> _songs = new Dictionary<string, Song>();
        private Dictionary<string, SoundEffect> _sounds = new Dictionary<string, SoundEffect>();
        private Dictionary<string, int> _playingSoundCounts = new Dictionary<string, int>();
        private SoundEffectInstance[] _playingSounds = new SoundEffectInstance[MaxSounds];

        private bool _isMusicPaused;
        private bool _isFading;
        private MusicFadeEffect _fadeEffect;

        public AudioManager(Game game)
            :base(game)
        {
            _content = new ContentManager(game.Content.ServiceProvider, game.Content.RootDirectory);
        }

        /// <param name="game"></param>
        /// <param name="contentFolder">The content folder to load assets from.</param>
        public AudioManager(Game game, string contentFolder) : base(game)
        {
            _content = new ContentManager(game.Content.ServiceProvider, contentFolder);
        }

        /// <summary>
        /// Gets or sets the master volume for the MediaPlayer class.
        /// </summary>
        public float MusicVolume
        {
            get { return MediaPlayer.Volume; }
            set { MediaPlayer.Volume = value; }
        }

        /// <summary>
        /// Gets or sets the master volume for the SoundEffectInstance class.
        /// </summary>
        public float SoundVolume
        {
            get { return SoundEffect.MasterVolume; }
            set { SoundEffect.MasterVolume = value; }
        }

        /// <summary>
        /// Gets the name of the song currently playing, or null if there is none.
        /// </summary>
        public string CurrentSong { get; private set; }

        /// <summary>
        /// Gets a value indicated whether a song is currently being played.
        /// </summary>
        public bool IsSongActive
        {
            get { return _currentSong != null && MediaPlayer.State != MediaState.Stopped; }
        }

        /// <summary>
        /// Gets a value indicating whether the song currently being played is paused.
        /// </summary>
        public bool IsSongPaused
        {
            get { return (_currentSong != null && _isMusicPaused); }
        }

        /// <summary>
        /// Loads a song from file. This must be called before a specific song can be played.
        /// </summary>
        /// <param name="songName">The key name of the song to load.</param>
        public void LoadSong(string songName)
        {
            LoadSong(songName, songName);
        }

        /// <summary>
        /// Loads a song from file. This must be called before a specific song can be played.
        /// </summary>
        /// <param name="songName">The key name of the song to load.</param>
        /// <param name="songPath">The filepath to the song excluding the file extension.</param>
        public void LoadSong(string songName, string songPath)
        {
            #region Debug code

#if WINDOWS
            Debug.Assert(songName != null && songName.Length != 0,
                "songName cannot be null or empty");
            Debug.Assert(songPath != null && songPath.Length != 0,
                "songPath cannot be null or empty");
            Debug.Assert(_songs.ContainsKey(songName) == false,
                String.Format("Song '{0}' has already been loaded", songName));
#endif
            #endregion

            if (_songs.ContainsKey(songName))
                throw new InvalidOperationException(String.Format("Song '{0}' has already been loaded", songName));

            _songs.Add(songName, _content.Load<Song>(songPath));
        }

        /// <summary>
        /// Loads a sound effect from file. This must be called before a specific
        /// sound effect can be played.
        /// </summary>
        /// <param name="soundName">The key name of the sound to load.</param>
        public void LoadSound(string soundName)
        {
            LoadSound(soundName, soundName);
        }

        /// <summary>
        /// Loads a sound effect from file. This must be called before a specific
        /// sound effect can be played.
        /// </summary>
        /// <param name="soundName">The key name of the sound to load.</param>
        /// <param name="soundPath">The filepath to the sound excluding the file extension.</param>
        public void LoadSound(string soundName, string soundPath)
        {
            #region Debug code

#if WINDOWS
            Debug.Assert(soundName != null && soundName.Length != 0,
            "soundName cannot be null or empty");
            Debug.Assert(soundPath != null && soundPath.Length != 0,
            "soundPath cannot be null or empty");
            Debug.Assert(_sounds.ContainsKey(soundName) == false,
            String.Format("Sound '{0}' has already been loaded", soundName));
#endif
            #endregion

            if (_sounds.ContainsKey(soundName))
                throw new InvalidOperationException(String.Format("Sound '{0}' has already been loaded", soundName));

            _sounds.Add(soundName, _content.Load<SoundEffect>(soundPath));
        }

        /// <summary>
        /// Unloads all content loaded from the content folder.
        /// </summary>
        public void UnloadContent()
        {
            _content.Unload();
            _sounds.Clear();
            _songs.Clear();
        }

        /// <summary>
        /// Plays a song from the background music.
        /// The previous song will stop playing and the new song will start.
        /// </summary>
        /// <param name="songName">The key name of the song to play.</param>
        public void PlaySong(string songName)
        {
            PlaySong(songName, false);
        }

        /// <summary>
        /// Plays a song from the background music.
        /// The previous song will stop playing and the new song will start.
        /// </summary>
        /// <param name="songName">The key name of the song to play.</param>
        /// <param name="loop">Whether to repeat the song after it completes.</param>
        public void PlaySong(string songName, bool loop)
        {
            #region Debug code

#if WINDOWS
            Debug.Assert(songName != null && songName.Length != 0,
                "songName cannot be null or empty");
#endif
            #endregion

            // Return immediately if the sound is the same as the current one
            if (CurrentSong == songName)
                return;

            if (_currentSong != null)
                MediaPlayer.Stop();

            CurrentSong = null;
            if (_songs.TryGetValue(songName, out _currentSong) == false)
                throw new ArgumentException(String.Format("Song '{0}' not found", songName));

            // Remember which song is playing, and remember that we're not paused
            CurrentSong = songName;
            _isMusicPaused = false;

            // Play
            MediaPlayer.IsRepeating = loop;
            MediaPlayer.Play(_currentSong);
            if (Enabled == false)
                MediaPlayer.Pause();
        }

        /// <summary>
        /// Pauses the music playback.
        /// </summary>
        public void PauseSong()
        {
            if (_currentSong != null)
            {
                // Don't pause the music if we're already paused
                if (_isMusicPaused)
                    return;

                // Don't pause the music if we're disabled
                if (Enabled)
                    MediaPlayer.Pause();

                _isMusicPaused = true;
            }
        }

        /// <summary>
        /// Resumes playback of the background music.
        /// Does nothing if the music is not already paused.
        /// </summary>
        public void ResumeSong()
        {
            if (_currentSong != null)
            {
                // Don't resume the music if we're not paused
                if (_isMusicPaused == false)
                    return;

                // Don't resume the music if we're disabled
                if (Enabled)
                    MediaPlayer.Resume();

                _isMusicPaused = false;
            }
        }

        /// <summary>
        /// Stops playing the current song entirely.
        /// </summary>
        public void StopSong()
        {
            if ((_currentSong != null) && (MediaPlayer.State != MediaState.Stopped))
            {
                MediaPlayer.Stop();
                _isMusicPaused = false;
            }
        }

        /// <summary>
        /// Fades a playing song to the given volume level.
        /// The music will fade over the duration given.
        /// </summary>
        /// <param name="targetVolume">The song volume to end at.</param>
        /// <param name="duration">The duration over which the song will fade.</param>
        public void FadeSong(float targetVolume, TimeSpan duration)
        {
            #region Debug code

#if WINDOWS
            Debug.Assert(targetVolume >= 0.0f && targetVolume <= 1.0f,
                "targetVolume must be a value between 0.0f and 1.0f");
#endif
            #endregion

            if (duration <= TimeSpan.Zero)
                throw new ArgumentException("Duration must be a positive value");

            _fadeEffect = new MusicFadeEffect(MediaPlayer.Volume, targetVolume, duration);
            _isFading = true;
        }

        /// <summary>
        /// Cancels any ongoing fade effect.
        /// </summary>
        /// <param name="option">Whether to leave the volume where it is or set it to the fade's source or target value.</param>
        public void CancelFade(FadeCancelOptions option)
        {
            if (_isFading)
            {
                switch (option)
                {
                    case FadeCancelOptions.Source: MediaPlayer.Volume = _fadeEffect.SourceVolume; break;
                    case FadeCancelOptions.Target: MediaPlayer.Volume = _fadeEffect.TargetVolume; break;
                }

                _isFading = false;
            }
        }

        /// <summary>
        /// Plays an instance of a sound with the volume already set.
        /// </summary>
        /// <param name="soundName">The key name of the sound effect to play.</param>
        public void PlaySound(string soundName)
        {
            PlaySound(soundName, 1.0f, 0.0f, 0.0f);
        }

        /// <summary>
        /// Plays an instance of a sound with the volume already set.
        /// </summary>
        /// <param name="soundName">The key name of the sound effect to play.</param>
        public void PlaySound(string soundName, float volume)
        {
            PlaySound(soundName, volume, 0.0f, 0.0f);
        }

        /// <summary>
        /// Plays an instance of a sound with the volume already set.
        /// </summary>
        /// <param name="soundName">The key name of the sound effect to play.</param>
        public void PlaySound(string soundName, float volume, bool isLooped)
        {
            PlaySound(soundName, volume, 0.0f, 0.0f, isLooped);
        }

        /// <summary>
        /// Plays an instance of a sound with properties already set.
        /// </summary>
        /// <param name="soundName">The key name of the sound effect to play.</param>
        /// <param name="volume">The volume, ranging from 0.0f (silence) to 1.0f (full volume).</param>
        /// <param name="pitch">The pitch adjustment, ranging from -1.0f (down an octave) to 1.0f (up an octave).</param>
        /// <param name="pan">The pan value, ranging from -1.0f (left speaker) to 1.0f (right speaker).</param>
        public void PlaySound(string soundName, float volume, float pitch, float pan)
        {
            #region Debug code

#if WINDOWS
            Debug.Assert(soundName != null && soundName.Length != 0,
                "soundName cannot be null or empty");
            Debug.Assert(volume >= 0.0f && volume <= 1.0f,
                "volume must be a value between 0.0f and 1.0f");
            Debug.Assert(pitch >= -1.0f && pitch <= 1.0f,
                "pitch must be a value between -1.0f and 1.0f");
            Debug.Assert(pan >= -1.0f && pan <= 1.0f,
                "pan must be a value between -1.0f and 1.0f");
#endif
            #endregion

            // Find the sound
            SoundEffect sound;
            if (_sounds.TryGetValue(soundName, out sound) == false)
                throw new ArgumentException(String.Format("Sound '{0}' not found", soundName));

            // Limit how many enemy ship sounds may be playing at once
            if (soundName == "Enemy_Ship")
            {
                int count;
                if (_playingSoundCounts.TryGetValue(soundName, out count) == false)
                {
                    _playingSoundCounts.Add(soundName, 1);
                }
                else
                {
                    if (_playingSoundCounts[soundName] >= 3)
                        return;

                    _playingSoundCounts[soundName]++;
                }
            }

            // If no slot is free, we'll just have to skip it
            int numAvailableIndex = GetAvailableSoundIndex();

            if (numAvailableIndex != -1)
            {
                // Create an instance, set the properties, and start playback
                _playingSounds[numAvailableIndex] = sound.CreateInstance();
                _playingSounds[numAvailableIndex].Volume = volume;
                _playingSounds[numAvailableIndex].Pitch = pitch;
                _playingSounds[numAvailableIndex].Pan = pan;
                _playingSounds[numAvailableIndex].Play();

                // If we're disabled, pause the sound
                if (Enabled == false)
                    _playingSounds[numAvailableIndex].Pause();
            }
        }

        /// <summary>
        /// Lowers the count of playing instances kept for a limited sound.
        /// </summary>
        /// <param name="soundName">The key name of the sound effect.</param>
        public void StopSound(string soundName)
        {
            int count;
            if (_playingSoundCounts.TryGetValue(soundName, out count))
                _playingSoundCounts[soundName]--;
        }

        /// <summary>
        /// Plays an instance of a sound with properties already set.
        /// </summary>
        /// <param name="soundName">The key name of the sound effect to play.</param>
        /// <param name="volume">The volume, ranging from 0.0f (silence) to 1.0f (full volume).</param>
        /// <param name="pitch">The pitch adjustment, ranging from -1.0f (down an octave) to 1.0f (up an octave).</param>
        /// <param name="pan">The pan value, ranging from -1.0f (left speaker) to 1.0f (right speaker).</param>
        /// <param name="isLooped">Whether to loop the sound on completion.</param>
        public void PlaySound(string soundName, float volume, float pitch, float pan, bool isLooped)
        {
            #region Debug code

#if WINDOWS
            Debug.Assert(soundName != null && soundName.Length != 0,
                "soundName cannot be null or empty");
            Debug.Assert(volume >= 0.0f && volume <= 1.0f,
                "volume must be a value between 0.0f and 1.0f");
            Debug.Assert(pitch >= -1.0f && pitch <= 1.0f,
                "pitch must be a value between -1.0f and 1.0f");
            Debug.Assert(pan >= -1.0f && pan <= 1.0f,
                "pan must be a value between -1.0f and 1.0f");
#endif
            #endregion

            // Find the sound
            SoundEffect sound;
            if (_sounds.TryGetValue(soundName, out sound) == false)
                throw new ArgumentException(String.Format("Sound '{0}' not found", soundName));

            // If no slot is free, we'll just have to skip it
            int numAvailableIndex = GetAvailableSoundIndex();
            if (numAvailableIndex != -1)
            {
                // Create an instance, set the properties, and start playback
                _playingSounds[numAvailableIndex] = sound.CreateInstance();
                _playingSounds[numAvailableIndex].Volume = volume;
                _playingSounds[numAvailableIndex].Pitch = pitch;
                _playingSounds[numAvailableIndex].Pan = pan;
                _playingSounds[numAvailableIndex].IsLooped = isLooped;
                _playingSounds[numAvailableIndex].Play();

                // If we're disabled, pause the sound
                if (Enabled == false)
                    _playingSounds[numAvailableIndex].Pause();
            }
        }

        /// <summary>
        /// Stops all instances of all sound effects currently playing.
        /// </summary>
        public void StopAllSounds()
        {
            for (int x = 0; x < _playingSounds.Length; x++)
            {
                if (_playingSounds[x] != null)
                {
                    _playingSounds[x].Stop();
                    _playingSounds[x].Dispose();
                    _playingSounds[x] = null;
                }
            }
        }

        /// <summary>
        /// Finds the first open index in the sound effect collection.
        /// If there are none, it returns -1.
        /// </summary>
        private int GetAvailableSoundIndex()
        {
            for (int x = 0; x < _playingSounds.Length; x++)
            {
                if (_playingSounds[x] == null)
                    return x;
            }

            return -1;
        }

        #endregion

        /// <summary>
        /// Updates all playing sounds and stops any that have completed.
        /// </summary>
        public override void Update(GameTime gameTime)
        {
            // Check for any finished sounds
            for (int x = 0; x < _playingSounds.Length; x++)
            {
                if ((_playingSounds[x] != null) && (_playingSounds[x].State == SoundState.Stopped))
                {
                    _playingSounds[x].Dispose();
                    _playingSounds[x] = null;
                }
            }

            // If the song has finished, clear the currently playing song
            if ((_currentSong != null) && (MediaPlayer.State == MediaState.Stopped))
            {
                _currentSong = null;
                CurrentSong = null;
                _isMusicPaused = false;
            }

            // If we're fading then update the change
            if (_isFading && !_isMusicPaused)
            {
                // Ignore the fade if the player changed the song
                if ((_currentSong != null) && (MediaPlayer.State == MediaState.Playing))
                {
                    if (_fadeEffect.Update(gameTime.ElapsedGameTime))
                        _isFading = false;

                    MediaPlayer.Volume = _fadeEffect.GetVolume();
                }
                else
                {
                    _isFading = false;
                }
            }

            base.Update(gameTime);
        }

        /// <summary>
        /// Called when the AudioManager is enabled or disabled.
        /// Pauses and resumes all music and sound effects.
        /// </summary>
        protected override void OnEnabledChanged(object sender, EventArgs args)
        {
            // Resume or pause all playing sound instances
            if (Enabled)
            {
                // Only resume sound effects that were playing
                for (int x = 0; x < _playingSounds.Length; x++)
                {
                    if ((_playingSounds[x] != null) && (_playingSounds[x].State == SoundState.Paused))
                        _playingSounds[x].Resume();
                }

                // Resume playback of the background music
                if (!_isMusicPaused)
                    MediaPlayer.Resume();
            }
            else
            {
                for (int x = 0; x < _playingSounds.Length; x++)
                {
                    if ((_playingSounds[x] != null) && (_playingSounds[x].State == SoundState.Playing))
                        _playingSounds[x].Pause();
                }

                // Pause playback of the background music
                MediaPlayer.Pause();
            }

            base.OnEnabledChanged(sender, args);
        }

        /// <summary>
        /// Stores the data for fading a song from one level
        /// to another over a certain period of time.
        /// </summary>
        private struct MusicFadeEffect
        {
            public float SourceVolume;
            public float TargetVolume;
            private TimeSpan _time;
            private TimeSpan _duration;

            /// <summary>
            /// Starts a new MusicFadeEffect from one volume level to another.
            /// </summary>
            public MusicFadeEffect(float sourceVolume, float targetVolume, TimeSpan duration)
            {
                SourceVolume = sourceVolume;
                TargetVolume = targetVolume;
                _time = TimeSpan.Zero;
                _duration = duration;
            }

            /// <summary>
            /// Updates the current fade effect and returns a value indicating
            /// whether it has completed yet or not.
            /// </summary>
            public bool Update(TimeSpan time)
            {
                _time += time;
                if (_time >= _duration)
                {
                    _time = _duration;
                    return true;
                }

                return false;
            }

            /// <summary>
            /// Linearly interpolates from the source volume
            /// to the target volume over the duration.
            /// </summary>
            /// <returns>The calculated volume level at the current time.</returns>
            public float GetVolume()
            {
                return MathHelper.Lerp(SourceVolume, TargetVolume, (float)_time.Ticks / _duration.Ticks);
            }
        }
    }
}
