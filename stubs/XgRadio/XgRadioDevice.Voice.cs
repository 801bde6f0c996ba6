// Voice annunciation part of the XG radio stand-in (026's VAProgrammingEngine): the radio keeps
// its voice prompts (.ILBC) and audio configuration map (.VAC) in the "voice" subfolder of its
// folder, in a voice flash of VoiceFlashSize bytes.
namespace XgRadio
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Security.Cryptography;

	public partial class XgRadioDevice
	{
		/// <summary>Size of the radio's voice flash in bytes.</summary>
		public const long VoiceFlashSize = 1048576;

		private string VoiceFolder
		{
			get
			{
				string voice = Path.Combine(folder, "voice");
				Directory.CreateDirectory(voice);
				return voice;
			}
		}

		/// <summary>
		/// Runs the voice file commands: "Install voice_files listfiles|listflsz|extract f|remove f"
		/// and "Install n.ILBC.sha2" / "Install n.VAC.sha2". False for any other command.
		/// </summary>
		private bool RunVoice(string[] words)
		{
			string verb = (words.Length > 0) ? words[0].ToUpperInvariant() : "";
			string second = (words.Length > 1) ? words[1].ToUpperInvariant() : "";
			string third = (words.Length > 2) ? words[2].ToUpperInvariant() : "";
			if (verb != "INSTALL")
			{
				return false;
			}
			if (second == "VOICE_FILES" && third == "LISTFILES" && words.Length == 3)
			{
				List<string> lines = new List<string>();
				foreach (string file in Directory.GetFiles(VoiceFolder))
				{
					lines.Add("INSTALL VOICE_FILES LISTFILES " + Path.GetFileName(file));
				}
				lines.Add("INSTALL VOICE_FILES LISTFILES COMPLETE");
				Output(lines.ToArray());
				return true;
			}
			if (second == "VOICE_FILES" && third == "LISTFLSZ" && words.Length == 3)
			{
				long used = 0;
				foreach (string file in Directory.GetFiles(VoiceFolder))
				{
					used += new FileInfo(file).Length;
				}
				Output("INSTALL VOICE_FILES LISTFLSZ " + Math.Max(0, VoiceFlashSize - used) + "END-OF-SIZE");
				return true;
			}
			if (second == "VOICE_FILES" && third == "EXTRACT" && words.Length == 4)
			{
				Output(ExtractVoice(words[3]));
				return true;
			}
			if (second == "VOICE_FILES" && third == "REMOVE" && words.Length == 4)
			{
				string file = Find(VoiceFolder, words[3]);
				if (file == null)
				{
					Output("REMOVE FAILED: " + VoiceName(words[3]));
					return true;
				}
				File.Delete(file);
				Output("REMOVE COMPLETE: " + VoiceName(words[3]));
				return true;
			}
			if (words.Length == 2 && (second.EndsWith(".ILBC.SHA2") || second.EndsWith(".VAC.SHA2")))
			{
				Output(InstallVoice(words[1]));
				return true;
			}
			return false;
		}

		/// <summary>Prompts are named without ".ILBC" in replies; a .VAC keeps its extension.</summary>
		private static string VoiceName(string file)
		{
			return file.ToUpperInvariant().EndsWith(".ILBC") ? file.Substring(0, file.Length - ".ILBC".Length) : file;
		}

		/// <summary>Stores a voice file sent before once its SHA-1 prefix checks.</summary>
		private string InstallVoice(string name)
		{
			string stored = name.Substring(0, name.Length - ".sha2".Length);
			string plain = Path.GetFileNameWithoutExtension(stored);
			string file = Find(folder, name);
			byte[] data = (file != null) ? Unsign(File.ReadAllBytes(file)) : null;
			if (data == null)
			{
				return "INSTALL FAILED: " + plain;
			}
			File.WriteAllBytes(Path.Combine(VoiceFolder, stored), data);
			File.Delete(file);
			return "INSTALL COMPLETE: " + plain;
		}

		/// <summary>Stages a stored voice file as "f.sha2" (SHA-1 prefix) for GETFILE.</summary>
		private string ExtractVoice(string name)
		{
			string file = Find(VoiceFolder, name);
			if (file == null)
			{
				return "EXTRACT FAILED: " + VoiceName(name);
			}
			byte[] data = File.ReadAllBytes(file);
			byte[] signed = new byte[ShaLength + data.Length];
			using (SHA1 sha = SHA1.Create())
			{
				Array.Copy(sha.ComputeHash(data), signed, ShaLength);
			}
			Array.Copy(data, 0, signed, ShaLength, data.Length);
			File.WriteAllBytes(Path.Combine(folder, name + ".sha2"), signed);
			return "EXTRACT COMPLETE: " + VoiceName(name);
		}
	}
}
