/*
 * Stand-in for the Easy Save 2 plug-in: saves and loads a whole object as JSON (Newtonsoft.Json)
 * in a file under UnityEngine.Application.persistentDataPath. The file is named by the part of
 * the path before "?"; the options after "?" (such as encrypt=true) are NOT applied, so the file
 * is plain, unencrypted JSON.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

public static class ES2
{
	// Public instance fields only; lists and objects made by the constructor are replaced.
	private static readonly JsonSerializerSettings settings = new JsonSerializerSettings {
		ContractResolver = new FieldsOnlyResolver (),
		ObjectCreationHandling = ObjectCreationHandling.Replace,
		ConstructorHandling = ConstructorHandling.AllowNonPublicDefaultConstructor,
		Formatting = Formatting.Indented
	};

	public static bool Exists (string path)
	{
		return File.Exists (FilePath (path));
	}

	public static T Load<T> (string path)
	{
		string json = File.ReadAllText (FilePath (path));
		return JsonConvert.DeserializeObject<T> (json, settings);
	}

	public static void Save<T> (T data, string path)
	{
		string file = FilePath (path);
		Directory.CreateDirectory (Path.GetDirectoryName (file));
		File.WriteAllText (file, JsonConvert.SerializeObject (data, typeof (T), settings));
	}

	// "dataFileTemp.es?encrypt=true" -> <persistentDataPath>/dataFileTemp.es
	private static string FilePath (string path)
	{
		int q = path.IndexOf ('?');
		string name = q >= 0 ? path.Substring (0, q) : path;
		return Path.Combine (UnityEngine.Application.persistentDataPath, name);
	}

	private class FieldsOnlyResolver : DefaultContractResolver
	{
		protected override IList<JsonProperty> CreateProperties (Type type, MemberSerialization memberSerialization)
		{
			List<JsonProperty> properties = new List<JsonProperty> ();
			foreach (FieldInfo field in type.GetFields (BindingFlags.Public | BindingFlags.Instance)) {
				JsonProperty property = CreateProperty (field, memberSerialization);
				property.Readable = true;
				property.Writable = !field.IsInitOnly;
				properties.Add (property);
			}
			return properties;
		}

		protected override JsonObjectContract CreateObjectContract (Type objectType)
		{
			JsonObjectContract contract = base.CreateObjectContract (objectType);
			// Always build objects with the parameterless constructor when there is one.
			ConstructorInfo ctor = objectType.GetConstructor (BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, Type.EmptyTypes, null);
			if (ctor != null && !objectType.IsAbstract) {
				contract.OverrideCreator = null;
				contract.DefaultCreator = () => ctor.Invoke (null);
				contract.DefaultCreatorNonPublic = false;
			}
			return contract;
		}
	}
}
