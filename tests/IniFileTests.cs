/*
 * Tests IniFile against a temporary file: names and values are read with the spaces around them
 * trimmed, and a line starting with # defines no name.
 */
using System.IO;
using Xunit;

public class IniFileTests
{
    [Fact]
    public void NameValueLinesAreReadAndCommentsSkipped()
    {
        string path = Path.GetTempFileName();
        File.WriteAllText(path, "# port=1\nactivation = localhost\nport=8787\n");

        IniFile iniFile = new IniFile(path);

        Assert.Equal("localhost", iniFile.Value("activation"));
        Assert.Equal("8787", iniFile.Value("port"));
        Assert.Null(iniFile.Value("# port"));
        File.Delete(path);
    }

    [Fact]
    public void AMissingFileGivesNullForEveryName()
    {
        // A missing file gives null instead of throwing.
        Assert.Null(new IniFile(Path.Combine(Path.GetTempPath(), "no-such-config.ini")).Value("activation"));
    }
}
