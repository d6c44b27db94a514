using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

/**
 * Class for basic reading / writing of .ini files
 */
public class IniFile {
    private readonly Dictionary<string, string> _values;

    /// <summary>
    /// Constructs an INI instance pair values
    /// </summary>
    /// <param name="path">Path of the filename</param>
    public IniFile(string path) {
        // A malformed file leaves _values null rather than throwing, so every lookup then returns
        // null and callers fall back to their defaults.
        try
        {
            // assuming each line is on the format
            // line = name '=' value
            _values = File.ReadLines(path)
                .Where(line => string.IsNullOrWhiteSpace(line) == false && !line.StartsWith("#"))
                .Select(line => line.Split(new[] {'='}, 2))
                .ToDictionary(parts => parts[0].Trim(), parts => parts.Length > 1 ? parts[1].Trim() : null);
        }
        catch (Exception e)
        {
            Console.WriteLine("Unable to read or find ini file: " + e.Message);
        }
    }

    public string Value(string name)
    {
        // Missing names and an unreadable file both yield null.
        return _values != null && _values.ContainsKey(name) ? _values[name] : null;
    }
}
