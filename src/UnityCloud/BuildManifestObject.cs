using System;
using System.Text;
using System.Collections.Generic;
using UnityEngine;

namespace UnityCloud
{
	/// <summary>
	/// This script manages a ScriptableObject that contains the cloud build manifest.
  /// </summary>
	public class BuildManifestObject : ScriptableObject
	{
		/// <summary>
		/// Resources path of the manifest asset.
		/// </summary>
		private const string MANIFEST_PATH = "UnityCloudBuildManifest.scriptable";
		
		/// <summary>
		/// Unity cannot serialize a Dictionary, so the pairs are kept in these two parallel lists,
		/// which must stay the same length.
		/// </summary>
		[SerializeField]
		private List<string> keys = new List<string>();

		[SerializeField]
		private List<string> values = new List<string>();

		private Dictionary<string, string> manifestDict = new Dictionary<string, string>();
		
		/// <summary>
		/// Rebuilds both lists from the dictionary. This must run after every change, or the
		/// serialized data falls out of step.
		/// </summary>
		private void RefreshLists()
		{
			keys.Clear();
			values.Clear();
			foreach (KeyValuePair<string, string> pair in manifestDict)
			{
				keys.Add(pair.Key);
				values.Add(pair.Value);
			}
		}
		
		private void Awake()
		{
			manifestDict.Clear();
			// Mismatched lists cannot be paired up. A duplicate key also throws when it is added.
			if (keys.Count != values.Count) throw new Exception("Key/Value pair size mismatch.");
			
			for (int i = 0; i < keys.Count; ++i)
			{
				manifestDict.Add(keys[i], values[i]);
			}
		}
		
		/// <summary>
		/// Returns the Cloud Build Manifest ScriptableObject, or an empty ScriptableObject if one was not found.
		/// </summary>
		public static BuildManifestObject LoadCloudBuildManifest()
		{
			return LoadFromResourcesOrCreateNew(MANIFEST_PATH);
		}
		
		/// <summary>
		/// Returns the ScriptableObject at the specified Resources path, or an empty ScriptableObject if one was not found.
		/// </summary>
		public static BuildManifestObject LoadFromResourcesOrCreateNew(string resourcesPath)
		{
			BuildManifestObject manifestObject = (BuildManifestObject)Resources.Load(resourcesPath, typeof(BuildManifestObject));
			if (manifestObject == null)
			{
				Debug.Log(string.Format("WARNING: Manifest not found at {0}, returning empty manifest object", resourcesPath));
				manifestObject = BuildManifestObject.CreateInstance<BuildManifestObject>();
			}
			
			return manifestObject;
		}

    /// <summary>
    /// Sets a manifest value.
    /// </summary>
		public void SetValue(string key, string value)
		{
			manifestDict[key] = value;
			RefreshLists();
		}
		
		/// <summary>
		/// Sets multiple manifest values from a dictionary, where values are converted to strings.
		/// </summary>
		public void SetValues(Dictionary<string, object> sourceDict)
		{
			foreach (KeyValuePair<string, object> pair in sourceDict)
			{
				// A null value is stored as an empty string.
				string valueStr = (pair.Value != null) ? pair.Value.ToString() : string.Empty;
				manifestDict[pair.Key] = valueStr;
			}
			RefreshLists();
		}
		
    /// <summary>
    /// Gets a manifest value, or returns a supplied default value if the key is not found.
    /// </summary>
		public string GetValue(string key, string defaultValue)
		{
			string value = defaultValue;
			if (manifestDict.ContainsKey(key)) value = manifestDict[key];

			return value;
		}

    /// <summary>
    /// Gets a manifest value, or throws a KeyNotFoundException if the key is not found.
    /// </summary>
		public string GetValue(string key)
		{
			// Since no stored value is ever null through SetValues, a null result means the key is
			// missing.
			string value = GetValue(key, null);
			if (value == null) throw new KeyNotFoundException(string.Format("'{0}' not found.", key));
			return value;
		}

    /// <summary>
    /// Clears all manifest values.
    /// </summary>
		public void ClearValues()
		{
			manifestDict.Clear();
			RefreshLists();
		}

    /// <summary>
    /// Returns the manifest as a dictionary of String-to-String key/value pairs.
    /// </summary>
		public Dictionary<string, string> ToDictionary()
		{
			// Returns the live dictionary, so changes made through it skip RefreshLists.
			return manifestDict;
		}

    /// <summary>
    /// Returns the manifest as a JSON-formatted string.
    /// </summary>
		public string ToJson()
		{
			List<string> list = new List<string>(manifestDict.Keys.Count);
			foreach (KeyValuePair<string, string> pair in manifestDict)
			{
				// Keys and values are written without escaping, so a quote or backslash inside one
				// produces invalid JSON.
				list.Add(string.Format("\"{0}\":\"{1}\"", pair.Key, pair.Value));
			}
			return string.Format("{{{0}}}", string.Join(",", list.ToArray()));
		}

    /// <summary>
    /// Returns the manifest as a String in the form Key=Value with each pair delimited by a newline.
    /// </summary>
    public override string ToString()
		{
		    StringBuilder builder = new StringBuilder("[BuildManifestObject]\n");
		    foreach (KeyValuePair<string, string> pair in manifestDict)
		    {
		        builder.AppendFormat("{0}={1}\n", pair.Key, pair.Value);
		    }
		    return builder.ToString();
		}
	}
}
