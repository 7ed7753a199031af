// The player's commands, one a line: what a finger, the keys and the phone do to the running game.
using System;
using System.Globalization;
using UnityEngine;

public static class Commands
{
	static readonly CultureInfo Inv = CultureInfo.InvariantCulture;

	// The events the scenes' animation clips send: the tutorial steps'.
	static readonly string[] AnimationEvents = { "NextTuto" };

	// Runs one command line; false once the session ends (quit, or the game quit itself).
	public static bool Run(string line)
	{
		var a = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (a.Length == 0) return !Host.Quit;
		var o = Host.Out;
		try
		{
			switch (a[0])
			{
				case "tap":
					if (Args(a, 2) && Find(a[1]) is GameObject g) { g.SendMessage("OnClick", SendMessageOptions.DontRequireReceiver); Host.Frame(); }
					break;
				case "key":
					if (!Args(a, 2)) break;
					if (Enum.TryParse<KeyCode>(a[1], true, out var k)) { Host.KeyDown(k); Host.Frame(); }
					else o.WriteLine("unknown key: " + a[1]);
					break;
				case "touch":
					if (Args(a, 4)) Touch(F(a[1]), F(a[2]), F(a[3]));
					break;
				case "wait":
					if (Args(a, 2)) Host.Run(F(a[1]));
					break;
				case "pause":
				case "resume":
					Host.ApplicationPause(a[0] == "pause");
					Host.Frame();
					break;
				case "send":
					if (!Args(a, 3)) break;
					if (Array.IndexOf(AnimationEvents, a[2]) < 0) { o.WriteLine("not an animation event: " + a[2]); break; }
					if (!(Find(a[1]) is GameObject t)) break;
					t.SendMessage(a[2], a.Length > 3 ? a[3] : null);
					Host.Frame();
					break;
				case "show":
					o.WriteLine("scene " + Host.CurrentScene);
					foreach (var r in Host.Roots()) Show(r.transform);
					break;
				case "quit":
					return false;
				default:
					o.WriteLine("unknown command: " + a[0] + " (tap, key, touch, wait, pause, resume, send, show, quit)");
					break;
			}
		}
		catch (FormatException) { o.WriteLine("not a number in: " + line); }
		catch (Exception e) { o.WriteLine("error: " + e.GetType().Name + ": " + e.Message); }
		return !Host.Quit;
	}

	static bool Args(string[] a, int n)
	{
		if (a.Length >= n) return true;
		Host.Out.WriteLine("usage: tap NAME | key KEY | touch X1 X2 SECONDS | wait SECONDS | send NAME METHOD [ARG]");
		return false;
	}

	static GameObject Find(string name)
	{
		var g = GameObject.Find(name);
		if (g == null) Host.Out.WriteLine("no active object named " + name);
		return g;
	}

	static float F(string s) => float.Parse(s, Inv);

	// Press at x1, hold for that long, move to x2 on the last frame, release.
	static void Touch(float x1, float x2, float seconds)
	{
		int n = Math.Max(1, (int)Math.Round(seconds / Host.Step));
		float y = Screen.height / 2f;
		Host.MousePosition = new Vector3(x1, y, 0);
		Host.SetMouse(true);
		for (int i = 1; i <= n; i++)
		{
			if (i == n) Host.MousePosition = new Vector3(x2, y, 0);
			Host.Frame();
		}
		Host.SetMouse(false);
		Host.Frame();
	}

	// Each visible widget in hierarchy order, and in a run the runner's lean, leaving out inactive objects, panels at alpha 0 and what an animation moved off screen.
	static void Show(Transform t)
	{
		var g = t.gameObject;
		if (!g.activeSelf) return;
		var p = g.GetComponent<UIPanel>();
		if (p != null && p.alpha <= 0) return;
		var an = g.GetComponent<Animator>() ?? t.parent?.GetComponent<Animator>();
		if (an != null && Scenes.Animated.TryGetValue(g.name, out var shown) && !shown(an)) return;
		var l = g.GetComponent<UILabel>();
		if (l != null && l.enabled && !string.IsNullOrEmpty(l.text)) Line(g, l.text.Replace("\n", " | "));
		var s = g.GetComponent<UISprite>();
		if (s != null && s.enabled && !string.IsNullOrEmpty(s.spriteName)) Line(g, s.spriteName + Fill(s.fillAmount));
		var d = g.GetComponent<UI2DSprite>();
		if (d != null && d.enabled && d.sprite2D != null) Line(g, d.sprite2D.name + Fill(d.fillAmount));
		var x = g.GetComponent<UITexture>();
		if (x != null && x.enabled && x.mainTexture != null) Line(g, x.mainTexture.name);
		var b = g.GetComponent<UIProgressBar>();
		if (b != null && b.enabled) Line(g, b.value.ToString("0.00", Inv));
		if (Host.CurrentScene == 1 && g.GetComponent<Player>() != null) Line(g, "lean " + Player.teeterTime.ToString("0.00", Inv));
		for (int i = 0; i < t.childCount; i++) Show(t.GetChild(i));
	}

	static string Fill(float f) => f < 1 ? " fill " + f.ToString("0.00", Inv) : "";

	static void Line(GameObject g, string s) => Host.Out.WriteLine(g.name + ": " + s);
}
