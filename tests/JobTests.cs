using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using hangNamespace;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

// Runs update.exe under Mono in a new folder; the stand-in server serves build 2.0
public class JobTests : IDisposable
{
    static readonly string Bin = AppDomain.CurrentDomain.BaseDirectory + "/";
    readonly string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    readonly string app, ini, zip, servedZip;
    readonly Process server;
    Process updater;

    public JobTests()
    {
        app = Directory.CreateDirectory(dir + "/app").FullName;
        ini = app + "/demo.ini";
        zip = app + "/demo.zip";
        servedZip = Directory.CreateDirectory(dir + "/softwareUpdate").FullName + "/demo.zip";
        foreach (string file in Directory.GetFiles(Bin))
            File.Copy(file, Path.Combine(app, Path.GetFileName(file)));
        hang.IniWriteValue("demo", "newVer", "n", ini);
        new FastZip { Password = "ZIP_PASSWORD_PLACEHOLDER" }.CreateZip(servedZip, Bin + "demo2.0", false, @"demo\.exe$");
        File.WriteAllText(dir + "/softwareUpdate/version.html", "other=0&demo=" + hang.GetMD5HashFromFile(Bin + "demo2.0/demo.exe") + "&");
        server = Process.Start(new ProcessStartInfo("python3", "update-server.py \"" + dir + "\" 0") { WorkingDirectory = Bin, UseShellExecute = false, RedirectStandardOutput = true });
    }

    public void Dispose()
    {
        if (!updater.HasExited) updater.Kill();
        server.Kill();
        try { Directory.Delete(dir, true); }
        catch (IOException) { } // the application may still be writing
    }

    void StartUpdater(string build)
    {
        if (build != null) File.Copy(Bin + "demo" + build + "/demo.exe", app + "/demo.exe");
        ProcessStartInfo start = new ProcessStartInfo("mono", "update.exe") { WorkingDirectory = app, UseShellExecute = false, RedirectStandardOutput = true };
        start.EnvironmentVariables["MONO_IOMAP"] = "all";
        start.EnvironmentVariables["http_proxy"] = "http://127.0.0.1:" + server.StandardOutput.ReadLine();
        updater = Process.Start(start);
    }

    string FirstStart()
    {
        string starts = app + "/starts.txt";
        for (int i = 0; i < 600 && (!File.Exists(starts) || new FileInfo(starts).Length == 0); i++)
            Thread.Sleep(100);
        return File.ReadAllLines(starts)[0];
    }

    [Fact]
    public void StartsTheApplicationThenDownloadsANewerBuildWhenTheTimerFires()
    {
        StartUpdater("1.0");
        Assert.Equal("1.0.0.0 -hangsoftware", FirstStart());
        Assert.True(updater.WaitForExit(150000));
        Assert.Equal(File.ReadAllBytes(servedZip), File.ReadAllBytes(zip));
        Assert.Equal("y", hang.IniReadValue("demo", "newVer", ini));
    }

    [Fact]
    public void DownloadsNothingWhenTheServerHasTheSameBuild()
    {
        StartUpdater("2.0");
        Assert.True(updater.WaitForExit(150000));
        Assert.False(File.Exists(zip));
        Assert.Equal("n", hang.IniReadValue("demo", "newVer", ini));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void AppliesADownloadedUpdateAndDownloadsAgainAZipThatWontUnpack(bool zipUnpacks)
    {
        File.WriteAllText(zip, "not a zip");
        if (zipUnpacks) File.Copy(servedZip, zip, true);
        hang.IniWriteValue("demo", "newVer", "y", ini);
        StartUpdater("1.0");
        Assert.Equal("2.0.0.0 -hangsoftware", FirstStart());
        Assert.Equal("n", hang.IniReadValue("demo", "newVer", ini));
    }

    [Fact]
    public void InstallsAMissingApplicationFromTheServer()
    {
        StartUpdater(null);
        Assert.Equal("2.0.0.0 -hangsoftware", FirstStart());
        Assert.Equal("n", hang.IniReadValue("demo", "newVer", ini));
    }

    [Fact]
    public void StartsNoApplicationThatTheServersZipLacks()
    {
        new FastZip { Password = "ZIP_PASSWORD_PLACEHOLDER" }.CreateZip(servedZip, Bin + "demo2.0", false, @"\.pdb$");
        StartUpdater(null);
        Assert.DoesNotContain("Win32Exception", updater.StandardOutput.ReadToEnd());
    }
}
