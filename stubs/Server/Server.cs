// Stand-in for the punch, login and update servers, which can't be had here. It answers the calls
// of ../../shared/protocol.md from the seed data it is given (a JSON file) and keeps its state in
// memory: logins, tokens, who is clocked in or resting, registered cards.
//   mono StandInServer.exe --port 8080 [--data seed.json]
// Punch and update calls: http://127.0.0.1:PORT/punch/...; permanent login: .../winlogin/...
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Threading;
using MiniJSON;

namespace StandInServer
{
    public class Server : IDisposable
    {
        private class Employee
        {
            public long Id;
            public string Name, Mail, Pass, Idm;
            public List<long> Branches;
            public bool Shift, In, Resting;
            public int Rests;
        }

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _prefix;
        private readonly Dictionary<string, object> _data;
        private readonly string _releases;
        private readonly List<Employee> _employees;
        private readonly Dictionary<string, string> _sessions = new Dictionary<string, string>();
        private readonly Dictionary<string, Dictionary<string, object>> _permanent =
            new Dictionary<string, Dictionary<string, object>>();
        private readonly Dictionary<long, string> _confirmations = new Dictionary<long, string>();
        private readonly Dictionary<long, string> _certifications = new Dictionary<long, string>();

        public Server(string dataPath, int port)
        {
            _prefix = "http://127.0.0.1:" + port + "/";
            _data = (Dictionary<string, object>) Json.Deserialize(File.ReadAllText(dataPath));
            _releases = Path.Combine(Path.GetDirectoryName(Path.GetFullPath(dataPath)), (string) _data["releases"]);
            _employees = List("employees").Select(e => new Employee
            {
                Id = (long) e["id"],
                Name = (string) e["name"],
                Mail = (string) e["mail"],
                Pass = e.ContainsKey("pass") ? (string) e["pass"] : null,
                Idm = e.ContainsKey("idm") ? (string) e["idm"] : null,
                Branches = ((List<object>) e["branches"]).Cast<long>().ToList(),
                Shift = (bool) e["shift_today"]
            }).ToList();
            _listener.Prefixes.Add(_prefix);
        }

        public string BaseUrl => _prefix + "punch/";
        public string WinLoginUrl => _prefix + "winlogin/";

        public void Start()
        {
            _listener.Start();
            new Thread(Serve) {IsBackground = true}.Start();
        }

        public void Dispose()
        {
            _listener.Close();
        }

        private static void Main(string[] args)
        {
            var port = int.Parse(args[Array.IndexOf(args, "--port") + 1]);
            var n = Array.IndexOf(args, "--data");
            var data = n >= 0 ? args[n + 1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "seed.json");
            var server = new Server(data, port);
            server.Start();
            Console.WriteLine("Stand-in server: " + server.BaseUrl + " and " + server.WinLoginUrl);
            Thread.Sleep(Timeout.Infinite);
        }

        private List<Dictionary<string, object>> List(string key)
        {
            return ((List<object>) _data[key]).Cast<Dictionary<string, object>>().ToList();
        }

        private void Serve()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Handle(context);
                }
                catch (Exception ex)
                {
                    Console.Error.WriteLine(ex);
                    context.Response.StatusCode = 500;
                }
                context.Response.Close();
            }
        }

        private void Handle(HttpListenerContext context)
        {
            var path = context.Request.Url.AbsolutePath;
            byte[] body;
            if (path.StartsWith("/release/"))
            {
                var file = Path.GetFullPath(Path.Combine(_releases, Uri.UnescapeDataString(path.Substring(9))));
                if (!file.StartsWith(Path.GetFullPath(_releases)) || !File.Exists(file))
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                body = File.ReadAllBytes(file);
            }
            else
            {
                string text;
                using (var reader = new StreamReader(context.Request.InputStream, Encoding.UTF8))
                    text = reader.ReadToEnd();
                var req = Json.Deserialize(text) as Dictionary<string, object> ?? new Dictionary<string, object>();
                var reply = Call(path, req, context.Request.QueryString["version"]);
                if (reply == null)
                {
                    context.Response.StatusCode = 404;
                    return;
                }
                body = Encoding.UTF8.GetBytes(Json.Serialize(reply));
                context.Response.ContentType = "application/json; charset=utf-8";
            }
            context.Response.OutputStream.Write(body, 0, body.Length);
        }

        private object Call(string path, Dictionary<string, object> req, string version)
        {
            switch (path)
            {
                case "/punch/required": return _data["required"];
                case "/punch/latest": return _data["latest"];
                case "/punch/files": return Files(version);
                case "/punch/login": return Login(req, false);
                case "/winlogin/login": return Login(req, true);
                case "/winlogin/relogin": return Relogin(req);
            }
            string branch;
            if (!_sessions.TryGetValue(Str(req, "token") ?? "", out branch))
                return path.StartsWith("/punch/") ? Code(100) : null;
            switch (path)
            {
                case "/punch/logout":
                    _sessions.Remove((string) req["token"]);
                    return Code(0);
                case "/punch/punch": return Punch(req);
                case "/punch/register_view":
                    var branchId = Branch(branch)["id"];
                    return new Dictionary<string, object>
                    {
                        {
                            "employees", _employees.Where(e => e.Branches.Contains((long) branchId))
                                .Select(e => (object) new Dictionary<string, object>
                                    {{"employee_id", e.Id}, {"employee_name", e.Name}, {"card", e.Idm != null}})
                                .ToList()
                        }
                    };
                case "/punch/register_certify": return Certify(req);
                case "/punch/register": return Register(req);
            }
            return null;
        }

        private static string Str(Dictionary<string, object> req, string key)
        {
            object value;
            return req.TryGetValue(key, out value) && value != null ? Convert.ToString(value) : null;
        }

        private static Dictionary<string, object> Code(int code)
        {
            return new Dictionary<string, object> {{"code", code}};
        }

        private Dictionary<string, object> Branch(string code)
        {
            return List("branches").FirstOrDefault(b => (string) b["code"] == code);
        }

        private Dictionary<string, object> Login(Dictionary<string, object> req, bool permanent)
        {
            if (Str(req, "company_code") != (string) _data["company_code"] || Branch(Str(req, "branch_code")) == null)
                return Code(1);
            if (!List("logins").Any(l => (string) l["branch_code"] == Str(req, "branch_code") &&
                                          (string) l["mail"] == Str(req, "mail") && (string) l["pass"] == Str(req, "pass")))
                return Code(2);
            var reply = Session(Str(req, "branch_code"));
            if (permanent)
            {
                var token = NewToken();
                _permanent[token] = req;
                reply["permanentToken"] = token;
            }
            return reply;
        }

        private Dictionary<string, object> Relogin(Dictionary<string, object> req)
        {
            Dictionary<string, object> login;
            var old = Str(req, "token") ?? "";
            if (!_permanent.TryGetValue(old, out login)) return Code(3);
            _permanent.Remove(old);
            var token = NewToken();
            _permanent[token] = login;
            var reply = Session(Str(login, "branch_code"));
            reply["permanentToken"] = token;
            return reply;
        }

        private Dictionary<string, object> Session(string branchCode)
        {
            var token = NewToken();
            _sessions[token] = branchCode;
            return new Dictionary<string, object> {{"code", 0}, {"token", token}, {"break_type", _data["break_type"]}};
        }

        private static string NewToken()
        {
            return Guid.NewGuid().ToString("N");
        }

        private Dictionary<string, object> Punch(Dictionary<string, object> req)
        {
            var type = Convert.ToInt32(req["punch_type"]);
            Employee e;
            if (req.ContainsKey("idm"))
            {
                e = _employees.FirstOrDefault(x => x.Idm != null &&
                                                   string.Equals(x.Idm, Str(req, "idm"), StringComparison.OrdinalIgnoreCase));
                if (e == null) return Code(10);
            }
            else
            {
                var id = Str(req, "mail");
                e = _employees.FirstOrDefault(x => x.Pass != null && x.Pass == Str(req, "pass") &&
                                                   (x.Mail == id || x.Id.ToString() == id));
                if (e == null) return Code(11);
            }
            var reply = new Dictionary<string, object> {{"employee_id", e.Id}, {"employee_name", e.Name}};
            if (e.Branches.Count > 1)
            {
                if (!req.ContainsKey("branch_id"))
                {
                    reply["code"] = 20;
                    reply["branches"] = List("branches").Where(b => e.Branches.Contains((long) b["id"]))
                        .Select(b => (object) new Dictionary<string, object>
                            {{"branch_id", b["id"]}, {"branch_name", b["name"]}})
                        .ToList();
                    return reply;
                }
                if (!e.Branches.Contains(Convert.ToInt64(req["branch_id"])))
                {
                    reply["code"] = 21;
                    return reply;
                }
            }
            reply["code"] = Punch(e, type, req, reply);
            return reply;
        }

        private int Punch(Employee e, int type, Dictionary<string, object> req, Dictionary<string, object> reply)
        {
            switch (type)
            {
                case 0:
                    if (e.In) return 12;
                    if (!e.Shift)
                    {
                        var token = NewToken();
                        _confirmations[e.Id] = token;
                        reply["confirmation_token"] = token;
                        return 0;
                    }
                    e.In = true;
                    return 2;
                case 4:
                    string issued;
                    if (!_confirmations.TryGetValue(e.Id, out issued) || Str(req, "employee_id") != e.Id.ToString() ||
                        Str(req, "confirmation_token") != issued)
                        return 21;
                    _confirmations.Remove(e.Id);
                    e.In = true;
                    return 6;
                case 1:
                    if (!e.In) return 13;
                    if (e.Resting) return 16;
                    e.In = false;
                    return 3;
                case 2:
                    if (!e.In) return 13;
                    if (e.Resting) return 14;
                    if (e.Rests >= Convert.ToInt32(_data["rests_per_day"])) return 255;
                    e.Rests++;
                    e.Resting = true;
                    return 4;
                case 3:
                    if (!e.In) return 13;
                    if (!e.Resting) return 15;
                    e.Resting = false;
                    return 5;
            }
            return 21;
        }

        private Dictionary<string, object> Certify(Dictionary<string, object> req)
        {
            var e = _employees.FirstOrDefault(x => x.Id.ToString() == Str(req, "employee_id"));
            if (e == null) return Code(100);
            if (e.Pass == null) return Code(2);
            if (e.Pass != Str(req, "pass")) return Code(1);
            var token = NewToken();
            _certifications[e.Id] = token;
            return new Dictionary<string, object> {{"code", 0}, {"confirmation_token", token}};
        }

        private Dictionary<string, object> Register(Dictionary<string, object> req)
        {
            var e = _employees.FirstOrDefault(x => x.Id.ToString() == Str(req, "employee_id"));
            string issued;
            var sent = Str(req, "confirmation_token");
            if (e == null || !_certifications.TryGetValue(e.Id, out issued) || (sent != null && issued != sent))
                return Code(100);
            var idm = Str(req, "idm");
            if (_employees.Any(x => x != e && string.Equals(x.Idm, idm, StringComparison.OrdinalIgnoreCase)))
                return Code(1);
            _certifications.Remove(e.Id);
            e.Idm = idm;
            return Code(0);
        }

        private List<object> Files(string version)
        {
            var root = Path.Combine(_releases, version ?? "");
            var files = new List<object>();
            if (!Directory.Exists(root)) return files;
            foreach (var file in Directory.GetFiles(root, "*", SearchOption.AllDirectories))
            {
                var relative = file.Substring(root.Length).TrimStart(Path.DirectorySeparatorChar).Replace('\\', '/');
                string md5;
                using (var hash = MD5.Create())
                    md5 = BitConverter.ToString(hash.ComputeHash(File.ReadAllBytes(file))).Replace("-", "").ToLower();
                files.Add(new Dictionary<string, object>
                {
                    {"path", relative}, {"url", _prefix + "release/" + version + "/" + relative}, {"md5", md5}
                });
            }
            return files;
        }
    }
}
