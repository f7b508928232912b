// Reads the engine's data files from the Resources folder beside the build output:
// content.json (children and array fields of placeholders) and animations.json (clip events).
// The formats are described in stubs/UnityEngine/README.md.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Json;

namespace UnityEngine
{
    internal static class EngineData
    {
        internal sealed class ContentEntry
        {
            public string Child;
            public string Field;
            public string Component;
            public string Name;
            public int Count;
            public List<string> Components = new List<string>();
            public List<string> Add = new List<string>();
        }

        internal sealed class ClipEvents
        {
            public string State;
            public string Object;
            public string Component;
            public float? Delay;
            public List<string> Events = new List<string>();
        }

        static Dictionary<string, List<ContentEntry>> s_Content = new Dictionary<string, List<ContentEntry>>();
        static List<ClipEvents> s_Clips = new List<ClipEvents>();

        internal static string Folder { get { return Path.Combine(AppContext.BaseDirectory, "Resources"); } }

        static readonly JsonDocumentOptions Options = new JsonDocumentOptions { CommentHandling = JsonCommentHandling.Skip, AllowTrailingCommas = true };

        internal static void Load()
        {
            s_Content = new Dictionary<string, List<ContentEntry>>();
            s_Clips = new List<ClipEvents>();
            string content = Path.Combine(Folder, "content.json");
            if (File.Exists(content))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(content), Options))
                {
                    foreach (JsonProperty key in doc.RootElement.EnumerateObject())
                    {
                        List<ContentEntry> entries = new List<ContentEntry>();
                        foreach (JsonElement e in key.Value.EnumerateArray()) entries.Add(ReadEntry(e));
                        s_Content[key.Name] = entries;
                    }
                }
            }
            string animations = Path.Combine(Folder, "animations.json");
            if (File.Exists(animations))
            {
                using (JsonDocument doc = JsonDocument.Parse(File.ReadAllText(animations), Options))
                {
                    foreach (JsonElement e in doc.RootElement.EnumerateArray())
                    {
                        ClipEvents clip = new ClipEvents();
                        clip.State = Text(e, "state");
                        clip.Object = Text(e, "object");
                        clip.Component = Text(e, "component");
                        JsonElement value;
                        if (e.TryGetProperty("delay", out value)) clip.Delay = value.GetSingle();
                        clip.Events = Names(e, "events");
                        s_Clips.Add(clip);
                    }
                }
            }
        }

        static ContentEntry ReadEntry(JsonElement e)
        {
            ContentEntry entry = new ContentEntry();
            entry.Child = Text(e, "child");
            entry.Field = Text(e, "field");
            entry.Component = Text(e, "component");
            entry.Name = Text(e, "name");
            JsonElement count;
            if (e.TryGetProperty("count", out count)) entry.Count = count.GetInt32();
            entry.Components = Names(e, "components");
            entry.Add = Names(e, "add");
            return entry;
        }

        static string Text(JsonElement e, string name)
        {
            JsonElement value;
            return e.TryGetProperty(name, out value) && value.ValueKind == JsonValueKind.String ? value.GetString() : null;
        }

        static List<string> Names(JsonElement e, string name)
        {
            List<string> result = new List<string>();
            JsonElement value;
            if (e.TryGetProperty(name, out value) && value.ValueKind == JsonValueKind.Array)
            {
                foreach (JsonElement item in value.EnumerateArray()) result.Add(item.GetString());
            }
            return result;
        }

        internal static List<ContentEntry> ForPath(string path)
        {
            List<ContentEntry> entries;
            return s_Content.TryGetValue(path, out entries) ? entries : null;
        }

        internal static List<ContentEntry> ForType(string typeName) { return ForPath("@" + typeName); }

        internal static List<ClipEvents> ClipsFor(string state) { return s_Clips.FindAll(c => c.State == state); }
    }
}
