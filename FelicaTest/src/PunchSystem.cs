/*
 * Client for the punch server API. ExecRpc posts a JSON payload to the base URL plus a method
 * name, adds the session token once a login has stored one, and casts the reply to a dictionary
 * whose integers are read as longs. Login methods go through LaunchPostProcess, which sets the
 * token and the feature flags. Punch methods share one PunchRequestSession, so a no-shift punch-in
 * can later be confirmed by ForcePunchIn. Card registration runs in two steps, RegisterAuth then
 * RegisterCard, linked by a confirmation token held in static fields. CleanUp logs out and clears
 * the token, the pending punch and the registration token.
 */
using System;
using System.Collections.Generic;
using System.Net;
using MiniJSON;

namespace FelicaTest
{
    public struct RegistrationEmployeeData
    {
        public int EmployeeID;
        public string Name;
        public bool IsRegistered;

        public RegistrationEmployeeData(string responseText)
        {
            // Expects at least three comma-separated parts: "12,A,1" gives ID 12, name "A" and
            // registered true, and any third part other than "0" counts as registered.
            var split = responseText.Split(',');
            EmployeeID = int.Parse(split[0]);
            Name = split[1];
            IsRegistered = split[2] != "0";
        }

        public RegistrationEmployeeData(IDictionary<string, object> obj)
        {
            // The (int)(long) unboxing needs employee_id boxed as a long, and card must be a JSON
            // boolean; other types throw.
            EmployeeID = (int) (long) obj["employee_id"];
            Name = (string) obj["employee_name"];
            IsRegistered = (bool) obj["card"];
        }
    }

    public static class PunchSystem
    {
        /// <summary>
        /// The method name is appended directly, so a --baseUrl override needs a trailing slash.
        /// </summary>
        private static string EndPointV2 => Program.customBaseUrl ?? "https://payment.example/release_api/punch/";

        private static string WinLogin => Properties.Settings.Default.WinLoginUrl;

        private static readonly string PUNCH_V2 = "punch";

        private static readonly string LOGIN_V2 = "login";

        private static readonly string REGISTER_VIEW_V2 = "register_view";
        private static readonly string REGISTER_CERTIFY_V2 = "register_certify";

        private static readonly string REGISTER_V2 = "register";

        private static readonly string LOGOUT_V2 = "logout";

        /// <summary>
        /// Empty means no session, and ExecRpc then sends no token.
        /// </summary>
        private static string _token = "";
        /// <summary>
        /// Shared by every punch, so only one no-shift punch-in can await confirmation at a time,
        /// and any new punch discards it.
        /// </summary>
        private static readonly PunchRequestSession PunchSession = new PunchRequestSession();
        /// <summary>
        /// Set by RegisterAuth on success and used at most once by RegisterCard for the same
        /// employee.
        /// </summary>
        private static string registrationConfirmation;
        private static int registrationEmployee;

        /// <summary>
        /// Null makes any branch-selection reply end as Failed.
        /// </summary>
        public static System.Func<string, IList<PunchBranch>, int?> SelectBranch { get; set; }

        public static void CancelPendingPunch()
        {
            PunchSession.Clear();
        }

        private static Dictionary<string, object> SendPunch(Dictionary<string, object> payload)
        {
            return ExecRpc(PUNCH_V2, payload);
        }

        public static string Token => _token;

        public static PunchSystemFeatures SupportedFeatures { get; private set; }

        public static PunchingResult PunchInByIDm(string IDm, out string name, out int id)
        {
            return Punch(IDm, PunchType.PunchIn, out name, out id);
        }

        public static PunchingResult RestStartByIDm(string IDm, out string name)
        {
            int id;
            return Punch(IDm, PunchType.RestStart, out name, out id);
        }

        public static PunchingResult RestEndByIDm(string IDm, out string name)
        {
            int id;
            return Punch(IDm, PunchType.RestEnd, out name, out id);
        }

        public static PunchingResult PunchOutByIDm(string IDm, out string name)
        {
            int id;
            return Punch(IDm, PunchType.PunchOut, out name, out id);
        }

        public static PunchingResult PunchInByPassword(string email, string password, out string name, out int id)
        {
            var ret = PunchAuth(email, password, PunchType.PunchIn, out name, out id);
            // Password punch-in reports ReservedAuthFailed as AuthenticationFailed; the rest
            // punches pass it through.
            if (ret == PunchingResult.ReservedAuthFailed) ret = PunchingResult.AuthenticationFailed;
            return ret;
        }

        public static PunchingResult RestStartByPassword(string email, string password, out string name)
        {
            int id;
            return PunchAuth(email, password, PunchType.RestStart, out name, out id);
        }

        public static PunchingResult RestEndByPassword(string email, string password, out string name)
        {
            int id;
            return PunchAuth(email, password, PunchType.RestEnd, out name, out id);
        }

        public static PunchingResult PunchOutByPassword(string email, string password, out string name)
        {
            int id;
            var ret = PunchAuth(email, password, PunchType.PunchOut, out name, out id);
            // Punch-out by password reports NotRegistered as AuthenticationFailed.
            if (ret == PunchingResult.NotRegistered) ret = PunchingResult.AuthenticationFailed;
            return ret;
        }

        public static PunchingResult ForcePunchIn(int employeeId, out string name)
        {
            // Uses the request held from the last no-shift punch-in; a different employee, an
            // expired hold or no pending request gives InvalidRequest without a send.
            var ret = ForcePunchInInternal(employeeId, out name);
            return ret == PunchingResult.ForceSucceeded ? PunchingResult.NonShiftPunchInSucceeded : ret;
        }

        public static IEnumerable<RegistrationEmployeeData> FetchRegistrationEmployeeList()
        {
            var req = new Dictionary<string, object>();
            // The request is sent here, but each employee is converted only when the result is
            // enumerated, so malformed entries throw at that point.
            var res = ExecRpc(REGISTER_VIEW_V2, req);
            return EnumRegistrations((IEnumerable<object>) res["employees"]);
        }

        private static IEnumerable<RegistrationEmployeeData> EnumRegistrations(IEnumerable<object> employees)
        {
            foreach (var empObj in employees)
                yield return new RegistrationEmployeeData((IDictionary<string, object>) empObj);
        }

        public static RegistrationAuthResult RegisterAuth(int employee_id, string pass)
        {
            // Cleared first, so a failed or throwing attempt leaves no token from an earlier
            // employee.
            registrationConfirmation = null;
            registrationEmployee = employee_id;

            var req = new Dictionary<string, object>();
            req["employee_id"] = employee_id;
            req["pass"] = pass;

            var res = ExecRpc(REGISTER_CERTIFY_V2, req);
            object confirmation;
            if (Convert.ToInt32(res["code"]) == (int) RegistrationAuthResult.Success &&
                res.TryGetValue("confirmation_token", out confirmation))
                registrationConfirmation = confirmation as string;
            return (RegistrationAuthResult) (long) res["code"];
        }

        public static RegistrationResult RegisterCard(int employee_id, string IDm)
        {
            var req = new Dictionary<string, object>();
            req["employee_id"] = employee_id;
            req["idm"] = IDm;
            // The token is attached only for the employee last authenticated, and it is dropped
            // before sending, so it is used once even if the request throws.
            if (registrationEmployee == employee_id && registrationConfirmation != null)
                req["confirmation_token"] = registrationConfirmation;
            registrationConfirmation = null;

            var res = ExecRpc(REGISTER_V2, req);
            return (RegistrationResult) (long) res["code"];
        }


        public static LaunchResult Launch(string companyId, string storeId, string email, string password)
        {
            // Goes through ExecRpc, so a token from an earlier session is sent along with the
            // credentials.
            var res = Login(new Dictionary<string, object>
            {
                {"company_code", companyId},
                {"branch_code", storeId},
                {"mail", email},
                {"pass", password}
            });
            return LaunchPostProcess(res);
        }

        public static LaunchResult LaunchPermanent(string companyId, string storeId, string email, string password,
            out string newToken)
        {
            var res = LoginPermanent(new Dictionary<string, object>
            {
                {"company_code", companyId},
                {"branch_code", storeId},
                {"mail", email},
                {"pass", password}
            }, out newToken);
            return LaunchPostProcess(res);
        }

        public static LaunchResult LaunchByPermanentToken(string token, out string newToken)
        {
            var res = ReLogin(token, out newToken);
            return LaunchPostProcess(res);
        }

        private static LaunchResult LaunchPostProcess(Dictionary<string, object> resObj)
        {
            // Every login attempt, successful or not, drops the pending punch and the registration
            // token.
            CancelPendingPunch();
            registrationConfirmation = null;
            var ret = (int) (long) resObj["code"];
            if (ret == (int) LaunchResult.Success)
            {
                // The token is replaced only on success; break_type is optional, and when it is
                // absent SupportedFeatures keeps its earlier value.
                _token = (string) resObj["token"];
                if (resObj.ContainsKey("break_type"))
                    SupportedFeatures = (PunchSystemFeatures) (long) resObj["break_type"];
            }
            return (LaunchResult) ret;
        }

        private static Dictionary<string, object> Login(Dictionary<string, object> param)
        {
            return ExecRpc(LOGIN_V2, param);
        }

        private static Dictionary<string, object> LoginPermanent(Dictionary<string, object> param, out string newToken)
        {
            // Posted straight to the WinLogin URL rather than through ExecRpc, so no session token
            // is added; newToken stays null unless the reply has permanentToken.
            var url = WinLogin + "login";
            var json = HttpUtil.Post(param, url);
            var res = (Dictionary<string, object>) Json.Deserialize(json);
            newToken = null;
            if (res.ContainsKey("permanentToken")) newToken = (string) res["permanentToken"];
            return res;
        }

        private static Dictionary<string, object> ReLogin(string token, out string newToken)
        {
            var url = WinLogin + "relogin";
            var param = new Dictionary<string, object>();
            param["token"] = token;
            newToken = null;
            var json = HttpUtil.Post(param, url);
            var res = (Dictionary<string, object>) Json.Deserialize(json);
            // A reply without a code, or with any non-success code, becomes TokenInvalid, so the
            // server's own code is not passed on.
            if (!res.ContainsKey("code")) // did we login correctly?
                return new Dictionary<string, object> {{"code", (long) LaunchResult.TokenInvalid}};
            if ((int) (long) res["code"] != (int) LaunchResult.Success) // was there an error?
                return new Dictionary<string, object> {{"code", (long) LaunchResult.TokenInvalid}};
            if (res.ContainsKey("permanentToken")) newToken = (string) res["permanentToken"];
            return res;
        }

        public static void CleanUp()
        {
            CancelPendingPunch();
            registrationConfirmation = null;

            var req = new Dictionary<string, object>();
            // Only WebException is swallowed, so a failed logout still clears the token; other
            // exceptions skip the reset.
            try
            {
                ExecRpc(LOGOUT_V2, req);
            }
            catch (WebException)
            {
            }

            _token = "";
        }

        private static PunchingResult Punch(string idm, PunchType type, out string name, out int id)
        {
            var request = new Dictionary<string, object>();
            // Sent as a string here but as an int in PunchAuth; PunchRequestSession reads it with
            // Convert.ToInt32, which accepts both.
            request["punch_type"] = ((int) type).ToString();
            request["idm"] = idm;
            var res = PunchSession.Execute(request, SendPunch, SelectBranch);
            object objTmpEid, objName;
            res.TryGetValue("employee_id", out objTmpEid);
            res.TryGetValue("employee_name", out objName);
            name = (string) objName;
            // With no employee_id in the reply, id is -1; name is null when employee_name is
            // absent.
            id = objTmpEid != null ? (int) (long) objTmpEid : -1;
            return (PunchingResult) (long) res["code"];
        }

        private static PunchingResult ForcePunchInInternal(int id, out string name)
        {
            var res = PunchSession.Confirm(id, SendPunch);
            object objName;
            res.TryGetValue("employee_name", out objName);
            name = (string) objName;
            // Convert.ToInt32 reads the code whether it is boxed as an int or as a long.
            return (PunchingResult) Convert.ToInt32(res["code"]);
        }

        private static PunchingResult PunchAuth(string email, string password, PunchType type, out string name,
            out int id)
        {
            var request = new Dictionary<string, object>();
            request["mail"] = email;
            request["pass"] = password;
            request["punch_type"] = (int) type;
            // Same path as card punches, so branch selection and the no-shift hold also apply to
            // password punches.
            var res = PunchSession.Execute(request, SendPunch, SelectBranch);
            object objTmpEid;
            res.TryGetValue("employee_id", out objTmpEid);
            object objName;
            res.TryGetValue("employee_name", out objName);
            name = (string) objName;
            id = objTmpEid != null ? (int) (long) objTmpEid : -1;
            return (PunchingResult) (long) res["code"];
        }

        private static Dictionary<string, object> ExecRpc(string method, Dictionary<string, object> param)
        {
            var fullUri = EndPointV2 + method;
            // The token is written into the caller's dictionary, so the payload passed in is
            // changed.
            if (!string.IsNullOrEmpty(_token))
                param["token"] = _token;
            var json = HttpUtil.Post(param, fullUri);
            var obj = Json.Deserialize(json);
            return (Dictionary<string, object>) obj;
        }
    }
}
