using System;
using System.Collections.Specialized;
using System.Windows.Forms;
using Microsoft.Win32;

namespace SaveCmdToClipboard {
	/// <summary>
	/// Registry
	/// Stellt einige Funktionen der Registry zur Verfügung
	/// </summary>
	public class Registry {
		/// <summary>
		/// Every public method shares this one open key and replaces it through OpenSubKey. A key
		/// is valid only until the next call, so calls on the single instance must not interleave
		/// across threads.
		/// </summary>
		private RegistryKey _reg;

		private static Registry _Instance;

		/// <summary>
		/// Method Instance
		/// Referenz auf die Instanz der Klasse Registry
		/// </summary>
		public static Registry Instance {
			// Created on first access, with no locking.
			get {
				if (_Instance == null) {
					_Instance = new Registry();
				}
				return _Instance;
			}
		}

		/// <summary>
		/// UNDEFINED marks a prefix that matches no root. OpenSubKey then leaves _reg null.
		/// </summary>
		private enum RootKeyType {UNDEFINED, HKLM, HKCU, HKCR, HKCC, HKDD, HKU, HKPD}

		private RootKeyType GetRootKey(string fullPath, out string path) {
			string tempFullpath;
			RootKeyType returnValue;
			bool found = false;

			// A prefix that matches no root returns UNDEFINED with an empty path, and OpenSubKey
			// turns that into false.
			returnValue = RootKeyType.UNDEFINED;
			path = "";

			//Fullpath in Großbschtaben umwandeln
			tempFullpath = fullPath.ToUpper();

			// Offsets are the prefix length plus two, because OpenSubKey has already doubled every
			// backslash. "HKCU\Software" arrives here with two backslash characters after HKCU, so
			// Substring(6) leaves "Software". A root given with no separator, such as "HKCU"
			// alone, is shorter than its offset. Substring then throws
			// ArgumentOutOfRangeException, which OpenSubKey does not catch.
			if (tempFullpath.StartsWith("HKCU")) {
				returnValue = RootKeyType.HKCU;
				// The remainder is cut from fullPath, not from the uppercased copy, so the subkey
				// keeps its case. Only the root prefix is matched case-insensitively.
				path = fullPath.Substring(6);
			}
			else if (tempFullpath.StartsWith("HKEY_CURRENT_USER")) {
				returnValue = RootKeyType.HKCU;
				path = fullPath.Substring(19);
			}
			else if (tempFullpath.StartsWith("HKLM")) {
				returnValue = RootKeyType.HKLM;
				path = fullPath.Substring(6);
			}
			else if (tempFullpath.StartsWith("HKEY_LOCAL_MACHINE")) {
				returnValue = RootKeyType.HKLM;
				path = fullPath.Substring(20);
			}
			else {
				// Within this block the found flag stops later tests once a root has matched. This
				// gives the same first-match order as the else-if chain above.
				if (tempFullpath.StartsWith("HKCR")) {
					returnValue = RootKeyType.HKCR;
					path = fullPath.Substring(6);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKEY_CLASSES_ROOT")) {
					returnValue = RootKeyType.HKCR;
					path = fullPath.Substring(19);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKCC")) {
					returnValue = RootKeyType.HKCC;
					path = fullPath.Substring(6);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKEY_CURRENT_CONFIG")) {
					returnValue = RootKeyType.HKCC;
					path = fullPath.Substring(21);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKDD")) {
					returnValue = RootKeyType.HKDD;
					path = fullPath.Substring(6);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKEY_DYN_DATA")) {
					returnValue = RootKeyType.HKDD;
					path = fullPath.Substring(15);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKU")) {
					returnValue = RootKeyType.HKU;
					path = fullPath.Substring(5);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKEY_USERS")) {
					returnValue = RootKeyType.HKU;
					path = fullPath.Substring(12);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKPD")) {
					returnValue = RootKeyType.HKPD;
					path = fullPath.Substring(6);
					found = true;
				}
				if (! found && tempFullpath.StartsWith("HKEY_PERFORMANCE_DATA")) {
					returnValue = RootKeyType.HKPD;
					path = fullPath.Substring(23);
					found = true;
				}
			}

			return returnValue;
		}

		private bool OpenSubKey(string path, bool create) {
			string subPath;
			string regPath;
			RootKeyType rootKeyType;

			//falls "\\" im Pfad stehen ordentlich machen
			regPath = path.Replace("\\\\", "\\");
			//"\" ersetzen damit die Registry das versteht :-(
			regPath = regPath.Replace("\\", "\\\\");

			//den zuletzt geöffneten Schlüssel schliessen, sonst behält Mono ihn auch nach dem Löschen
			if (_reg != null) {
				_reg.Close();
			}
			// Both replacements run before this call, so single and doubled separators give the
			// same input. "A\B" and "A\\B" (two backslash characters) both become "A\\B" before
			// GetRootKey applies its fixed offsets.
			rootKeyType = GetRootKey(regPath, out subPath);
			//fehlen die Rechte auf den Schlüssel, wie bei einem nicht vorhandenen Pfad false liefern
			try {
				// Only SecurityException and UnauthorizedAccessException become false. Other
				// exceptions, and any from GetRootKey above, reach the caller.
				switch (rootKeyType) {
					case RootKeyType.HKCU:
						if (create) {
							// With create set, CreateSubKey builds every missing level of the path
							// and opens it writable. Every Write method, DeleteKey and CreatePath
							// therefore creates the path if it is absent.
							_reg = global::Microsoft.Win32.Registry.CurrentUser.CreateSubKey(subPath);
						}
						else {
							// Opened read-only. A missing path yields null rather than an
							// exception.
							_reg = global::Microsoft.Win32.Registry.CurrentUser.OpenSubKey(subPath, create);
						}
						break;
					case RootKeyType.HKLM:
						if (create) {
							_reg = global::Microsoft.Win32.Registry.LocalMachine.CreateSubKey(subPath);
						}
						else {
							_reg = global::Microsoft.Win32.Registry.LocalMachine.OpenSubKey(subPath, create);
						}
						break;
					case RootKeyType.HKCR:
						if (create) {
							_reg = global::Microsoft.Win32.Registry.ClassesRoot.CreateSubKey(subPath);
						}
						else {
							_reg = global::Microsoft.Win32.Registry.ClassesRoot.OpenSubKey(subPath, create);
						}
						break;
					case RootKeyType.HKCC:
						if (create) {
							_reg = global::Microsoft.Win32.Registry.CurrentConfig.CreateSubKey(subPath);
						}
						else {
							_reg = global::Microsoft.Win32.Registry.CurrentConfig.OpenSubKey(subPath, create);
						}
						break;
					case RootKeyType.HKDD:
						if (create) {
							_reg = global::Microsoft.Win32.Registry.DynData.CreateSubKey(subPath);
						}
						else {
							_reg = global::Microsoft.Win32.Registry.DynData.OpenSubKey(subPath, create);
						}
						break;
					case RootKeyType.HKU:
						if (create) {
							_reg = global::Microsoft.Win32.Registry.Users.CreateSubKey(subPath);
						}
						else {
							_reg = global::Microsoft.Win32.Registry.Users.OpenSubKey(subPath, create);
						}
						break;
					case RootKeyType.HKPD:
						if (create) {
							_reg = global::Microsoft.Win32.Registry.PerformanceData.CreateSubKey(subPath);
						}
						else {
							_reg = global::Microsoft.Win32.Registry.PerformanceData.OpenSubKey(subPath, create);
						}
						break;
					default:
						_reg = null;
						break;
				}
			}
			catch (System.Security.SecurityException) {
				_reg = null;
			}
			catch (System.UnauthorizedAccessException) {
				_reg = null;
			}

			if (_reg != null) {
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Methode ReadStringValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen String oder einen leeren String, falls dieser nicht verfügbar ist. <para />
		/// </summary>
		public string ReadStringValue(string path, string key) {

			return ReadStringValue(path, key, "");
		}

		/// <summary>
		/// Methode ReadStringValue
		/// Liest einen Wert aus der Registry. <para />
		/// path:         Pfad in der Registry <para />
		/// key:          Der Schlüssel dessen Wert gelesen werden soll <para />
		/// defaultValue: Wert der zurückgeliefert wird, wenn der Schlüssel nicht gelesen werden kann <para />
		/// liefert als Ergebnis den ausgelesenen String oder defaultValue falls der Wert nicht verfügbar ist. <para />
		/// </summary>
		public string ReadStringValue(string path, string key, string defaultValue) {

			if (OpenSubKey(path, false)) {
				// A missing value returns defaultValue, and ToString is called on it outside any
				// catch, so defaultValue must not be null. Any stored kind is accepted; a DWORD
				// comes back as its decimal text.
				return _reg.GetValue(key, defaultValue).ToString();
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode ReadMLStringValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen String-Array oder defaultValue, falls dieser nicht verfügbar ist. <para />
		/// </summary>
		public string[] ReadMLStringValue(string path, string key, string[] defaultValue) {

			string[] strArray;
			if (OpenSubKey(path, false)) {
				try {
					// A value of any kind other than MultiString fails the cast and falls back to
					// defaultValue. A missing value returns defaultValue itself, null included.
					strArray = (string[])_reg.GetValue(key, defaultValue);
				}
				catch {
					strArray = defaultValue;
				}
				return strArray;
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode WriteStringValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteStringValue(string path, string key, string value) {

			return WriteStringValue(path, key, value, RegistryValueKind.String);
		}

		/// <summary>
		/// Methode WriteStringValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// regType: Art des Wertes in der Registry <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteStringValue(string path, string key, string value, RegistryValueKind regType) {

			bool returnValue = false;

			if (OpenSubKey(path, true)) {
				try {
					// regType sets the stored kind, for example ExpandString. A value that cannot
					// be stored as that kind makes SetValue throw, which yields false.
					_reg.SetValue(key, value, regType);
					returnValue = true;
				}
				catch {
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Methode WriteMLStringValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteMLStringValue(string path, string key, string[] value) {

			bool returnValue = false;

			if (OpenSubKey(path, true)) {
				try {
					_reg.SetValue(key, value, RegistryValueKind.MultiString);
					returnValue = true;
				}
				catch {
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Methode ReadIntValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen Integerwert im defaultValue falls der Wert nicht verfügbar ist. <para />
		/// </summary>
		public int ReadIntValue(string path, string key) {

			return ReadIntValue(path, key, 0);
		}

		/// <summary>
		/// Methode ReadIntValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen Integerwert oder defaultValue, falls der Wert nicht verfügbar ist. <para />
		/// </summary>
		public int ReadIntValue(string path, string key, int defaultValue) {

			int returnValue;
			if (OpenSubKey(path, false)) {
				try {
					// A missing value is replaced by defaultValue before conversion. Any exception
					// from the conversion also yields defaultValue.
					returnValue = Convert.ToInt(_reg.GetValue(key, defaultValue), defaultValue);
				}
				catch {
					returnValue = defaultValue;
				}
				return returnValue;
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode WriteIntValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteIntValue(string path, string key, int value) {

			bool returnValue = false;

			if (OpenSubKey(path, true)) {
				try {
					// The int overload of SetValue stores a REG_DWORD.
					_reg.SetValue(key, value);
					returnValue = true;
				}
				catch {
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Methode ReadBoolValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den gelesenen Wert oder defaultValue, falls der Wert nicht verfügbar ist. <para />
		/// </summary>
		public bool ReadBoolValue(string path, string key) {

			return ReadBoolValue(path, key, false);
		}

		/// <summary>
		/// Methode ReadBoolValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den gelesenen Wert. <para />
		/// </summary>
		public bool ReadBoolValue(string path, string key, bool defaultValue) {

			if (OpenSubKey(path, false)) {
				try {
					// Accepted spellings are TRUE, FALSE, 1 and 0, compared after ToUpper. A
					// missing value reads as "", and any unmatched text gives defaultValue. A
					// DWORD of 1 reads as true through its text "1".
					string help = _reg.GetValue(key, "").ToString().ToUpper();
					if (help.Equals("TRUE") || help.Equals("1")) {
						return true;
					}
					if (help.Equals("FALSE") || help.Equals("0")) {
						return false;
					}
					return defaultValue;
				}
				catch {
					return defaultValue;
				}
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode WriteBoolValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteBoolValue(string path, string key, bool value) {

			return WriteBoolValue(path, key, value, RegistryValueKind.String);
		}

		/// <summary>
		/// Methode WriteBoolValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteBoolValue(string path, string key, bool value, RegistryValueKind regType) {

			bool returnValue = false;

			if (OpenSubKey(path, true)) {
				try {
					// Only DWord changes the encoding. Every other regType stores the bool through
					// SetValue(object), which writes the text "True" or "False" as REG_SZ.
					// ReadBoolValue accepts both forms.
					if (regType == RegistryValueKind.DWord) {
						_reg.SetValue(key, Convert.ToInt(value));
						returnValue = true;
					}
					else {
						_reg.SetValue(key, value);
						returnValue = true;
					}
				}
				catch {
					returnValue = false;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Methode ReadDoubleValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen Double-Wert oder 0, falls der Wert nicht verfügbar ist. <para />
		/// </summary>
		public double ReadDoubleValue(string path, string key) {

			return ReadDoubleValue(path, key, 0.0);
		}

		/// <summary>
		/// Methode ReadDoubleValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen Double-Wert oder defaultValue, falls der Wert nicht verfügbar ist. <para />
		/// </summary>
		public double ReadDoubleValue(string path, string key, double defaultValue) {

			double returnValue;

			if (OpenSubKey(path, false)) {
				try {
					returnValue = Convert.ToDouble(_reg.GetValue(key, defaultValue), defaultValue);
				}
				catch {
					returnValue = defaultValue;
				}
				return returnValue;
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode WriteDoubleValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteDoubleValue(string path, string key, double value) {

			bool returnValue;

			if (OpenSubKey(path, true)) {
				try {
					// SetValue(object) stores a double as REG_SZ text from ToString under the
					// current culture. For example, 1.5 may be written as "1,5".
					_reg.SetValue(key, value);
					returnValue = true;
				}
				catch {
					returnValue = false;
				}
			}
			else {
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Methode ReadBinaryValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis das ausgelesene Object, wenn nicht vorhand defaultValue. <para />
		/// </summary>
		public object ReadBinaryValue(string path, string key) {

			// A fresh two-byte array is made on each call, so a caller that changes the returned
			// default affects no later call.
			byte[] byDefault = new byte[2] {0, 0};
			return ReadBinaryValue(path, key, byDefault);
		}

		/// <summary>
		/// Methode ReadBinaryValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis das ausgelesene Object oder wenn nicht vorhand defaultValue. <para />
		/// </summary>
		public object ReadBinaryValue(string path, string key, object defaultValue) {

			object returnValue;
			if (OpenSubKey(path, false)) {
				try {
					// Returns whatever kind is stored, not only byte[]. Callers must check the
					// type before casting.
					returnValue = _reg.GetValue(key, defaultValue);
				}
				catch {
					returnValue = defaultValue;
				}
				return returnValue;
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode WriteBinaryValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteBinaryValue(string path, string key, object value) {

			bool returnValue;

			if (OpenSubKey(path, true)) {
				try {
					_reg.SetValue(key, value);
					returnValue = true;
				}
				catch {
					returnValue = false;
				}
			}
			else {
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Methode ReadBinaryString
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen string, wenn nicht vorhanden einen leeren String. <para />
		/// </summary>
		public string ReadBinaryString(string path, string key) {

			return ReadBinaryString(path, key, "");
		}

		/// <summary>
		/// Methode ReadBinaryString
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesen string oder wenn er nicht vorhand ist, defaultValue. <para />
		/// </summary>
		public string ReadBinaryString(string path, string key, string defaultValue) {

			byte[] binData;
			string stringData;

			if (OpenSubKey(path, false)) {
				try {
					// The fallback is a char[], not a byte[]. A missing value therefore fails the
					// cast and returns defaultValue through the catch, and any stored kind other
					// than Binary does the same.
					binData = (byte[])_reg.GetValue(key, defaultValue.ToCharArray());
					stringData = Convert.UniCodeByteArrayToString(binData);
					return stringData;
				}
				catch {
					return defaultValue;
				}
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode WriteBinaryString
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteBinaryString(string path, string key, string value) {

			bool returnValue = false;
			byte[] binData;

			// der Schlüsselwert muss unbedingt einen NUllbytte am Ende haben, sonst funktioniert die RegMeditor u.A
			// nicht!

			binData = Convert.StringToUniCodeByteArray(value + '\0');
			if (OpenSubKey(path, true)) {
				try {
					// A byte[] is stored as REG_BINARY, the kind ReadBinaryString expects.
					_reg.SetValue(key, binData);
					returnValue = true;
				}
				catch {
					returnValue = false;
				}
			}
			else {
				returnValue = false;
			}
			return returnValue;
		}

		/// <summary>
		/// Methode ReadDateTimeValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen DateTime-Wert oder wenn nicht vorhanden einen leeren Wert. <para />
		/// </summary>
		public DateTime ReadDateTimeValue(string path, string key) {

			return ReadDateTimeValue(path, key, DateTime.MinValue);
		}

		/// <summary>
		/// Methode ReadDateTimeValue
		/// Liest einen Wert aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelesen werden soll <para />
		/// liefert als Ergebnis den ausgelesenen DateTime-Wert oder wenn nicht vorhanden defaultValue. <para />
		/// </summary>
		public DateTime ReadDateTimeValue(string path, string key, DateTime defaultValue) {

			string helpStr = "";

			if (OpenSubKey(path, false)) {
				try {
					// A value of any kind other than string fails the cast and returns
					// defaultValue.
					helpStr = (string)_reg.GetValue(key, "");
					if (helpStr.Equals("")) {
						// A missing or empty value is sent through the same pattern and parsed
						// back. The result is defaultValue with its sub-second part dropped.
						helpStr = defaultValue.ToString("dd.MM.yyyy HH:mm:ss");
					}
					// The de-CH culture is built without user overrides, so parsing does not
					// follow the machine's regional settings. The pattern must stay in step with
					// WriteDateTimeValue.
					return System.DateTime.Parse(helpStr, new System.Globalization.CultureInfo("de-CH", false));
				}
				catch {
					return defaultValue;
				}
			}
			else {
				return defaultValue;
			}
		}

		/// <summary>
		/// Methode WriteDateTimeValue
		/// Schreibt einen Wert in die Registry. <para />
		/// path:  Pfad in der Registry <para />
		/// key:   Der Schlüssel dessen Wert geschrieben werden soll <para />
		/// value: Der zu schreibende Wert <para />
		/// liefert als Ergebnis true, falls der Wert geschrieben werden konnte, ansonsten false. <para />
		/// </summary>
		public bool WriteDateTimeValue(string path, string key, DateTime value) {

			// Formatted under the current culture, while ReadDateTimeValue parses with de-CH. Both
			// must keep the same pattern.
			return WriteStringValue(path, key, value.ToString("dd.MM.yyyy HH:mm:ss"));
		}

		/// <summary>
		/// Methode ReadKeyValues
		/// Liest die Key-Value-Paare aus der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// liefert als Ergebnis einen NameValueCollection mit den gefundenen Key-Value-Paaren. <para />
		/// Die Methode liefert auch eine NameValueCollection, wenn der Key nicht gefunden wird und diese ist leer. <para />
		/// </summary>
		public NameValueCollection ReadKeyValues(string path) {

			int help = 0;
			string val;
			string[] keys;
			NameValueCollection keyValues = new NameValueCollection(20);

			if (OpenSubKey(path, false)) {
				try {
					keys = _reg.GetValueNames();
				}
				catch {
					// help doubles as an error flag. At -1 the loop is skipped, and the null keys
					// is never dereferenced because of the short-circuit guard.
					help = -1;
					keys = null;
				}
				if (help == 0 && keys.Length > 0) {
					help = 0;
					for (; help <= keys.Length - 1; help++) {
						// Each value becomes text through ToString, so non-string kinds arrive as
						// their ToString form rather than as typed data.
						val = _reg.GetValue(keys[help], "").ToString();
						keyValues.Add(keys[help], val);
					}
				}
			}
			return keyValues;
		}

		/// <summary>
		/// Methode ReadThisKeyValues
		/// Liest die Schlüsselwerte im Schlüsselpfad anhand der übergebenen NameValueCollection-Schlüssel aus. <para />
		/// Die NameValueCollection wird dabei überarbeitet. <para />
		/// path: Pfad in der Registry <para />
		/// keyValues: Schlüssel aus dem die Werte gelesen werden sollen <para />
		/// Liefert das Ergebnis true wenn der Pfad geöffnet werden konnte, false wenn der Pfad nicht in der Registry vorhanden ist. <para />
		/// </summary>
		public bool ReadThisKeyValues(string path, NameValueCollection keyValues) {

			if (OpenSubKey(path, false)) {
				// The collection is updated in place. Each existing value serves as the default
				// for its name, so names absent from the registry keep their value. Set on an
				// existing name keeps Count and order, so the index loop stays valid. A null entry
				// for a missing name makes ToString throw.
				for (int index = 0; index < keyValues.Count; index++) {
					string helpKey = keyValues.GetKey(index);
					string helpVal = keyValues.Get(index);

					string readVal = _reg.GetValue(helpKey, helpVal).ToString();
					keyValues.Set(helpKey, readVal);
				}
				return true;
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Methode DeleteKey
		/// Löscht den im path und key-Parameter angegebenen Key-Value-Paar in der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert gelöscht werden soll <para />
		/// liefert das Ergebnis true wenn der Pfad geöffnet werden konnte, false wenn der Pfad nicht in der Registry vorhanden oder nicht gelöscht werden konnte ist. <para />
		/// </summary>
		public bool DeleteKey(string path, string key) {

			bool returnValue;

			// Opened with create set, so a missing path is created first, and deleting from it
			// returns true.
			if (OpenSubKey(path, true)) {
				try {
					// DeleteValue throws ArgumentException when the value does not exist. That
					// counts as success, because the value is absent afterwards.
					_reg.DeleteValue(key);
					returnValue = true;
				}
				catch (ArgumentException) {
					returnValue = true;
				}
				catch (System.Security.SecurityException) {
					returnValue = false;
				}
				catch (System.UnauthorizedAccessException) {
					returnValue = false;
				}
			}
			else {
				return false;
			}
			return returnValue;
		}

		/// <summary>
		/// Methode DeletePath
		/// Löscht den im subPath-Parameter angegebenen Unterpfad des path-Parameters samt Inhalt in der Registry. <para />
		/// path: Pfad in der Registry <para />
		/// subPath: Der zu löschende Unterpfad <para />
		/// liefert als Ergebnis false, wenn der Unterpfad vorhanden ist, aber nicht gelöscht werden konnte, ansonsten true. <para />
		/// </summary>
		public bool DeletePath(string path, string subPath) {

			bool returnValue = true;
			//Test ob Pfad vorhanden
			if (OpenSubKey(path + "\\" + subPath, false)) {
				// The subtree is probed read-only first. A missing subPath then returns true
				// without OpenSubKey(path, true) creating path.
				_reg.Close();
				if (OpenSubKey(path, true)) {
					try {
						_reg.DeleteSubKeyTree(subPath);
					}
					catch (System.ArgumentNullException) {
						returnValue = false;
					}
					catch (System.ObjectDisposedException) {
						returnValue = false;
					}
					catch (System.Security.SecurityException) {
						returnValue = false;
					}
					catch (System.UnauthorizedAccessException) {
						returnValue = false;
					}
					catch (ArgumentException) {
						returnValue = false;
					}
				}
				else {
					returnValue = false;
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Methode CreatePath
		/// Erweitert den in dem path-Parameter angebenen Pfad in der Registry um den unter Pfad den im subPath-Parameter. <para />
		/// path: Pfad in der Registry <para />
		/// subPath: Der unter Pfad der in der Registry um den subPath erweitert werden soll
		/// liefert als Ergebnis true falls der Pfad in der Registry erweitert werden konnte, ansonsten false. <para />
		/// </summary>

		public bool CreatePath(string path, string subPath) {

			bool returnValue;

			if (OpenSubKey(path, true)) {
				try {
					// CreateSubKey also builds missing levels below path, and succeeds without
					// change if subPath already exists.
					_reg.CreateSubKey(subPath);
					returnValue = true;
				}
				catch {
					returnValue = false;
				}
			}
			else {
				return false;
			}
			return returnValue;
		}

		/// <summary>
		/// Methode PathExists
		/// Prüft ob der im path-Paremeter stehende Pfad in der Registry vorhanden ist. <para />
		/// path: Pfad in der Registry <para />
		/// liefert als Ergebnis true falls der Pfad in der Registry vorhanden ist, ansonsten false. <para />
		/// </summary>
		public bool PathExists(string path) {

			// Read-only open. A key that exists but cannot be read also gives false.
			return OpenSubKey(path, false);
		}

		/// <summary>
		/// Methode KeyExists
		/// Prüft ob in dem im path-Paremeter stehende Pfad in der Registry der im key-Parameter übergebene Schlüssel vorhanden ist. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert man abfragen will <para />
		/// liefert als Ergebnis true falls der Schlüssel im Pfad in der Registry vorhanden ist, ansonsten false. <para />
		/// </summary>
		public bool KeyExists(string path, string key) {

			if (OpenSubKey(path, false)) {
				// GetValue returns null only for a missing name. A present empty string counts as
				// present.
				if (_reg.GetValue(key) == null) {
					return false;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Methode KeyType
		/// Liefert als Ergebnis den Typ des im key-Parameter übergebenen Schlüssels. <para />
		/// path: Pfad in der Registry <para />
		/// key: Der Schlüssel dessen Wert man abfragen will <para />
		/// liefert als Ergebnis den Typ des im key-Parameter übergenen Schlüssels wenn dieser im im path-Parameter übergenen Pfad vorhanden ist, sonst RegistryValueKind.Unknown. <para />
		/// </summary>
		public RegistryValueKind KeyType(string path, string key) {

			RegistryValueKind returnValue = RegistryValueKind.Unknown;
			if (KeyExists(path, key)) {
				if (OpenSubKey(path, false)) {
					try {
						// GetValueKind can still throw if the value has vanished since KeyExists,
						// which leaves Unknown.
						returnValue = _reg.GetValueKind(key);
					}
					catch {
					}
				}
			}
			return returnValue;
		}

		/// <summary>
		/// Methode WriteKeyValues
		/// Schreibt ein Key-Value-Paar in die Registry.<para />
		/// path: Der Pfad im den bzw. die Key-Value-Paare geschrieben werden sollen <para />
		/// keyValues: Die zu schreibenden Key-Value-Paratr <para />
		/// liefert als Ergebnis true, falls die Key-Value-Paare in der Registry geschrieben werden konnten, ansonsten false. <para />
		/// </summary>
		/// <seealso cref="ReadKeyValues" />.
		public bool WriteKeyValues(string path, NameValueCollection keyValues) {

			int i;

			if (OpenSubKey(path, true)) {
				try {
					for (i = 0; i < keyValues.Count; i++) {
						// Values are written one at a time. On the first failure the earlier ones
						// stay written and false is returned. For a name added more than once,
						// Get(i) yields its values joined by commas.
						_reg.SetValue(keyValues.GetKey(i), keyValues.Get(i));
					}
					return true;
				}
				catch {
					return false;
				}
			}
			else {
				return false;
			}
		}

		/// <summary>
		/// Methode GetSubKeys
		/// Liest die Namen der Subkeys aus einem übergebenen Pfad vom Aufrufer aus. <para />
		/// path: Der Pfad, dessen Subkeys gelesen werden sollen <para />
		/// liefert als Ergebnis ein String-Array mit den entsprechenden Subkeys. <para />
		/// </summary>
		public string[] GetSubKeys(string path) {

			string[] strArr = new string[0];
			if (OpenSubKey(path, false)) {
				try {
					// An empty array comes back when the path is missing or enumeration fails,
					// never null.
					strArr = _reg.GetSubKeyNames();
				}
				catch {
				}
			}
			return strArr;
		}
	}
}
