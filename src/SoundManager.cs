/*
 * Plays sound-bank cues one at a time from a queue of timed fragments. Initialize finds the global
 * settings file in one of two folders and builds the audio engine and wave and sound banks, then
 * hands the sound bank to SoundFragment through a shared static field. PlaySound queues a fragment
 * and starts the head if it is idle. Update, called once per frame, starts the head, updates the
 * engine and removes expired fragments. If Initialize found no settings file, PlaySound and Update
 * return at once.
 */
using System.Collections.Generic;
#region Using Statements
using Microsoft.Xna.Framework;
using Microsoft.Xna.Framework.Audio;
using Microsoft.Xna.Framework.Content;
using Microsoft.Xna.Framework.Graphics;
using Microsoft.Xna.Framework.Input;
using System.IO;
#endregion
namespace XnaAssignments
{
    public static class SoundManager
    {
        private static AudioEngine m_Engine = null;
        private static WaveBank m_Wavebank = null;
        private static SoundBank m_Soundbank = null;
        private static List<SoundFragment> m_SoundFragments = new List<SoundFragment>();

        public class SoundFragment
        {

            public static SoundBank m_SoundBank;
            private int m_Count;
            private int m_Differential;
            private const int SecondToCount = 60;
            string m_CueName;
            Cue m_Cue = null;
            public bool isPlaying()
            {
                // True from the moment a cue is fetched, even after it stops, so a started
                // fragment is never restarted.
                return m_Cue != null;
            }
            public SoundFragment(float lengthInSec, string name)
            {
                // Length becomes a count of Update calls at 60 per second, the game's fixed step,
                // so 1.5 s gives 90. A length of zero or less expires on the first Update.
                m_Count = (int)(SecondToCount * lengthInSec);
                m_Differential = 0;
                m_Cue = null;
                m_CueName = name;

            }
            public bool FragmentExpired()
            {
                if (m_Cue != null)
                {
                    // The countdown runs only once the fragment has started.
                    m_Count--;
                    if (m_Count <= 0)
                    {
                        m_Cue.Stop(AudioStopOptions.Immediate);
                    }


                }
                else
                {
                    // A fragment still waiting in the queue counts the frames it has waited.
                    m_Differential++;
                }

                // A fragment that has waited more Update calls than its own length without
                // starting is dropped unplayed. With 0.5 s, Count is 30, so it is dropped on the
                // 31st waiting call.
                return m_Count <= 0 || m_Differential > m_Count;
            }
            public void PlayCue()
            {
                m_Cue = m_SoundBank.GetCue(m_CueName);
                m_Cue.Play();
                // Setting this to -1 keeps the wait test in FragmentExpired false while the cue
                // plays, so only the countdown ends it.
                m_Differential = -1;
            }
        }

        private static void StartTheFront()
        {
            // Only the head of the queue is started; later fragments wait until it has been
            // removed.
            if (m_SoundFragments.Count >= 1 && !m_SoundFragments[0].isPlaying())
                m_SoundFragments[0].PlayCue();
        }

        public static void PlaySound(float lengthInSec, string name)
        {
            if (m_Engine == null) return;

            m_SoundFragments.Add(new SoundFragment(lengthInSec, name));
            StartTheFront();
        }

        public static void Update()
        {
            if (m_Engine == null) return;

            // Starting the head before the expiry pass lets the successor of a fragment removed
            // last frame begin now.
            StartTheFront();
            m_Engine.Update();

            // Walking backwards keeps RemoveAt from shifting fragments that have not yet been
            // checked.
            for (int i = m_SoundFragments.Count - 1; i >= 0; i--)
            {
                if (m_SoundFragments[i].FragmentExpired())
                {
                    m_SoundFragments.RemoveAt(i);
                }
            }
        }

        public static void Initialize()
        {
            //<Defini Audio Resources Path>
            string m_AudioFilename = "GameAudio";
            string m_PCResourcePath = "Resources/Audio/";
            string m_XBoxResourcePath = "Content/" + m_PCResourcePath;
            const string m_GlobalSettingsExtension = ".xgs";
            string m_Path = null;
            string m_PCFile = m_PCResourcePath + m_AudioFilename + m_GlobalSettingsExtension;
            string m_XBoxFile = m_XBoxResourcePath + m_AudioFilename + m_GlobalSettingsExtension;

            // The resources folder is tried first, then the same folder under Content.
            if (File.Exists(m_PCFile))
                m_Path = m_PCResourcePath;
            else if (File.Exists(m_XBoxFile))
                m_Path = m_XBoxResourcePath;

            if (m_Path != null)
            {
                m_Engine = new AudioEngine(m_Path + m_AudioFilename + m_GlobalSettingsExtension);
                m_Wavebank = new WaveBank(m_Engine, m_Path + "GameWaves.xwb");
                m_Soundbank = new SoundBank(m_Engine, m_Path + "GameSounds.xsb");
                // PlayCue reads this shared field, so it must be set before any fragment starts.
                SoundFragment.m_SoundBank = m_Soundbank;
            }
        }

        public static void Shutdown()
        {
            // Disposal follows dependency order: both banks before the engine they were built on.
            if (m_Engine != null)
            {
                m_Soundbank.Dispose();
                m_Wavebank.Dispose();
                m_Engine.Dispose();
            }
        }
    }
}
