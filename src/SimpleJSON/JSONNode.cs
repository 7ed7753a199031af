/*
 * Parses JSON text into a tree of nodes by recursive descent over one shared index. ParseAny picks
 * the kind from the first non-space character, and ParseList fills objects or arrays by calling
 * back into ParseAny. ParseString reads quoted text with its escapes. Numbers, true and false keep
 * their text, tagged IntValue, DoubleValue or BoolValue, and null becomes a Value node with no
 * text. Malformed input raises FormatException with the index where reading failed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

namespace SimpleJSON
{
	/// <summary>
	/// One node of a parsed JSON tree: an object (Class), an array, or a value kept as its text.
	/// </summary>
	public class JSONNode
	{
		public JSONBinaryTag Tag;
		string value;
		List<JSONNode> items;
		Dictionary<string, JSONNode> members;

		JSONNode (JSONBinaryTag aTag, string aValue)
		{
			Tag = aTag;
			value = aValue;
			// Only arrays and objects get a container, so both indexers return null and Count
			// returns 0 on value nodes.
			if (aTag == JSONBinaryTag.Array)
				items = new List<JSONNode> ();
			else if (aTag == JSONBinaryTag.Class)
				members = new Dictionary<string, JSONNode> ();
		}

		/// <summary>An object's member, or null when there is none.</summary>
		public JSONNode this [string aKey] {
			get {
				JSONNode n = null;
				if (members != null)
					members.TryGetValue (aKey, out n);
				return n;
			}
		}

		/// <summary>An array's item, or null when there is none.</summary>
		public JSONNode this [int aIndex] {
			get { return items != null && aIndex >= 0 && aIndex < items.Count ? items [aIndex] : null; }
		}

		/// <summary>A value's text (null for JSON null and for objects and arrays).</summary>
		public string Value {
			get { return value; }
		}

		public int Count {
			get { return items != null ? items.Count : members != null ? members.Count : 0; }
		}

		public static JSONNode Parse (string aJSON)
		{
			int i = 0;
			JSONNode root = ParseAny (aJSON, ref i);
			SkipSpace (aJSON, ref i);
			// Anything but whitespace after the root is an error; for example, {} x fails at index
			// 3.
			if (i < aJSON.Length)
				throw Error ("unexpected '" + aJSON [i] + "'", i);
			return root;
		}

		static Exception Error (string aWhat, int aAt)
		{
			return new FormatException ("JSON: " + aWhat + " at " + aAt);
		}

		static void SkipSpace (string s, ref int i)
		{
			while (i < s.Length && " \t\r\n".IndexOf (s [i]) >= 0)
				i++;
		}

		static JSONNode ParseAny (string s, ref int i)
		{
			SkipSpace (s, ref i);
			if (i >= s.Length)
				throw Error ("unexpected end", i);
			char c = s [i];
			if (c == '{')
				return ParseList (s, ref i, new JSONNode (JSONBinaryTag.Class, null), '}');
			if (c == '[')
				return ParseList (s, ref i, new JSONNode (JSONBinaryTag.Array, null), ']');
			if (c == '"')
				return new JSONNode (JSONBinaryTag.Value, ParseString (s, ref i));
			int start = i;
			// Bare words are letters, digits, +, - and the dot. A number is IntValue unless it
			// contains ., e or E, so 12 is IntValue and 1e5 is DoubleValue.
			while (i < s.Length && (char.IsLetterOrDigit (s [i]) || "+-.".IndexOf (s [i]) >= 0))
				i++;
			string word = s.Substring (start, i - start);
			double d;
			if (word == "true" || word == "false")
				return new JSONNode (JSONBinaryTag.BoolValue, word);
			if (word == "null")
				return new JSONNode (JSONBinaryTag.Value, null);
			// A number must start with - or a digit, so +1 or .5 is rejected as a bad value.
			if ((c == '-' || char.IsDigit (c)) && double.TryParse (word, NumberStyles.Float, CultureInfo.InvariantCulture, out d))
				return new JSONNode (word.IndexOfAny (new char[] { '.', 'e', 'E' }) < 0 ? JSONBinaryTag.IntValue : JSONBinaryTag.DoubleValue, word);
			throw Error (word.Length == 0 ? "unexpected '" + c + "'" : "bad value '" + word + "'", start);
		}

		static JSONNode ParseList (string s, ref int i, JSONNode aNode, char aClose)
		{
			int start = i++;
			// Unclosed errors report the index of the opening bracket, not the end of the text.
			string unclosed = aNode.members != null ? "unclosed object" : "unclosed array";
			SkipSpace (s, ref i);
			if (i < s.Length && s [i] == aClose) {
				i++;
				return aNode;
			}
			while (true) {
				if (aNode.members != null) {
					SkipSpace (s, ref i);
					if (i >= s.Length)
						throw Error (unclosed, start);
					if (s [i] != '"')
						throw Error ("expected a key", i);
					string key = ParseString (s, ref i);
					SkipSpace (s, ref i);
					if (i >= s.Length || s [i] != ':')
						throw Error ("expected ':'", i);
					i++;
					// A repeated key replaces the earlier value.
					aNode.members [key] = ParseAny (s, ref i);
				} else
					aNode.items.Add (ParseAny (s, ref i));
				SkipSpace (s, ref i);
				if (i >= s.Length)
					throw Error (unclosed, start);
				if (s [i] == aClose) {
					i++;
					return aNode;
				}
				if (s [i++] != ',')
					throw Error ("expected ',' or '" + aClose + "'", i - 1);
			}
		}

		static string ParseString (string s, ref int i)
		{
			int start = i++;
			StringBuilder sb = new StringBuilder ();
			while (i < s.Length) {
				char c = s [i++];
				if (c == '"')
					return sb.ToString ();
				// A backslash as the last character is appended as is, and the loop then ends with
				// an unclosed-string error.
				if (c == '\\' && i < s.Length) {
					c = s [i++];
					int k = "\"\\/bfnrt".IndexOf (c);
					ushort u;
					if (k >= 0)
						c = "\"\\/\b\f\n\r\t" [k];
					else if (c == 'u' && i + 4 <= s.Length && ushort.TryParse (s.Substring (i, 4), NumberStyles.AllowHexSpecifier, CultureInfo.InvariantCulture, out u)) {
						c = (char)u;
						i += 4;
					} else
						throw Error ("bad escape '\\" + c + "'", i - 2);
				}
				sb.Append (c);
			}
			throw Error ("unclosed string", start);
		}
	}
}
