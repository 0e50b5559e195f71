/*
 * Tests the Registry singleton against the registry the process sees. Each test writes under a
 * dedicated test key, reads the values back, and asserts both the round trip and the fallback
 * returned for missing, mistyped or unreachable values. xUnit builds a fresh instance for each
 * test and calls Dispose afterwards. Dispose deletes the test key under HKCU\Software and directly
 * below every root, so no test sees another test's data.
 */
using System;
using System.Collections.Specialized;
using Microsoft.Win32;
using Xunit;

namespace SaveCmdToClipboard.Tests {
	/// <summary>
	/// RegistryTests
	/// Prüft die Funktionen der Klasse Registry unter einem eigenen Schlüssel, der danach wieder gelöscht wird
	/// </summary>
	public class RegistryTests : IDisposable {
		private const string TestKey = "SaveCmdToClipboard.Tests";
		private const string Path = "HKCU\\Software\\" + TestKey;
		/// <summary>
		/// Each row pairs a short root name with its long form; the tests and Dispose both walk the
		/// rows by index over dimension 0.
		/// </summary>
		private static readonly string[,] RootNames = {{"HKCU", "HKEY_CURRENT_USER"}, {"HKLM", "HKEY_LOCAL_MACHINE"},
			{"HKCR", "HKEY_CLASSES_ROOT"}, {"HKCC", "HKEY_CURRENT_CONFIG"}, {"HKDD", "HKEY_DYN_DATA"}, {"HKU", "HKEY_USERS"},
			{"HKPD", "HKEY_PERFORMANCE_DATA"}};
		private readonly Registry _reg = Registry.Instance;

		public void Dispose() {

			// Removes the key used by most tests; the loop below removes the keys that
			// ShortAndLongRootNamesReachTheSameKey creates directly under each root.
			_reg.DeletePath("HKCU\\Software", TestKey);
			for (int index = 0; index < RootNames.GetLength(0); index++) {
				_reg.DeletePath(RootNames[index, 0] + "\\", TestKey);
			}
		}

		[Fact]
		public void ShortAndLongRootNamesReachTheSameKey() {

			string[,] names = RootNames;
			for (int index = 0; index < names.GetLength(0); index++) {
				// The value is written with the short root and single separators, then read with
				// the long root and doubled separators, so the test expects both spellings to
				// resolve to one key.
				Assert.True(_reg.WriteStringValue(names[index, 0] + "\\" + TestKey + "\\Sub", "v", names[index, 1]));
				Assert.Equal(names[index, 1], _reg.ReadStringValue(names[index, 1] + "\\\\" + TestKey + "\\\\Sub", "v"));
				// The long root name is lower-cased here, so the root lookup is expected to ignore
				// case.
				Assert.True(_reg.WriteStringValue(names[index, 1].ToLower() + "\\" + TestKey, "w", "long"));
				Assert.Equal("long", _reg.ReadStringValue(names[index, 0] + "\\" + TestKey, "w"));
			}
		}

		[Fact]
		public void UnknownRootReadsDefaultsAndWritesNothing() {

			// HKXX matches no row of RootNames, so every write below is expected to fail and every
			// read to return its default.
			string unknown = "HKXX\\Software\\" + TestKey;
			Assert.False(_reg.WriteStringValue(unknown, "s", "x"));
			Assert.False(_reg.WriteIntValue(unknown, "i", 1));
			Assert.False(_reg.CreatePath(unknown, "Sub"));
			Assert.Equal("def", _reg.ReadStringValue(unknown, "s", "def"));
			Assert.Equal(7, _reg.ReadIntValue(unknown, "i", 7));
			Assert.False(_reg.PathExists(unknown));
			Assert.Empty(_reg.GetSubKeys(unknown));
		}

		[Fact]
		public void StringValues() {

			Assert.True(_reg.WriteStringValue(Path, "plain", "C:\\Tools\\run.cmd"));
			Assert.True(_reg.WriteStringValue(Path, "expand", "%TEMP%\\out", RegistryValueKind.ExpandString));
			Assert.Equal("C:\\Tools\\run.cmd", _reg.ReadStringValue(Path, "plain"));
			Assert.Equal(RegistryValueKind.ExpandString, _reg.KeyType(Path, "expand"));
			Assert.Equal("", _reg.ReadStringValue(Path, "missing"));
			Assert.Equal("def", _reg.ReadStringValue(Path, "missing", "def"));

			//ohne Schreibrechte auf den Schlüssel (chmod für Benutzer, chattr auch für root) liefert das Schreiben false
			string keyDir = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal),
				".mono/registry/CurrentUser/software/" + TestKey.ToLower());
			// chmod alone does not stop root, so the immutable flag is also set; the try block
			// needs both to get a failed write.
			Run("chmod", "a-w " + keyDir);
			Run("chattr", "+i " + keyDir);
			try {
				Assert.False(_reg.WriteStringValue(Path + "\\Locked", "s", "x"));
				// The Locked subkey could not be created, so the read falls back to the given
				// default.
				Assert.Equal("def", _reg.ReadStringValue(Path + "\\Locked", "s", "def"));
			}
			finally {
				// The immutable flag is cleared first because Linux refuses to change the mode of
				// an immutable directory.
				Run("chattr", "-i " + keyDir);
				Run("chmod", "u+w " + keyDir);
			}
		}

		private static void Run(string command, string arguments) {

			// WaitForExit makes sure each permission change is done before the next assertion
			// runs.
			System.Diagnostics.Process.Start(command, arguments).WaitForExit();
		}

		[Fact]
		public void MultiLineStringValues() {

			string[] lines = {"first", "second line"};
			string[] fallback = {"fallback"};
			Assert.True(_reg.WriteMLStringValue(Path, "ml", lines));
			Assert.Equal(lines, _reg.ReadMLStringValue(Path, "ml", fallback));
			Assert.Equal(RegistryValueKind.MultiString, _reg.KeyType(Path, "ml"));
			// Assert.Same checks that the fallback array itself is returned, not a copy, when the
			// value is missing.
			Assert.Same(fallback, _reg.ReadMLStringValue(Path, "missing", fallback));
			_reg.WriteStringValue(Path, "single", "one");
			// A plain string value is not a multi-string, so the fallback is returned here too.
			Assert.Same(fallback, _reg.ReadMLStringValue(Path, "single", fallback));
		}

		[Fact]
		public void IntValues() {

			Assert.True(_reg.WriteIntValue(Path, "count", 1234));
			Assert.Equal(1234, _reg.ReadIntValue(Path, "count"));
			Assert.Equal(RegistryValueKind.DWord, _reg.KeyType(Path, "count"));
			_reg.WriteStringValue(Path, "text", "55");
			_reg.WriteStringValue(Path, "word", "abc");
			// A string value that parses as a number is read as that number; "abc" does not parse,
			// so the default 9 comes back.
			Assert.Equal(55, _reg.ReadIntValue(Path, "text", 9));
			Assert.Equal(9, _reg.ReadIntValue(Path, "word", 9));
			Assert.Equal(9, _reg.ReadIntValue(Path, "missing", 9));
			// With no default given, a missing value reads as 0.
			Assert.Equal(0, _reg.ReadIntValue(Path, "missing"));
		}

		[Fact]
		public void BoolValues() {

			Assert.True(_reg.WriteBoolValue(Path, "text", true));
			Assert.True(_reg.WriteBoolValue(Path, "dword", true, RegistryValueKind.DWord));
			Assert.True(_reg.WriteBoolValue(Path, "off", false, RegistryValueKind.DWord));
			// Without a kind argument the bool is stored in a form that reads back as true.
			Assert.True(_reg.ReadBoolValue(Path, "text"));
			Assert.Equal(RegistryValueKind.DWord, _reg.KeyType(Path, "dword"));
			// A DWord bool reads back as 1 through the int reader.
			Assert.Equal(1, _reg.ReadIntValue(Path, "dword"));
			Assert.True(_reg.ReadBoolValue(Path, "dword"));
			Assert.False(_reg.ReadBoolValue(Path, "off", true));
			_reg.WriteStringValue(Path, "upper", "FALSE");
			_reg.WriteStringValue(Path, "other", "yes");
			// The test expects "FALSE" to read as false even with a true default, so case is
			// ignored.
			Assert.False(_reg.ReadBoolValue(Path, "upper", true));
			// "yes" is not treated as a bool, so the result is the default: true here and false on
			// the next line.
			Assert.True(_reg.ReadBoolValue(Path, "other", true));
			Assert.False(_reg.ReadBoolValue(Path, "other"));
			Assert.True(_reg.ReadBoolValue(Path, "missing", true));
		}

		[Fact]
		public void DoubleValues() {

			Assert.True(_reg.WriteDoubleValue(Path, "factor", 2.75));
			Assert.Equal(2.75, _reg.ReadDoubleValue(Path, "factor"));
			_reg.WriteStringValue(Path, "word", "abc");
			Assert.Equal(1.5, _reg.ReadDoubleValue(Path, "word", 1.5));
			Assert.Equal(0.0, _reg.ReadDoubleValue(Path, "missing"));
		}

		[Fact]
		public void BinaryValues() {

			byte[] data = {1, 2, 255};
			Assert.True(_reg.WriteBinaryValue(Path, "bin", data));
			Assert.Equal(data, _reg.ReadBinaryValue(Path, "bin"));
			Assert.Equal(RegistryValueKind.Binary, _reg.KeyType(Path, "bin"));
			// The test expects a missing binary value to read as two zero bytes, not null.
			Assert.Equal(new byte[] {0, 0}, _reg.ReadBinaryValue(Path, "missing"));
		}

		[Fact]
		public void BinaryStrings() {

			string text = "C:\\Tools\\run.cmd ä";
			Assert.True(_reg.WriteBinaryString(Path, "cmd", text));
			byte[] data = (byte[])_reg.ReadBinaryValue(Path, "cmd");
			Assert.Equal(38, data.Length);
			Assert.Equal(new byte[] {0, 0}, new byte[] {data[36], data[37]});
			// Reading back strips the terminator, so the original text is returned.
			Assert.Equal(text, _reg.ReadBinaryString(Path, "cmd"));
			Assert.Equal("def", _reg.ReadBinaryString(Path, "missing", "def"));
		}

		[Fact]
		public void DateTimeValues() {

			DateTime saved = new DateTime(2026, 12, 11, 8, 30, 5);
			DateTime fallback = new DateTime(2000, 1, 2, 3, 4, 5);
			Assert.True(_reg.WriteDateTimeValue(Path, "saved", saved));
			// The test expects the value to be stored as text in the form dd.MM.yyyy HH:mm:ss.
			Assert.Equal("11.12.2026 08:30:05", _reg.ReadStringValue(Path, "saved"));
			Assert.Equal(saved, _reg.ReadDateTimeValue(Path, "saved"));
			_reg.WriteStringValue(Path, "word", "no date");
			Assert.Equal(fallback, _reg.ReadDateTimeValue(Path, "word", fallback));
			Assert.Equal(fallback, _reg.ReadDateTimeValue(Path, "missing", fallback));
			Assert.Equal(DateTime.MinValue, _reg.ReadDateTimeValue(Path, "missing"));
		}

		[Fact]
		public void SeveralValuesAtOnce() {

			NameValueCollection written = new NameValueCollection {{"a", "1"}, {"b", "two"}};
			Assert.True(_reg.WriteKeyValues(Path, written));
			NameValueCollection read = _reg.ReadKeyValues(Path);
			Assert.Equal(2, read.Count);
			Assert.Equal("1", read["a"]);
			Assert.Equal("two", read["b"]);
			NameValueCollection wanted = new NameValueCollection {{"b", "x"}, {"c", "fallback"}};
			// Only names already in the wanted collection are looked up: b is overwritten from the
			// key, and c keeps its fallback because the key has no such value.
			Assert.True(_reg.ReadThisKeyValues(Path, wanted));
			Assert.Equal("two", wanted["b"]);
			Assert.Equal("fallback", wanted["c"]);
			Assert.Empty(_reg.ReadKeyValues(Path + "\\Missing"));
			// A missing path makes ReadThisKeyValues return false.
			Assert.False(_reg.ReadThisKeyValues(Path + "\\Missing", wanted));
		}

		[Fact]
		public void DeleteKeyRemovesTheValue() {

			_reg.WriteStringValue(Path, "gone", "x");
			Assert.True(_reg.DeleteKey(Path, "gone"));
			Assert.False(_reg.KeyExists(Path, "gone"));
			// Deleting a value that is already gone still returns true; only an unknown root
			// returns false.
			Assert.True(_reg.DeleteKey(Path, "gone"));
			Assert.False(_reg.DeleteKey("HKXX\\" + TestKey, "gone"));
		}

		[Fact]
		public void SubKeysAreCreatedListedAndDeleted() {

			Assert.True(_reg.CreatePath(Path, "Sub"));
			// The test expects the subkey name to come back lower-cased.
			Assert.Equal(new[] {"sub"}, _reg.GetSubKeys(Path));
			Assert.True(_reg.DeletePath(Path, "Sub"));
			Assert.False(_reg.PathExists(Path + "\\Sub"));
			Assert.Empty(_reg.GetSubKeys(Path));
			// Deleting a subkey that is already gone still returns true.
			Assert.True(_reg.DeletePath(Path, "Sub"));
			Assert.Empty(_reg.GetSubKeys(Path + "\\Missing"));
		}

		[Fact]
		public void DeletedPathCanBeWrittenAgain() {

			_reg.WriteStringValue(Path + "\\Sub", "old", "1");
			Assert.True(_reg.DeletePath(Path, "Sub"));
			Assert.False(_reg.PathExists(Path + "\\Sub"));
			Assert.Equal("gone", _reg.ReadStringValue(Path + "\\Sub", "old", "gone"));
			// Writing into a deleted path creates the subkey again.
			Assert.True(_reg.WriteStringValue(Path + "\\Sub", "new", "2"));
			Assert.Equal(new[] {"sub"}, _reg.GetSubKeys(Path));
			Assert.Equal("2", _reg.ReadStringValue(Path + "\\Sub", "new"));
		}

		[Fact]
		public void ExistsAndTypeQueries() {

			_reg.WriteStringValue(Path, "s", "x");
			Assert.True(_reg.PathExists(Path));
			Assert.False(_reg.PathExists(Path + "\\Missing"));
			Assert.True(_reg.KeyExists(Path, "s"));
			Assert.False(_reg.KeyExists(Path, "missing"));
			Assert.False(_reg.KeyExists(Path + "\\Missing", "s"));
			Assert.Equal(RegistryValueKind.String, _reg.KeyType(Path, "s"));
			// A value that does not exist reports the kind Unknown.
			Assert.Equal(RegistryValueKind.Unknown, _reg.KeyType(Path, "missing"));
		}
	}
}
