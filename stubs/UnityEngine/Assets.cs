// Stand-in for the Unity engine (UnityEngine.Animator, AudioSource, Camera, Renderer, SpriteRenderer, Material, Sprite, Texture, Texture2D, Shader): plain data, nothing drawn or played.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Animator : Behaviour
	{
		Dictionary<string, object> values = new();
		public float speed = 1;
		public void SetBool(string name, bool value) => values[name] = value;
		public void SetFloat(string name, float value) => values[name] = value;
		public void SetInteger(string name, int value) => values[name] = value;
		public bool GetBool(string name) => Get<bool>(name);
		public int GetInteger(string name) => Get<int>(name);
		T Get<T>(string name) => values.TryGetValue(name, out var v) && v is T t ? t : default;
		internal override void Cloned() => values = new(values);
	}

	public class AudioSource : Behaviour
	{
		public float volume = 1, pitch = 1;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
	}

	public class Renderer : Component
	{
		/// <summary>
		/// Unity's getter gives each renderer its own material copy on first use; this field stays
		/// shared until Instantiate, whose copy keeps only name and offset.
		/// </summary>
		public Material material = new();
		internal override void Cloned() { if (material is not null) material = new Material { name = material.name, mainTextureOffset = material.mainTextureOffset }; }
	}

	public class SpriteRenderer : Renderer { }

	public class Material : Object
	{
		public Vector2 mainTextureOffset;
	}

	public class Sprite : Object
	{
		readonly float width, height;
		public Sprite(string name, float width, float height) { this.name = name; this.width = width; this.height = height; }
		public Rect rect => new(0, 0, width, height);
	}

	public class Texture : Object { }

	public class Texture2D : Texture { }

	public class Shader : Object { }
}
