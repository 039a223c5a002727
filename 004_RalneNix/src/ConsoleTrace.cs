/*
 * Writes traced values to the console as single lines of the form caption = [text], where a null
 * value leaves the brackets empty. Every other method builds its text or caption and then ends in
 * the two-argument WriteValue, so all output shares that format. Arrays are either written one
 * element per line with an index suffix, or joined with commas onto one line.
 */
namespace RalneNix {
	using System;
	using System.Security;
	using System.Security.Cryptography;

	public class ConsoleTrace {

		public static void WriteValue( string caption, object _value ) {
			string message = caption;
			message += " = [";
			if ( _value != null ) {
				message += _value.ToString();
			}
			message += "]";
			Console.WriteLine( message );
		}

		public static void WriteValue( string caption, int? index, object _value ) {
			// A null index leaves the caption unchanged, so the output matches the plain overload;
			// index 3 on caption "a" gives "a[3]".
			if ( index != null ) {
				caption += "[";
				caption += index.ToString();
				caption += "]";
			}
			WriteValue( caption, _value );
		}

		public static void WriteValueList( string caption, params object[] values ) {
			for ( int index = 0; index < values.Length; index++ ) {
				WriteValue( caption, index, values[ index ] );
			}
		}

		public static void WriteValueList( string caption, int? seq, params object[] values ) {
			string message = "";

			for ( int index = 0; index < values.Length; index++ ) {
				if ( index > 0 ) {
					message += ", ";
				}

				var value = values[ index ];
				if ( value != null ) {
					message += value.ToString();
				}
			}

			WriteValue( caption, seq, message );
		}

		public static void WriteChars( string caption, char[] chars ) {
			string message = "";
			for ( int index = 0; index < chars.Length; index++ ) {
				if ( index > 0 ) {
					message += ", ";
				}

				// Control characters below space are shown as two hex digits, so a tab prints as
				// 09; the byte cast loses nothing in that range.
				if ( chars[ index ] >= ' ' ) {
					message += chars[ index ];
				} else {
					byte codeNumber = ( byte )chars[ index ];
					message += codeNumber.ToString( "X2" );
				}
			}
			WriteValue( caption, message );
		}

		public static void WriteBytes( string caption, byte[] bytes ) {
			string message = "";
			for ( int index = 0; index < bytes.Length; index++ ) {
				if ( index > 0 ) {
					message += ", ";
				}
				message += bytes[ index ].ToString( "X2" );
			}
			WriteValue( caption, message );
		}
	}
}
