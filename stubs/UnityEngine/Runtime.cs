/*
 * Stand-in for Unity's runtime services and plain stand-ins of its renderer, physics, audio and
 * animation: time, screen, input, application paths, logging, resources, textures and sprites
 * (real JPEG through StbImageSharp and StbImageWriteSharp), a 2D rigidbody, audio that prints what
 * it plays, an Animator that keeps its integer parameters, and the coroutine yield instructions.
 * The art is not in the project, so Resources.Load gives a blank placeholder asset named after its
 * path, and the screen that ReadPixels reads is blank.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	/// <summary>
	/// Time, Input and the coroutine classes hold state that the frame loop sets: Input moves the
	/// release and touches set for the next frame into the current frame at BeginFrame and clears
	/// them at EndFrame.
	/// </summary>
	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Engine.time; } }
	}

	/// <summary>
	/// A fixed 1080 by 1920 screen, where Unity reports the real display size.
	/// </summary>
	public static class Screen
	{
		public static int width { get { return 1080; } }
		public static int height { get { return 1920; } }
	}

	public struct Touch
	{
		public Vector2 position { get; set; }
		public Vector2 deltaPosition { get; set; }
	}

	public static class Input
	{
		static bool releaseNext;
		static bool releaseNow;
		static Touch[] touchesNext = new Touch[0];
		static Touch[] touchesNow = new Touch[0];

		/// <summary>
		/// This changes only through Host.Release, where Unity follows the pointer every frame.
		/// </summary>
		public static Vector3 mousePosition { get; private set; }

		public static bool GetMouseButtonUp(int button) { return button == 0 && releaseNow; }

		public static int touchCount { get { return touchesNow.Length; } }

		public static Touch GetTouch(int index) { return touchesNow[index]; }

		internal static void Release(Vector2 position)
		{
			releaseNext = true;
			mousePosition = position;
		}

		internal static void SetTouches(Touch[] touches) { touchesNext = touches; }

		internal static void BeginFrame()
		{
			releaseNow = releaseNext;
			touchesNow = touchesNext;
			releaseNext = false;
			touchesNext = new Touch[0];
		}

		internal static void EndFrame()
		{
			releaseNow = false;
			touchesNow = new Touch[0];
		}
	}

	public enum RuntimePlatform
	{
		LinuxPlayer,
		Android,
		IPhonePlayer
	}

	public static class Application
	{
		/// <summary>
		/// Settable here and "data" by default, where Unity's is read-only and set by the device;
		/// the platform is always LinuxPlayer.
		/// </summary>
		public static string persistentDataPath { get; set; } = "data";
		public static RuntimePlatform platform { get { return RuntimePlatform.LinuxPlayer; } }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

		/// <summary>
		/// The art is not in the project: every path gives one blank asset of the asked type,
		/// named after the path.
		/// </summary>
		public static Object Load(string path, Type systemTypeInstance)
		{
			string key = systemTypeInstance.FullName + ":" + path;
			Object asset;
			if (!loaded.TryGetValue(key, out asset)) {
				asset = (Object)Activator.CreateInstance(systemTypeInstance, true);
				asset.name = path;
				loaded[key] = asset;
			}
			return asset;
		}
	}

	// RENDERER

	public enum TextureFormat
	{
		RGBA32,
		RGB24
	}

	public class Texture : Object
	{
		public virtual int width { get; protected set; }
		public virtual int height { get; protected set; }
	}

	public class Texture2D : Texture
	{
		Color[] pixels;
		TextureFormat textureFormat;

		Texture2D()
		{
			pixels = new Color[0];
		}

		public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true)
		{
		}

		public Texture2D(int width, int height, TextureFormat textureFormat, bool mipChain)
		{
			this.width = width;
			this.height = height;
			this.textureFormat = textureFormat;
			pixels = new Color[width * height];
		}

		public TextureFormat format { get { return textureFormat; } }

		/// <summary>
		/// Rows run bottom to top, as in Unity.
		/// </summary>
		public Color[] GetPixels(int miplevel) { return (Color[])pixels.Clone(); }

		/// <summary>
		/// The mip level is ignored here and in GetPixels, since there is one level, where Unity
		/// returns a smaller array for a higher level.
		/// </summary>
		public void SetPixels(Color[] colors, int miplevel) { pixels = (Color[])colors.Clone(); }

		public Color GetPixelBilinear(float u, float v)
		{
			float x = u * width - 0.5f;
			float y = v * height - 0.5f;
			int x0 = (int)Math.Floor(x);
			int y0 = (int)Math.Floor(y);
			float fx = x - x0;
			float fy = y - y0;
			Color bottom = Color.Lerp(Pixel(x0, y0), Pixel(x0 + 1, y0), fx);
			Color top = Color.Lerp(Pixel(x0, y0 + 1), Pixel(x0 + 1, y0 + 1), fx);
			return Color.Lerp(bottom, top, fy);
		}

		Color Pixel(int x, int y)
		{
			x = Math.Clamp(x, 0, width - 1);
			y = Math.Clamp(y, 0, height - 1);
			return pixels[y * width + x];
		}

		public void Apply()
		{
		}

		/// <summary>
		/// The stand-in screen has nothing drawn on it, so the pixels read are black.
		/// </summary>
		public void ReadPixels(Rect source, int destX, int destY)
		{
			for (int y = 0; y < (int)source.height; y++) {
				for (int x = 0; x < (int)source.width; x++) {
					int px = destX + x;
					int py = destY + y;
					if (px < width && py < height) {
						pixels[py * width + px] = new Color(0f, 0f, 0f, 1f);
					}
				}
			}
		}

		internal byte[] ToRgba()
		{
			byte[] data = new byte[width * height * 4];
			for (int y = 0; y < height; y++) {
				for (int x = 0; x < width; x++) {
					Color32 c = pixels[(height - 1 - y) * width + x];
					int i = (y * width + x) * 4;
					data[i] = c.r;
					data[i + 1] = c.g;
					data[i + 2] = c.b;
					data[i + 3] = c.a;
				}
			}
			return data;
		}

		internal void FromRgba(int w, int h, byte[] data)
		{
			width = w;
			height = h;
			pixels = new Color[w * h];
			for (int y = 0; y < h; y++) {
				for (int x = 0; x < w; x++) {
					int i = (y * w + x) * 4;
					pixels[(h - 1 - y) * w + x] = new Color32(data[i], data[i + 1], data[i + 2], data[i + 3]);
				}
			}
		}
	}

	public static class ImageConversion
	{
		public static byte[] EncodeToJPG(this Texture2D tex)
		{
			using (MemoryStream stream = new MemoryStream()) {
				StbImageWriteSharp.ImageWriter writer = new StbImageWriteSharp.ImageWriter();
				writer.WriteJpg(tex.ToRgba(), tex.width, tex.height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, stream, 75);
				return stream.ToArray();
			}
		}

		public static bool LoadImage(this Texture2D tex, byte[] data)
		{
			try {
				StbImageSharp.ImageResult image = StbImageSharp.ImageResult.FromMemory(data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				tex.FromRgba(image.Width, image.Height, image.Data);
				return true;
			} catch (Exception) {
				return false;
			}
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }
		public Rect rect { get; private set; }

		/// <summary>
		/// The pivot and pixelsPerUnit are ignored, where Unity uses them to place and size the
		/// sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
		{
			Sprite sprite = new Sprite();
			sprite.texture = texture;
			sprite.rect = rect;
			sprite.name = texture.name;
			return sprite;
		}
	}

	public class Camera : Behaviour
	{
	}

	public interface ICanvasRaycastFilter
	{
		bool IsRaycastLocationValid(Vector2 sp, Camera eventCamera);
	}

	public struct UIVertex
	{
		public Vector3 position;
		public Color32 color;
		public Vector2 uv0;
	}

	public class CanvasGroup : Behaviour
	{
		public float alpha = 1f;
		public bool blocksRaycasts = true;
	}

	// PHYSICS

	/// <summary>
	/// Moves its object each frame: gravity (9.81 units a second squared times gravityScale)
	/// pulls it down, and AddForce adds force times one physics step (0.02 s) to the velocity of a
	/// body of mass 1.
	/// </summary>
	public class Rigidbody2D : Component
	{
		public float gravityScale = 1f;
		[NonSerialized] Vector2 velocity;

		public void AddForce(Vector2 force) { velocity = velocity + force * 0.02f; }

		internal static void StepAll(float deltaTime)
		{
			foreach (GameObject go in Engine.objects.ToArray()) {
				Rigidbody2D body = go.GetComponent<Rigidbody2D>();
				if (body != null && go.activeInHierarchy) {
					body.velocity = new Vector2(body.velocity.x, body.velocity.y - 9.81f * body.gravityScale * deltaTime);
					Vector3 p = go.transform.position;
					go.transform.position = new Vector3(p.x + body.velocity.x * deltaTime, p.y + body.velocity.y * deltaTime, p.z);
				}
			}
		}
	}

	// AUDIO

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool mute;

		/// <summary>
		/// There is no speaker: each clip played and not muted is printed.
		/// </summary>
		public void Play()
		{
			if (!mute && clip != null) {
				Debug.Log("audio: " + clip.name);
			}
		}
	}

	// ANIMATION

	public class RuntimeAnimatorController : Object
	{
	}

	public struct AnimatorStateInfo
	{
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		[NonSerialized] readonly Dictionary<string, int> integers = new Dictionary<string, int>();

		public void SetInteger(string name, int value) { integers[name] = value; }

		public int GetInteger(string name)
		{
			int value;
			return integers.TryGetValue(name, out value) ? value : 0;
		}
	}

	public abstract class StateMachineBehaviour : Object
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex)
		{
		}
	}

	// COROUTINES

	public class YieldInstruction
	{
	}

	public sealed class WaitForSeconds : YieldInstruction
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public sealed class WaitForEndOfFrame : YieldInstruction
	{
	}

	public sealed class WaitUntil
	{
		internal readonly Func<bool> predicate;

		public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
	}

	public sealed class Coroutine : YieldInstruction
	{
		internal readonly MonoBehaviour owner;
		internal readonly IEnumerator routine;
		internal readonly List<Coroutine> waiters = new List<Coroutine>();
		internal Coroutine waitingOn;
		internal bool done;
		internal bool stopped;
		internal int resumeFrame;
		internal double resumeTime;
		internal Func<bool> until;
		internal bool endOfFrame;

		internal Coroutine(MonoBehaviour owner, IEnumerator routine)
		{
			this.owner = owner;
			this.routine = routine;
		}

		internal void Reset()
		{
			waitingOn = null;
			resumeTime = 0;
			until = null;
			endOfFrame = false;
		}
	}
}
