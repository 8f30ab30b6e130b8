// Stand-in for SAPI's COM voice objects (SpeechLib's SpVoice and SpObjectToken): there is no COM
// here, so these classes implement the first commit's SpeechLib interfaces themselves. The voices
// are the ones installed on this machine (espeak-ng's list); this voice never speaks itself.
using System.Collections;
using System.Collections.Generic;
using Stubs;

namespace SpeechLib {
	public class SpVoice {
		public ISpeechObjectTokens GetVoices(string RequiredAttributes, string OptionalAttributes) {
			return new SpObjectTokens();
		}

		public ISpeechVoiceStatus Status {
			get { return new SpVoiceStatus(); }
		}
	}

	public class SpObjectToken {
		private readonly string name;

		internal SpObjectToken(string name) {
			this.name = name;
		}

		/// <summary>
		/// Only the attribute "Name" is known here; any other is empty.
		/// </summary>
		public string GetAttribute(string AttributeName) {
			return AttributeName == "Name" ? name : "";
		}
	}

	internal class SpObjectTokens : ISpeechObjectTokens {
		private readonly List<SpObjectToken> tokens = new List<SpObjectToken>();

		public SpObjectTokens() {
			foreach (string[] voice in EspeakNg.Voices) {
				tokens.Add(new SpObjectToken(voice[0]));
			}
		}

		public int Count {
			get { return tokens.Count; }
		}

		public SpObjectToken Item(int Index) {
			return tokens[Index];
		}

		public IEnumerator GetEnumerator() {
			return tokens.GetEnumerator();
		}
	}

	internal class SpVoiceStatus : ISpeechVoiceStatus {
		public SpeechRunState RunningState {
			get { return SpeechRunState.SRSEDone; }
		}
	}
}
