// Stand-in for the Unity engine: renderers, textures, audio and WWW. There is no screen or sound
// device here: what would be drawn is kept for a host to print, and audio prints what it plays.
using System;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public class Texture2D : Object {
		public readonly byte[] bytes;
		public Texture2D(string name, byte[] bytes) {
			this.name = name;
			this.bytes = bytes;
		}
	}

	public class Material {
		public Color color = Color.white;
		public Texture2D mainTexture;
	}

	public class Renderer : Component {
		public bool enabled = true;
		[NonSerialized] Material own;
		// Each renderer has a material of its own, as the engine's renderer.material gives.
		public Material material => own ??= new Material();
	}

	public class AudioClip : Object {
		public readonly float length;
		public AudioClip(string name, float length) {
			this.name = name;
			this.length = length;
		}
	}

	public class AudioSource : Behaviour {
		[SerializeField] AudioClip playing;
		[SerializeField] float level = 1;
		float position;
		bool paused;
		public bool loop;
		public float pitch = 1;
		public bool isPlaying { get; private set; }

		// A new clip stops the source; Play starts it from the beginning.
		public AudioClip clip {
			get => playing;
			set {
				playing = value;
				position = 0;
				isPlaying = paused = false;
			}
		}
		public float volume { get => level; set => level = Math.Clamp(value, 0, 1); }
		public float time { get => position; set => position = playing == null ? 0 : Math.Clamp(value, 0, playing.length); }

		// Starts the clip, or goes on where Pause left it.
		public void Play() {
			if (playing == null) return;
			if (!paused) position = 0;
			paused = false;
			isPlaying = true;
			Engine.Print("play " + playing.name);
		}
		public void Pause() {
			if (!isPlaying) return;
			paused = true;
			isPlaying = false;
		}

		// A playing source's time runs on; a looping one starts over at the clip's end, another stops.
		internal void Advance(float dt) {
			if (!isPlaying) return;
			position += dt * pitch;
			if (position < playing.length) return;
			if (loop) position -= playing.length;
			else {
				position = 0;
				isPlaying = false;
			}
		}
	}

	// A real HTTP GET, begun as soon as the WWW is made. HttpClient follows the machine's proxy
	// setting; a failed request gives empty text.
	public class WWW {
		readonly string url;
		readonly Task<byte[]> download;
		public WWW(string url) {
			this.url = url;
			download = Get(url);
		}
		static async Task<byte[]> Get(string url) {
			using var client = new HttpClient();
			using HttpResponseMessage answer = await client.GetAsync(url);
			answer.EnsureSuccessStatusCode();
			return await answer.Content.ReadAsByteArrayAsync();
		}
		public bool isDone => download.IsCompleted;
		byte[] bytes => download.IsCompletedSuccessfully ? download.Result : Array.Empty<byte>();
		public string text => Encoding.UTF8.GetString(bytes);
		public Texture2D texture => new Texture2D(url.Substring(url.LastIndexOf('/') + 1), bytes);
	}
}
