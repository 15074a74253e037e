using System;
using System.IO;
using hangNamespace;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

public class HangTests : IDisposable
{
    readonly string dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;

    public void Dispose() => Directory.Delete(dir, true);

    string FileIn(string name, string text = "")
    {
        File.WriteAllText(Path.Combine(dir, name), text);
        return Path.Combine(dir, name);
    }

    [Fact]
    public void IniReadsAndWritesValuesAsWindowsKeepsThem()
    {
        string ini = Path.Combine(dir, "demo.ini");
        Assert.Equal("", hang.IniReadValue("demo", "newVer", ini));
        hang.IniWriteValue("demo", "newVer", "y", ini);
        File.AppendAllText(ini, "[other]\r\nnewVer = x\r\n");
        hang.IniWriteValue("demo", "size", "1", ini);
        hang.IniWriteValue("DEMO", "NEWVER", "n", ini);
        Assert.Equal("n", hang.IniReadValue("demo", "newVer", ini));
        Assert.Equal("1", hang.IniReadValue("demo", "size", ini));
        Assert.Equal("x", hang.IniReadValue("other", "newVer", ini));
        Assert.Equal("", hang.IniReadValue("other", "size", ini));
        Assert.Equal("", hang.IniReadValue("none", "newVer", ini));
    }

    [Fact]
    public void GetFileNameListsBareNamesWithTheExtension()
    {
        FileIn("demo.ini"); FileIn("demo.exe"); FileIn("demo.ini.bak");
        Assert.Equal(new[] { "demo.ini" }, hang.GetFileName(dir, ".ini", "Name"));
    }

    [Fact]
    public void UnZipNeedsThePasswordAndReplacesFiles()
    {
        string zip = Path.Combine(dir, "a.zip");
        new FastZip { Password = "secret" }.CreateZip(zip, dir, false, Path.GetFileName(FileIn("a.txt", "new")));
        Directory.CreateDirectory(Path.Combine(dir, "to"));
        FileIn("to/a.txt", "old");
        Assert.ThrowsAny<Exception>(() => hang.UnZip(zip, dir + "/wrong", "wrong", true));
        hang.UnZip(zip, dir + "/to", "secret", true);
        Assert.Equal("new", File.ReadAllText(dir + "/to/a.txt"));
    }

    [Fact]
    public void GetMD5HashFromFileGivesLowerCaseHex()
    {
        Assert.Equal("900150983cd24fb0d6963f7d28e17f72", hang.GetMD5HashFromFile(FileIn("abc.txt", "abc")));
    }
}
