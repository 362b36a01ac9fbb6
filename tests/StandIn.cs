using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using FelicaTest;
using StandInServer;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the stand-in server on a free loopback port with the tests' own data and points the
/// kiosk's punch, update and permanent-login addresses at it.
/// </summary>
public sealed class StandIn : IDisposable
{
    public const string Seed = @"{
 ""company_code"": ""C1"", ""break_type"": 1, ""rests_per_day"": 1,
 ""required"": ""1.0.0"", ""latest"": ""1.0.0"", ""releases"": ""releases"",
 ""branches"": [{""id"": 1, ""code"": ""B1"", ""name"": ""First""}, {""id"": 2, ""code"": ""B2"", ""name"": ""Second""}],
 ""logins"": [{""branch_code"": ""B1"", ""mail"": ""k@x"", ""pass"": ""k""}],
 ""employees"": [
  {""id"": 1, ""name"": ""Ann"", ""mail"": ""ann@x"", ""pass"": ""a"", ""idm"": ""0A0B"", ""branches"": [1], ""shift_today"": true},
  {""id"": 2, ""name"": ""Bob"", ""mail"": ""bob@x"", ""pass"": ""b"", ""branches"": [1], ""shift_today"": false},
  {""id"": 3, ""name"": ""Cid"", ""mail"": ""cid@x"", ""pass"": ""c"", ""idm"": ""0C0D"", ""branches"": [1, 2], ""shift_today"": true},
  {""id"": 4, ""name"": ""Dan"", ""mail"": ""dan@x"", ""branches"": [1], ""shift_today"": true}]}";

    public readonly string Dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
    public readonly Server Server;

    public StandIn(string seed = Seed)
    {
        Directory.CreateDirectory(Dir);
        File.WriteAllText(Path.Combine(Dir, "seed.json"), seed);
        var probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        var port = ((IPEndPoint) probe.LocalEndpoint).Port;
        probe.Stop();
        Server = new Server(Path.Combine(Dir, "seed.json"), port);
        Server.Start();
        Program.customBaseUrl = Server.BaseUrl;
        FelicaTest.Properties.Settings.Default["WinLoginUrl"] = Server.WinLoginUrl;
    }

    /// <summary>Logs the kiosk in at branch B1.</summary>
    public StandIn LoggedIn()
    {
        Assert.Equal(LaunchResult.Success, PunchSystem.Launch("C1", "B1", "k@x", "k"));
        return this;
    }

    /// <summary>Puts a card on the reader stand-in (null: no card).</summary>
    public void Card(string idm)
    {
        var reader = Path.Combine(Dir, "reader.txt");
        File.WriteAllText(reader, idm ?? "");
        Environment.SetEnvironmentVariable("FELICA_READER", reader);
    }

    /// <summary>Runs the action on a UI thread of its own and waits for it.</summary>
    public static void OnUiThread(Action action)
    {
        Exception error = null;
        var thread = new System.Threading.Thread(() => {
            try { action(); }
            catch (Exception e) { error = e; }
        });
        thread.SetApartmentState(System.Threading.ApartmentState.STA);
        thread.IsBackground = true;
        thread.Start();
        Assert.True(thread.Join(TimeSpan.FromSeconds(20)));
        Assert.Null(error);
    }

    public void Dispose()
    {
        Server.Dispose();
        Directory.Delete(Dir, true);
    }
}
