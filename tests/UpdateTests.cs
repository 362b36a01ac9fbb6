/*
 * Exercises updating against the StandIn server: the required and latest versions the kiosk
 * fetches, and the UpdateHelper that copies release files into a program folder from an info file.
 * WriteUpdateInfo, reached by reflection, writes that file from the server's file list, and Exec
 * reads it through the static ProgramDirectory and InfoFilePath. The tests check that bad content,
 * a failed download, or a path that leaves the program folder changes nothing there, that a file
 * whose MD5 already matches is left alone, and that the kiosk embeds the helper built alongside
 * it.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using FelicaTest;
using Xunit;
using Helper = UpdateHelper.UpdatePresenter;

public class UpdateTests
{
    [Fact]
    public void StartReachesTheServerAndNeedsNoUpdateAtItsOwnVersion()
    {
        using (new StandIn())
        {
            // The seed requires 1.0.0, the same as the running version, so the update check
            // returns false.
            Assert.Equal("1.0.0", UpdateSystem.FetchRequiredVersion().ToString());
            Assert.Equal("1.0.0", UpdatePresenter.GetCurrentVersion());
            Assert.False(UpdatePresenter.ExecUpdateCheck());
        }
    }

    [Fact]
    public void TheHelperInstallsTheReleaseThatTheKioskFetched()
    {
        using (var env = new StandIn(StandIn.Seed.Replace(@"""latest"": ""1.0.0""", @"""latest"": ""1.0.1""")))
        {
            // The seed's releases folder lies under StandIn's Dir, so files placed in
            // releases/1.0.1 are what the server lists for 1.0.1.
            var release = Directory.CreateDirectory(Path.Combine(env.Dir, "releases", "1.0.1", "sub")).Parent.FullName;
            File.WriteAllText(Path.Combine(release, "sub", "new.txt"), "1.0.1");
            var latest = UpdateSystem.FetchLatestVersion();
            Assert.True(latest > UpdateVersionInfo.FromVersionString(UpdatePresenter.GetCurrentVersion()));

            var info = Path.Combine(env.Dir, "info.json");
            typeof(UpdatePresenter).GetMethod("WriteUpdateInfo", BindingFlags.NonPublic | BindingFlags.Static)
                .Invoke(null, new object[] {info, UpdateSystem.FetchFileInfo(latest.ToString()).ToList()});
            var program = Directory.CreateDirectory(Path.Combine(env.Dir, "program", "sub")).Parent.FullName;
            // These static settings stay set after this test;
            // HelperLeavesEqualFilesAndWritesNothingOutsideItsFolder sets its own before calling
            // Exec.
            Helper.ProgramDirectory = program;
            Helper.InfoFilePath = info;
            Helper.Exec();

            Assert.Equal("1.0.1", File.ReadAllText(Path.Combine(program, "sub", "new.txt")));

            // Content that does not match its MD5, or a download that fails, leaves the file as it
            // was, and the helper's window tells of the failure.
            var url = UpdateSystem.FetchFileInfo("1.0.1").Single().URL;
            Exception error = null;
            foreach (var source in new[] {url, url + ".missing"})
            {
                File.WriteAllText(Path.Combine(program, "sub", "new.txt"), "old");
                // MD5 "0" matches no content, so even the real download is rejected; the .missing
                // URL fails at the download itself.
                File.WriteAllText(info, "[{\"path\":\"sub/new.txt\",\"url\":\"" + source + "\",\"md5\":\"0\"}]");
                error = Record.Exception(() => Helper.Exec());
                Assert.NotNull(error);
                Assert.Equal("old", File.ReadAllText(Path.Combine(program, "sub", "new.txt")));
            }
            using (var form = new UpdateHelper.Main())
            {
                // The last recorded error, from the failed download, is passed to the completion
                // handler as a worker failure, and the label must show the failure message.
                typeof(UpdateHelper.Main).GetMethod("backgroundWorker1_RunWorkerCompleted", BindingFlags.NonPublic | BindingFlags.Instance)
                    .Invoke(form, new object[] {null, new RunWorkerCompletedEventArgs(null, error, false)});
                Assert.StartsWith("更新に失敗しました", form.Controls.Find("message_label", false)[0].Text);
            }
        }
    }

    [Fact]
    public void HelperLeavesEqualFilesAndWritesNothingOutsideItsFolder()
    {
        var dir = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        var program = Directory.CreateDirectory(Path.Combine(dir, "program")).FullName;
        File.WriteAllText(Path.Combine(program, "same.txt"), "same");
        File.WriteAllText(Path.Combine(dir, "source.txt"), "new");
        string md5;
        using (var hash = MD5.Create())
            md5 = BitConverter.ToString(hash.ComputeHash(File.ReadAllBytes(Path.Combine(program, "same.txt")))).Replace("-", "");
        var source = new Uri(Path.Combine(dir, "source.txt")).AbsoluteUri;
        File.WriteAllText(Path.Combine(dir, "info.json"),
            "[{\"path\":\"same.txt\",\"url\":\"http://127.0.0.1:9/none\",\"md5\":\"" + md5 + "\"}," +
            "{\"path\":\"../outside.txt\",\"url\":\"" + source + "\",\"md5\":\"0\"}]");
        Helper.ProgramDirectory = program;
        Helper.InfoFilePath = Path.Combine(dir, "info.json");

        Helper.Exec();

        Assert.Equal("same", File.ReadAllText(Path.Combine(program, "same.txt")));
        Assert.False(File.Exists(Path.Combine(dir, "outside.txt")));
        Directory.Delete(dir, true);
    }

    [Fact]
    public void TheKioskEmbedsTheHelperOfTheSameBuild()
    {
        // The helper assembly next to the tests must be byte for byte the one stored in the
        // kiosk's resources.
        Assert.Equal(File.ReadAllBytes(typeof(Helper).Assembly.Location), FelicaTest.Properties.Resources.UpdateHelper);
    }
}
