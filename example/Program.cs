/*
 * Writes six values of different kinds under one key of the current user, reads each back through
 * the matching read method, and prints it. It then deletes the whole key and prints whether it is
 * gone. Every call goes through the single shared Registry instance.
 */
using System;
using Microsoft.Win32;

namespace SaveCmdToClipboard.Example {
	/// <summary>
	/// Program
	/// Schreibt einige Werte verschiedener Art in die Registry, liest sie wieder aus und gibt sie aus
	/// </summary>
	public static class Program {

		/// <summary>
		/// Methode Main
		/// Einstiegspunkt des Beispiels. <para />
		/// </summary>
		public static void Main() {

			string path = "HKCU\\Software\\SaveCmdToClipboard.Example";
			Registry reg = Registry.Instance;

			reg.WriteStringValue(path, "command", "dir /s", RegistryValueKind.String);
			reg.WriteIntValue(path, "count", 3);
			reg.WriteBoolValue(path, "enabled", true, RegistryValueKind.DWord);
			reg.WriteDoubleValue(path, "factor", 2.75);
			reg.WriteBinaryString(path, "tool", "C:\\Tools\\run.cmd");
			reg.WriteDateTimeValue(path, "saved", new DateTime(2026, 12, 11, 8, 30, 0));

			Console.WriteLine("command = " + reg.ReadStringValue(path, "command"));
			Console.WriteLine("count   = " + reg.ReadIntValue(path, "count"));
			Console.WriteLine("enabled = " + reg.ReadBoolValue(path, "enabled") + " (" + reg.KeyType(path, "enabled") + ")");
			Console.WriteLine("factor  = " + reg.ReadDoubleValue(path, "factor"));
			Console.WriteLine("tool    = " + reg.ReadBinaryString(path, "tool"));
			Console.WriteLine("saved   = " + reg.ReadDateTimeValue(path, "saved").ToString("yyyy-MM-dd HH:mm:ss"));

			reg.DeletePath("HKCU\\Software", "SaveCmdToClipboard.Example");
			Console.WriteLine("removed = " + ! reg.PathExists(path));
		}
	}
}
