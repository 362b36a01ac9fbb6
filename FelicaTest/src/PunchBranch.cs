/*
 * Sends one punch request through a caller-supplied transport and handles two follow-ups. A
 * branch-selection reply is answered by asking a callback for a branch and resending once. A
 * no-shift reply to a punch-in is stored so a later Confirm can resend it as an out-of-shift
 * punch-in. Execute and Confirm share the pending request, its employee and its expiry; Execute
 * clears them first, and Confirm consumes them whether or not it succeeds.
 */
using System;
using System.Collections.Generic;

namespace FelicaTest
{
    /// <summary>
    /// 打刻先店舗選択で選べる1店舗。
    /// </summary>
    public sealed class PunchBranch
    {
        public int Id { get; private set; }
        public string Name { get; private set; }

        public PunchBranch(int id, string name)
        {
            Id = id;
            Name = name;
        }
    }

    /// <summary>
    /// 打刻リクエスト1件分の送信と再送を管理する。
    /// 打刻先店舗選択(response 20)を受けたら、選ばれた店舗(branch_id付き)で1回だけ再送する。
    /// 出勤打刻で response 0 を受けたときだけ保留し、Confirm で確定する。
    /// 保留は5分で失効する。
    /// </summary>
    public sealed class PunchRequestSession
    {
        private Dictionary<string, object> pending;
        private int pendingEmployee;
        private DateTime expiresAt;
        /// <summary>
        /// Clock for the five-minute expiry; defaults to UTC now.
        /// </summary>
        private readonly Func<DateTime> now;

        public PunchRequestSession(Func<DateTime> now = null)
        {
            this.now = now ?? (() => DateTime.UtcNow);
        }

        public void Clear()
        {
            pending = null;
            pendingEmployee = 0;
        }

        /// <param name="send">打刻リクエストを送って応答を返す。例外はそのまま上位へ伝える(再送しない)。</param>
        /// <param name="selectBranch">打刻先店舗選択(response 20)に対して選ばれた branch_id を返す。キャンセルは null。</param>
        public Dictionary<string, object> Execute(Dictionary<string, object> request,
            Func<Dictionary<string, object>, Dictionary<string, object>> send,
            Func<string, IList<PunchBranch>, int?> selectBranch)
        {
            Clear();

            // A copy, so adding branch_id below leaves the caller's dictionary unchanged.
            var first = new Dictionary<string, object>(request);
            var res = send(first);

            if (Convert.ToInt32(res["code"]) == (int) PunchingResult.NeedBranchSelection)
            {
                var branches = new List<PunchBranch>();
                object rawBranches;
                if (res.TryGetValue("branches", out rawBranches) && rawBranches is IEnumerable<object>)
                {
                    foreach (IDictionary<string, object> entry in (IEnumerable<object>) rawBranches)
                        branches.Add(new PunchBranch(
                            Convert.ToInt32(entry["branch_id"]), (string) entry["branch_name"]));
                }
                object employeeName;
                res.TryGetValue("employee_name", out employeeName);

                // A missing employee name becomes an empty string; with no callback the result is
                // the same as a cancel.
                var chosen = selectBranch != null
                    ? selectBranch((string) employeeName ?? "", branches)
                    : null;
                if (chosen == null)
                    return new Dictionary<string, object> {{"code", (long) PunchingResult.Failed}};
                // A branch id that was not offered is rejected without a second send.
                if (!branches.Exists(branch => branch.Id == chosen.Value))
                    return new Dictionary<string, object> {{"code", (long) PunchingResult.InvalidRequest}};

                first["branch_id"] = chosen.Value;
                res = send(first);

                // At most two sends: a second branch-selection reply is reported as an invalid
                // request instead of asking again.
                if (Convert.ToInt32(res["code"]) == (int) PunchingResult.NeedBranchSelection)
                    return new Dictionary<string, object> {{"code", (long) PunchingResult.InvalidRequest}};
            }

            // Convert.ToInt32 accepts punch_type either as a string (card punches) or as an int
            // (password punches).
            if (Convert.ToInt32(res["code"]) == (int) PunchingResult.NoShift &&
                Convert.ToInt32(first["punch_type"]) == (int) PunchType.PunchIn)
            {
                // The stored copy keeps branch_id when one was chosen; the reply must contain
                // employee_id, or the lookup below throws.
                pending = new Dictionary<string, object>(first);
                pendingEmployee = Convert.ToInt32(res["employee_id"]);
                object confirmation;
                if (res.TryGetValue("confirmation_token", out confirmation) && confirmation is string)
                    pending["confirmation_token"] = confirmation;
                // A reply at 10:00 UTC gives an expiry of 10:05; Confirm at 10:04:59 is accepted,
                // while at 10:05 it is rejected because the check is strict.
                expiresAt = now().AddMinutes(5);
            }
            return res;
        }

        /// <param name="send">確定リクエストを送って応答を返す。例外はそのまま上位へ伝える(再送しない)。</param>
        public Dictionary<string, object> Confirm(int employeeId,
            Func<Dictionary<string, object>, Dictionary<string, object>> send)
        {
            var request = pending;
            var valid = request != null && pendingEmployee == employeeId && now() < expiresAt;
            // Cleared before the check, so a pending request serves one Confirm call only, even
            // one rejected for a wrong employee or a late time.
            Clear();
            if (!valid)
                return new Dictionary<string, object> {{"code", (long) PunchingResult.InvalidRequest}};

            request["employee_id"] = employeeId;
            // The stored request still carries the original idm or mail and pass, plus any token
            // and branch_id; only the employee and the type change.
            request["punch_type"] = (int) PunchType.OutOfShiftPunchIn;
            return send(request);
        }
    }
}
