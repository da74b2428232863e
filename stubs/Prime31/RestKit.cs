// Stand-in for Prime31's P31RestKit support library: its JSON readers/writers (P31RestKit.Json,
// MiniJSON.Json, TinyJSON.JSON) hand the work to System.Text.Json. Objects come back as
// Dictionary<string, object>, List<object>, string, long, double, bool or null.
// The P31 and P31.Net namespaces are named by the game's using lines only; P31.Net holds no member
// the game calls.
using System.Collections.Generic;
using System.Text.Json;

namespace P31RestKit
{
	public static class Json
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

		public static object Deserialize(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) return Read(doc.RootElement);
		}

		public static string Serialize(object obj) { return JsonSerializer.Serialize(obj, obj == null ? typeof(object) : obj.GetType(), options); }

		static object Read(JsonElement e)
		{
			switch (e.ValueKind)
			{
			case JsonValueKind.Object:
				Dictionary<string, object> d = new Dictionary<string, object>();
				foreach (JsonProperty p in e.EnumerateObject()) d[p.Name] = Read(p.Value);
				return d;
			case JsonValueKind.Array:
				List<object> l = new List<object>();
				foreach (JsonElement i in e.EnumerateArray()) l.Add(Read(i));
				return l;
			case JsonValueKind.String: return e.GetString();
			case JsonValueKind.Number: long n; return e.TryGetInt64(out n) ? (object)n : e.GetDouble();
			case JsonValueKind.True: return true;
			case JsonValueKind.False: return false;
			default: return null;
			}
		}
	}
}

namespace P31RestKit.MiniJSON
{
	public static class Json
	{
		public static object Deserialize(string json) { return P31RestKit.Json.Deserialize(json); }
		public static string Serialize(object obj) { return P31RestKit.Json.Serialize(obj); }
	}
}

namespace P31RestKit.TinyJSON
{
	public static class JSON
	{
		public static object Load(string json) { return P31RestKit.Json.Deserialize(json); }
		public static string Dump(object obj) { return P31RestKit.Json.Serialize(obj); }
	}
}

namespace P31
{
	/// <summary>Marker: the game only names this namespace in using lines.</summary>
	public static class P31Library { }
}

namespace P31.Net
{
	/// <summary>Marker: the game only names this namespace in using lines.</summary>
	public static class P31NetLibrary { }
}
