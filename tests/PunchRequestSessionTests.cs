/*
 * Tests PunchRequestSession without a server: Send records each outgoing request and returns the
 * next queued reply, and the clock is a field that a test can move forward. Execute sends a punch
 * and, when the reply has code 20 with a branch list, asks the selector and resends with
 * branch_id. After a successful clock-in it holds the request so that Confirm can resend it once
 * as a forced clock-in.
 */
using System;
using System.Collections.Generic;
using FelicaTest;
using Xunit;

public class PunchRequestSessionTests
{
    /// <summary>
    /// Requests are stored as copies, so any later change the session makes to its dictionary does
    /// not alter what was recorded.
    /// </summary>
    private readonly List<Dictionary<string, object>> _sent = new List<Dictionary<string, object>>();
    /// <summary>
    /// Dequeue throws when the session sends more requests than the test queued, which keeps the
    /// _sent counts meaningful.
    /// </summary>
    private readonly Queue<Dictionary<string, object>> _replies = new Queue<Dictionary<string, object>>();
    private DateTime _now = new DateTime(2026, 1, 1, 12, 0, 0, DateTimeKind.Utc);

    /// <summary>
    /// Has the shape of the send callback that Execute and Confirm take.
    /// </summary>
    private Dictionary<string, object> Send(Dictionary<string, object> request)
    {
        _sent.Add(new Dictionary<string, object>(request));
        return _replies.Dequeue();
    }

    /// <summary>
    /// pairs alternates key and value: Reply(0, "employee_id", 7L) gives {code: 0, employee_id: 7}.
    /// </summary>
    private void Reply(long code, params object[] pairs)
    {
        var reply = new Dictionary<string, object> {{"code", code}};
        for (var i = 0; i < pairs.Length; i += 2) reply[(string) pairs[i]] = pairs[i + 1];
        _replies.Enqueue(reply);
    }

    private static List<object> Branches(params long[] ids)
    {
        var list = new List<object>();
        foreach (var id in ids)
            list.Add(new Dictionary<string, object> {{"branch_id", id}, {"branch_name", "B" + id}});
        return list;
    }

    private static Dictionary<string, object> ClockIn(int type = 0)
    {
        // punch_type "0" is the clock-in that can be confirmed later; ClockIn(1) builds another
        // type.
        return new Dictionary<string, object> {{"punch_type", type.ToString()}, {"idm", "0A0B"}};
    }

    private static long Code(Dictionary<string, object> res)
    {
        // Convert.ToInt64 reads the code whether it is stored as long or as int.
        return Convert.ToInt64(res["code"]);
    }

    [Fact]
    public void BranchChoiceCancelledNotOfferedOrAskedTwiceEndsThePunch()
    {
        var session = new PunchRequestSession(() => _now);

        Reply(20, "branches", Branches(1, 2));
        Assert.Equal((long) PunchingResult.Failed, Code(session.Execute(ClockIn(), Send, (n, b) => null)));
        Assert.Single(_sent);

        Reply(20, "branches", Branches(1, 2));
        // Branch 3 is not among the offered 1 and 2, so the session ends the punch without sending
        // again.
        Assert.Equal((long) PunchingResult.InvalidRequest, Code(session.Execute(ClockIn(), Send, (n, b) => 3)));
        Assert.Equal(2, _sent.Count);

        Reply(20, "branches", Branches(1, 2));
        Reply(20, "branches", Branches(1, 2));
        Assert.Equal((long) PunchingResult.InvalidRequest, Code(session.Execute(ClockIn(), Send, (n, b) => 2)));
        // The resend carries branch 2, and a second branch question on the same punch is not
        // answered again.
        Assert.Equal(2, _sent[3]["branch_id"]);
        Assert.Equal(4, _sent.Count);
    }

    [Fact]
    public void ConfirmResendsTheHeldClockInWithItsBranchOnce()
    {
        var session = new PunchRequestSession(() => _now);
        var request = ClockIn();
        Reply(20, "branches", Branches(1, 2));
        Reply(0, "employee_id", 7L, "confirmation_token", "t");
        Assert.Equal(0, Code(session.Execute(request, Send, (n, b) => 2)));
        // The branch is added to a copy; the caller's request dictionary is left as it was.
        Assert.False(request.ContainsKey("branch_id"));

        Reply(6);
        Assert.Equal(6, Code(session.Confirm(7, Send)));
        var confirm = _sent[2];
        // The confirmation resends the held clock-in as punch type 4, with the employee ID and
        // confirmation token from the reply and the branch chosen earlier.
        Assert.Equal(4, confirm["punch_type"]);
        Assert.Equal(7, confirm["employee_id"]);
        Assert.Equal("t", confirm["confirmation_token"]);
        Assert.Equal(2, confirm["branch_id"]);
        Assert.Equal("0A0B", confirm["idm"]);

        // The held request is dropped after one use; the second Confirm is refused without sending
        // anything.
        Assert.Equal((long) PunchingResult.InvalidRequest, Code(session.Confirm(7, Send)));
        Assert.Equal(3, _sent.Count);
    }

    [Fact]
    public void NothingIsConfirmedForAnotherPunchEmployeeOrAfterFiveMinutes()
    {
        var session = new PunchRequestSession(() => _now);

        Reply(0, "employee_id", 7L);
        session.Execute(ClockIn(1), Send, null);
        // Type 1 is not a held kind of punch, so there is nothing to confirm.
        Assert.Equal((long) PunchingResult.InvalidRequest, Code(session.Confirm(7, Send)));

        Reply(0, "employee_id", 7L);
        session.Execute(ClockIn(), Send, null);
        Assert.Equal((long) PunchingResult.InvalidRequest, Code(session.Confirm(8, Send)));
        // A Confirm for the wrong employee also drops the hold, so the right employee is refused
        // afterward.
        Assert.Equal((long) PunchingResult.InvalidRequest, Code(session.Confirm(7, Send)));

        Reply(0, "employee_id", 7L);
        session.Execute(ClockIn(), Send, null);
        _now = _now.AddMinutes(5);
        // Exactly five minutes after the punch is already too late.
        Assert.Equal((long) PunchingResult.InvalidRequest, Code(session.Confirm(7, Send)));

        // Only the three Execute calls reached Send; no Confirm in this test sent anything.
        Assert.Equal(3, _sent.Count);
    }
}
