/*
 * Stands in for the Unity engine's prefab serialization: a prefab file is {"name", "active",
 * "position": [x,y,z], "components": [{"type": "TypeName", ...public fields}], "children": [...]}.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UnityEngine
{
	static class Prefab
	{
		internal static readonly JsonSerializerOptions Options = new JsonSerializerOptions
		{
			IncludeFields = true,
			Converters = { new JsonStringEnumConverter(), new Vector3Converter() },
		};
		static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

		internal static GameObject Build(JsonElement node, Transform parent, bool live)
		{
			GameObject go = new GameObject(node.GetProperty("name").GetString(), live);
			go.prefab = node;
			go.transform.parent = parent;
			if (node.TryGetProperty("position", out JsonElement position))
				go.transform.localPosition = position.Deserialize<Vector3>(Options);
			if (node.TryGetProperty("active", out JsonElement active) && !active.GetBoolean())
				go.SetActive(false);
			if (node.TryGetProperty("components", out JsonElement components))
			{
				foreach (JsonElement entry in components.EnumerateArray())
				{
					Component component = go.Attach(findType(entry.GetProperty("type").GetString()));
					foreach (JsonProperty field in entry.EnumerateObject())
					{
						// GetField(name) finds only public fields; Unity also fills private fields
						// marked SerializeField.
						FieldInfo info = component.GetType().GetField(field.Name);
						if (info != null)
							info.SetValue(component, field.Value.Deserialize(info.FieldType, Options));
					}
				}
			}
			if (node.TryGetProperty("children", out JsonElement children))
			{
				foreach (JsonElement child in children.EnumerateArray())
					Build(child, go.transform, live);
			}
			return go;
		}

		static Type findType(string name)
		{
			if (!types.TryGetValue(name, out Type found))
			{
				foreach (Assembly assembly in AppDomain.CurrentDomain.GetAssemblies())
				{
					foreach (Type type in assembly.IsDynamic ? Type.EmptyTypes : assembly.GetExportedTypes())
					{
						if (type.Name == name && typeof(Component).IsAssignableFrom(type))
							found = type;
					}
				}
				types[name] = found ?? throw new ArgumentException("No component type " + name);
			}
			return found;
		}

		class Vector3Converter : JsonConverter<Vector3>
		{
			public override Vector3 Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
			{
				// Reads a vector as a JSON array with z optional; Unity's JsonUtility writes a
				// Vector3 as an object with x, y and z.
				float[] xyz = JsonSerializer.Deserialize<float[]>(ref reader);
				return new Vector3(xyz[0], xyz[1], xyz.Length > 2 ? xyz[2] : 0);
			}

			public override void Write(Utf8JsonWriter writer, Vector3 value, JsonSerializerOptions options)
			{
				JsonSerializer.Serialize(writer, new[] { value.x, value.y, value.z });
			}
		}
	}
}
