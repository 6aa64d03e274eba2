// Stand-in for the Unity engine: loads a prefab (Unity's YAML) from the Resources folder shipped beside the scripts.
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace UnityEngine;

public static class Resources
{
    public static Object Load(string path)
    {
        string scripts = Path.Combine(AppContext.BaseDirectory, "src");
        string prefab = File.ReadAllText(Path.Combine(scripts, "Resources", path + ".prefab"));
        GameObject template = new GameObject(Regex.Match(prefab, @"GameObject:[\s\S]*?m_Name: (.*)").Groups[1].Value.Trim());
        Engine.objects.Remove(template);
        foreach (Match script in Regex.Matches(prefab, @"m_Script: {fileID: \d+, guid: (\w+)"))
        {
            string meta = Directory.GetFiles(scripts, "*.cs.meta", SearchOption.AllDirectories).First(f => File.ReadAllText(f).Contains("guid: " + script.Groups[1].Value));
            template.Add((Component)Activator.CreateInstance(typeof(Resources).Assembly.GetType(Path.GetFileName(meta).Replace(".cs.meta", string.Empty))));
        }
        return template;
    }
}
