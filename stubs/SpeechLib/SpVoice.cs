// Stand-in for SAPI's COM interop (namespace SpeechLib): no speech engine runs here, so Speak writes what
// would be heard to standard output. Only the members that ViceDisplay's SpecBll calls are here.
using System;

namespace SpeechLib
{
    [Flags]
    public enum SpeechVoiceSpeakFlags
    {
        SVSFDefault = 0,
        SVSFlagsAsync = 1,
        SVSFPurgeBeforeSpeak = 2,
    }

    public class SpObjectToken
    {
        public SpObjectToken(string id)
        {
            Id = id;
        }

        public string Id { get; private set; }
    }

    public class SpObjectTokens
    {
        private readonly SpObjectToken[] _tokens;

        public SpObjectTokens(SpObjectToken[] tokens)
        {
            _tokens = tokens;
        }

        /// <summary>
        /// An index outside the list throws.
        /// </summary>
        public SpObjectToken Item(int index)
        {
            if (index < 0 || index >= _tokens.Length)
            {
                throw new ArgumentOutOfRangeException("index", index, "no such voice");
            }
            return _tokens[index];
        }
    }

    public class SpVoice
    {
        private static readonly SpObjectToken[] Voices = { new SpObjectToken("zh-CN voice 0"), new SpObjectToken("zh-CN voice 1") };

        private bool _paused;

        public SpVoice()
        {
            Volume = 100;
            Voice = Voices[0];
        }

        public int Rate { get; set; }

        public int Volume { get; set; }

        public SpObjectToken Voice { get; set; }

        public SpObjectTokens GetVoices(string requiredAttributes, string optionalAttributes)
        {
            return new SpObjectTokens(Voices);
        }

        public void Pause()
        {
            _paused = true;
        }

        public void Resume()
        {
            _paused = false;
        }

        /// <summary>
        /// Writes one line with the voice, the rate and the text; an empty text, a paused or a
        /// silenced voice says nothing.
        /// </summary>
        public int Speak(string text, SpeechVoiceSpeakFlags flags)
        {
            if (!string.IsNullOrEmpty(text) && !_paused && Volume > 0)
            {
                Console.Out.WriteLine("[SpVoice] voice=" + Voice.Id + " rate=" + Rate + " text=" + text);
                Console.Out.Flush();
            }
            return 0;
        }
    }
}
