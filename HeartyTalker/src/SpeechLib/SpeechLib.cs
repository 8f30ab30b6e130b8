/*
 * Embedded COM interop declarations for speech automation types: a run-state enum, a token
 * collection read through Count and an indexed Item, and a voice status that exposes RunningState.
 * Members bind by dispatch ID, not by name.
 */
using System.Collections;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SpeechLib {
	[TypeIdentifier("c866ca3a-32f7-11d2-9602-00c04f8ee628", "SpeechLib.SpeechRunState")]
	public enum SpeechRunState {
		SRSEDone = 1,
		SRSEIsSpeaking = 2,
	}
}
namespace SpeechLib {
	[ComImport]
	[Guid("9285B776-2E7B-4BC0-B53E-580EB6FA967F")]
	[DefaultMember("Item")]
	[TypeIdentifier]
	public interface ISpeechObjectTokens : IEnumerable {
		[DispId(1)]
		int Count {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(1)]
			get;
		}
		/// <summary>
		/// DispId 0 makes Item the default member, in line with DefaultMember("Item").
		/// </summary>
		[MethodImpl(MethodImplOptions.InternalCall)]
		[DispId(0)]
		[return: MarshalAs(UnmanagedType.Interface)]
		SpObjectToken Item([In] int Index);
	}
	[Guid("8BE47B07-57F6-11D2-9EEE-00C04F797396")]
	[TypeIdentifier]
	[ComImport]
	public interface ISpeechVoiceStatus {
		[DispId(4)]
		SpeechRunState RunningState {
			[MethodImpl(MethodImplOptions.InternalCall)]
			[DispId(4)]
			get;
		}

	}
}
