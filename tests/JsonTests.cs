/*
 * Checks the SimpleJSON parser on three things: a nested document with every value kind, malformed
 * inputs that must throw FormatException naming the reason, and string escapes. Scalars keep their
 * source text, so numbers and booleans are compared as strings.
 */
using System;
using SimpleJSON;
using Xunit;

public class JsonTests
{
	[Fact]
	public void ParseReadsNestedObjectBack ()
	{
		JSONNode n = JSON.Parse (" { \"name\" : \"Run \\\"1\\\"\", \"km\": [1, 2.5, -3e2],\n\t\"best\": {\"time\": 61, \"laps\": [[true], {}, []]},"
			+ " \"ok\": false, \"none\": null, \"sym\": \"\\u00e9\\u20AC\" }");
		Assert.Equal (JSONBinaryTag.Class, n.Tag);
		Assert.Equal (6, n.Count);
		Assert.Equal ("Run \"1\"", n ["name"].Value);
		Assert.Equal (JSONBinaryTag.Array, n ["km"].Tag);
		Assert.Equal (3, n ["km"].Count);
		Assert.Equal ("1", n ["km"] [0].Value);
		Assert.Equal ("2.5", n ["km"] [1].Value);
		// Numbers keep their written form, so -3e2 reads back as "-3e2", not as -300.
		Assert.Equal ("-3e2", n ["km"] [2].Value);
		Assert.Equal ("61", n ["best"] ["time"].Value);
		Assert.Equal ("true", n ["best"] ["laps"] [0] [0].Value);
		Assert.Equal (0, n ["best"] ["laps"] [1].Count);
		Assert.Equal (JSONBinaryTag.Array, n ["best"] ["laps"] [2].Tag);
		Assert.Equal ("false", n ["ok"].Value);
		// The null literal gives a node whose Value is null, while an absent key gives no node at
		// all.
		Assert.Null (n ["none"].Value);
		Assert.Equal ("\u00e9\u20ac", n ["sym"].Value);
		Assert.Null (n ["missing"]);
	}

	[Theory]
	[InlineData ("{\"a\":1", "unclosed object")]
	[InlineData ("[1,2", "unclosed array")]
	[InlineData ("{\"a\":\"b}", "unclosed string")]
	[InlineData ("{\"a\":1}x", "unexpected 'x'")]
	[InlineData ("[1,@]", "unexpected '@'")]
	[InlineData ("[1,]", "unexpected ']'")]
	[InlineData ("{\"a\" 1}", "expected ':'")]
	[InlineData ("{1:2}", "expected a key")]
	[InlineData ("[1 2]", "expected ',' or ']'")]
	[InlineData ("[tru]", "bad value 'tru'")]
	[InlineData ("\"\\q\"", "bad escape")]
	[InlineData ("\"\\u12g4\"", "bad escape")]
	[InlineData ("  ", "unexpected end")]
	public void MalformedTextThrowsSayingWhy (string text, string why)
	{
		Exception e = Assert.Throws<FormatException> (() => JSON.Parse (text));
		// Only the reason is matched, so the rest of the message may be worded freely.
		Assert.Contains (why, e.Message);
	}

	[Theory]
	[InlineData ("\"a\\\\b\\/c\"", "a\\b/c")]
	[InlineData ("\"\\b\\f\\n\\r\\t\"", "\b\f\n\r\t")]
	[InlineData ("\"\\u0041\\u00DF\"", "A\u00df")]
	public void EscapesAreDecoded (string text, string value)
	{
		Assert.Equal (value, JSON.Parse (text).Value);
	}
}
