// Small replacement for the NGUI interface kit's widgets: each holds what it would draw, so the
// host can print the screen. No rendering.
using UnityEngine;

public class UILabel : MonoBehaviour {
	public string text = "";
	public Color color = Color.white;
}

public class UISprite : MonoBehaviour {
	public string spriteName;
	public int width;
	public int height;
	public float fillAmount = 1f;
}

public class UI2DSprite : MonoBehaviour {
	public Sprite sprite2D;
	public int width;
	public int height;
	public float fillAmount = 1f;
}

public class UITexture : MonoBehaviour {
	public Texture mainTexture;
}

public class UIProgressBar : MonoBehaviour {
	public float value;
}

/// <summary>A panel at alpha 0 hides everything under it.</summary>
public class UIPanel : MonoBehaviour {
	public float alpha = 1f;
}

// Visual effects only: plain components that scripts enable and disable.
public class TweenAlpha : MonoBehaviour {}
public class TweenScale : MonoBehaviour {}
public class TypewriterEffect : MonoBehaviour {}
