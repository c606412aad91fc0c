// Stand-in for Unity's engine (UnityEngine): lights, textures, materials, render settings and audio,
// with only the members that the game, the example host and the tests call. Nothing is rendered:
// these hold their values; a Texture2D keeps real pixels and EncodeToPNG writes a real PNG of them;
// an AudioSource plays for its clip's length.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;

namespace UnityEngine
{
	public enum LightShadows { None, Hard }

	public class Flare : Object { }

	public class Light : Behaviour
	{
		public float intensity = 1;
		public Color color = Color.white;
		public Flare flare;
		public LightShadows shadows;
	}

	public class Texture : Object { }

	public enum TextureFormat { ARGB32 = 5, RGB24 = 3 }

	public class Texture2D : Texture
	{
		readonly int width, height;
		readonly bool alpha;
		readonly Color[] pixels;

		public Texture2D(int width, int height) : this(width, height, TextureFormat.ARGB32, true) { }

		public Texture2D(int width, int height, TextureFormat format, bool mipmap)
		{
			this.width = width;
			this.height = height;
			alpha = format != TextureFormat.RGB24;
			pixels = new Color[width * height];
		}

		public void SetPixel(int x, int y, Color color) { pixels[y * width + x] = color; }
		public void Apply() { }

		/// <summary>Nothing is rendered here, so the screen reads as black.</summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height && destY + y < height; y++)
				for (int x = 0; x < (int)source.width && destX + x < width; x++)
					SetPixel(destX + x, destY + y, Color.black);
		}

		public byte[] EncodeToPNG()
		{
			int channels = alpha ? 4 : 3;
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++)
				{
					Color c = pixels[y * width + x];
					raw.WriteByte(Byte(c.r));
					raw.WriteByte(Byte(c.g));
					raw.WriteByte(Byte(c.b));
					if (alpha) raw.WriteByte(Byte(c.a));
				}
			}
			var packed = new MemoryStream();
			using (var z = new ZLibStream(packed, CompressionLevel.Optimal, true))
				raw.WriteTo(z);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var header = new List<byte>();
			header.AddRange(BigEndian(width));
			header.AddRange(BigEndian(height));
			header.AddRange(new byte[] { 8, (byte)(alpha ? 6 : 2), 0, 0, 0 });
			Chunk(png, "IHDR", header.ToArray());
			Chunk(png, "IDAT", packed.ToArray());
			Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static byte Byte(float f) { return (byte)Math.Round(Mathf.Clamp01(f) * 255); }

		static byte[] BigEndian(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

		static void Chunk(Stream s, string type, byte[] data)
		{
			byte[] body = Encoding.ASCII.GetBytes(type).Concat(data).ToArray();
			uint crc = 0xFFFFFFFF;
			foreach (byte b in body)
			{
				crc ^= b;
				for (int k = 0; k < 8; k++)
					crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			s.Write(BigEndian(data.Length), 0, 4);
			s.Write(body, 0, body.Length);
			s.Write(BigEndian((int)~crc), 0, 4);
		}
	}

	public class Material : Object
	{
		public Texture mainTexture;
		public override string ToString() { return name + " (" + (mainTexture == null ? "no texture" : mainTexture.name) + ")"; }
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static Color ambientLight;
		public static float fogDensity;
		/// <summary>A level load puts back the starting values, as a scene applies its own.</summary>
		internal static void LevelLoaded() { skybox = null; ambientLight = new Color(); fogDensity = 0; }
	}

	public static class QualitySettings
	{
		public static void SetQualityLevel(int index) { }
	}

	public class AudioClip : Object
	{
		public readonly float length;
		public AudioClip(string name, float length)
		{
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour
	{
		float played;
		bool paused;
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		/// <summary>Starts the clip from its beginning, or from where Pause left it.</summary>
		public void Play()
		{
			isPlaying = clip != null;
			if (!paused) played = 0;
			paused = false;
		}

		public void Stop() { isPlaying = paused = false; }

		public void Pause()
		{
			paused |= isPlaying;
			isPlaying = false;
		}

		internal static void Advance(float seconds)
		{
			foreach (var s in Engine.objects.SelectMany(g => g.components.OfType<AudioSource>()))
				if (s.isPlaying && (s.played += seconds) >= s.clip.length && !s.loop)
					s.isPlaying = false;
		}
	}
}
