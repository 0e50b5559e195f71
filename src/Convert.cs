using System.Text;

namespace SaveCmdToClipboard {
	/// <summary>
	/// Convert
	/// Stellt die Umwandlungen der Werte zur Verfügung, welche die Klasse Registry braucht
	/// </summary>
	public static class Convert {

		/// <summary>
		/// Methode ToInt
		/// Wandelt einen Wert in einen Integerwert um. <para />
		/// value: Der umzuwandelnde Wert <para />
		/// defaultValue: Wert der zurückgeliefert wird, wenn value keine Zahl ist <para />
		/// liefert als Ergebnis den Integerwert oder defaultValue, falls value keine Zahl ist. <para />
		/// </summary>
		public static int ToInt(object value, int defaultValue) {

			int returnValue;
			// value must not be null, because ToString on null throws; unparsable or out-of-range
			// text such as "abc" or "3000000000" yields defaultValue.
			if (! int.TryParse(value.ToString(), out returnValue)) {
				returnValue = defaultValue;
			}
			return returnValue;
		}

		/// <summary>
		/// Methode ToInt
		/// Wandelt einen Bool-Wert in einen Integerwert um. <para />
		/// value: Der umzuwandelnde Wert <para />
		/// liefert als Ergebnis 1 für true und 0 für false. <para />
		/// </summary>
		public static int ToInt(bool value) {

			return value ? 1 : 0;
		}

		/// <summary>
		/// Methode ToDouble
		/// Wandelt einen Wert in einen Double-Wert um. <para />
		/// value: Der umzuwandelnde Wert <para />
		/// defaultValue: Wert der zurückgeliefert wird, wenn value keine Zahl ist <para />
		/// liefert als Ergebnis den Double-Wert oder defaultValue, falls value keine Zahl ist. <para />
		/// </summary>
		public static double ToDouble(object value, double defaultValue) {

			double returnValue;
			// double.TryParse follows the current culture, so whether "2.75" or "2,75" parses
			// depends on the machine's settings.
			if (! double.TryParse(value.ToString(), out returnValue)) {
				returnValue = defaultValue;
			}
			return returnValue;
		}

		/// <summary>
		/// Methode StringToUniCodeByteArray
		/// Wandelt einen String in ein Byte-Array im Unicode-Format (UTF-16) um. <para />
		/// value: Der umzuwandelnde String <para />
		/// liefert als Ergebnis das Byte-Array. <para />
		/// </summary>
		public static byte[] StringToUniCodeByteArray(string value) {

			// Encoding.Unicode is little-endian UTF-16 without a byte order mark, two bytes per
			// char here: "run" gives 6 bytes.
			return Encoding.Unicode.GetBytes(value);
		}

		/// <summary>
		/// Methode UniCodeByteArrayToString
		/// Wandelt ein Byte-Array im Unicode-Format (UTF-16) in einen String um. <para />
		/// value: Das umzuwandelnde Byte-Array <para />
		/// liefert als Ergebnis den String ohne das abschliessende Nullzeichen. <para />
		/// </summary>
		public static string UniCodeByteArrayToString(byte[] value) {

			// TrimEnd removes every trailing NUL, not just one terminator, so stored text cannot
			// keep its own trailing NULs.
			return Encoding.Unicode.GetString(value).TrimEnd('\0');
		}
	}
}
