/*
 * Drives PunchSystem end to end against the StandIn server seeded from StandIn.Seed, so every
 * name, password, card IDm and shift flag used here comes from that seed. The tests cover login at
 * start, the saved permanent login, punching by card and by password, the off-shift confirmation,
 * the server's branch question, card registration with its one-use password check, and logout. Two
 * tests open the registration forms on a UI thread of their own. PunchSystem keeps its token,
 * features and SelectBranch in static state, so each test either logs in through StandIn.LoggedIn
 * or resets what it sets.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using FelicaTest;
using Xunit;

public class PunchJobTests
{
    [Fact]
    public void LoginAtStartTakesTheServersTokenAndRejectsWrongInput()
    {
        using (new StandIn())
        {
            // B9 is not a branch code in the seed, so the server reports the kiosk as not
            // registered before the password is even compared.
            Assert.Equal(LaunchResult.NotRegistered, PunchSystem.Launch("C1", "B9", "k@x", "k"));
            Assert.Equal(LaunchResult.AuthenticationFailed, PunchSystem.Launch("C1", "B1", "k@x", "wrong"));
            Assert.Equal(LaunchResult.Success, PunchSystem.Launch("C1", "B1", "k@x", "k"));
            // Only the successful launch is checked for a token; the failed attempts before it
            // must not block a later success.
            Assert.NotEqual("", PunchSystem.Token);
        }
    }

    [Fact]
    public void PermanentLoginIsSavedAndLaterStartsLogInWithIt()
    {
        // A new, random XDG_CONFIG_HOME is set before anything is saved, and the config.txt check
        // at the end expects the saved token under ApplicationData.ApplicationDataPath.
        Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
        using (new StandIn())
        {
            string token, renewed;
            Assert.Equal(LaunchResult.Success, PunchSystem.LaunchPermanent("C1", "B1", "k@x", "k", out token));
            PersistentKVS.SetString("permanent_token", token);
            // CleanUp empties the session token, as LogoutEndsTheSession shows, so a token present
            // after the next step can only come from the permanent-token login.
            PunchSystem.CleanUp();

            string saved;
            Assert.True(PersistentKVS.TryGetString("permanent_token", out saved));
            Assert.Equal(LaunchResult.Success, PunchSystem.LaunchByPermanentToken(saved, out renewed));
            Assert.NotEqual("", PunchSystem.Token);
            // The server hands back a new permanent token on each relogin, so the renewed one must
            // differ from the one saved.
            Assert.NotEqual(token, renewed);
            Assert.Contains(token, File.ReadAllText(Path.Combine(ApplicationData.ApplicationDataPath, "config.txt")));

            // The relogin spent the first token.
            string none;
            Assert.Equal(LaunchResult.TokenInvalid, PunchSystem.LaunchByPermanentToken(token, out none));
            Assert.Null(none);
        }
    }

    [Fact]
    public void CardPunchesClockInRestsAndClockOut()
    {
        // LoggedIn returns the same StandIn, so the using block still disposes the server and its
        // folder.
        using (var env = new StandIn().LoggedIn())
        {
            string name;
            int id;
            // 0A0B is Ann's card in the seed; ReadIDm reads it back from the reader file on each
            // call below.
            env.Card("0A0B");
            Assert.Equal(PunchingResult.PunchInSucceeded, PunchSystem.PunchInByIDm(CardUtil.ReadIDm(), out name, out id));
            Assert.Equal("Ann", name);
            Assert.Equal(1, id);
            Assert.Equal(PunchingResult.AlreadyPunchedIn, PunchSystem.PunchInByIDm(CardUtil.ReadIDm(), out name, out id));
            Assert.Equal(PunchingResult.RestStartSucceeded, PunchSystem.RestStartByIDm(CardUtil.ReadIDm(), out name));
            // A punch-out is refused while a rest is open; it only succeeds after the rest has
            // ended.
            Assert.Equal(PunchingResult.CannotPunchOutWhileResting, PunchSystem.PunchOutByIDm(CardUtil.ReadIDm(), out name));
            Assert.Equal(PunchingResult.RestEndSucceeded, PunchSystem.RestEndByIDm(CardUtil.ReadIDm(), out name));
            // The seed allows one rest per day, so the second rest start is refused with
            // TooManyRests.
            Assert.Equal(PunchingResult.TooManyRests, PunchSystem.RestStartByIDm(CardUtil.ReadIDm(), out name));
            Assert.Equal(PunchingResult.PunchOutSucceeded, PunchSystem.PunchOutByIDm(CardUtil.ReadIDm(), out name));
            // FFFF belongs to no employee in the seed.
            env.Card("FFFF");
            Assert.Equal(PunchingResult.NotRegistered, PunchSystem.PunchOutByIDm(CardUtil.ReadIDm(), out name));
        }
    }

    [Fact]
    public void PasswordPunchesByMailOrEmployeeId()
    {
        using (new StandIn().LoggedIn())
        {
            string name;
            int id;
            // Password punches identify the employee either by mail or by employee ID as text:
            // "ann@x" and "1" both name Ann.
            Assert.Equal(PunchingResult.PunchInSucceeded, PunchSystem.PunchInByPassword("ann@x", "a", out name, out id));
            Assert.Equal(PunchingResult.RestStartSucceeded, PunchSystem.RestStartByPassword("1", "a", out name));
            Assert.Equal(PunchingResult.RestEndSucceeded, PunchSystem.RestEndByPassword("ann@x", "a", out name));
            Assert.Equal(PunchingResult.PunchOutSucceeded, PunchSystem.PunchOutByPassword("ann@x", "a", out name));
            Assert.Equal("Ann", name);
            Assert.Equal(PunchingResult.AuthenticationFailed, PunchSystem.PunchOutByPassword("ann@x", "x", out name));
            // Dan has no password in the seed, and an empty password still does not log him in.
            Assert.Equal(PunchingResult.AuthenticationFailed, PunchSystem.PunchInByPassword("dan@x", "", out name, out id));
        }
    }

    [Fact]
    public void OffShiftClockInIsConfirmedOnceThenForced()
    {
        using (new StandIn().LoggedIn())
        {
            string name;
            int id;
            // Bob has no shift today, so the clock-in stops with NoShift but still returns his ID,
            // which ForcePunchIn needs to go ahead.
            Assert.Equal(PunchingResult.NoShift, PunchSystem.PunchInByPassword("bob@x", "b", out name, out id));
            Assert.Equal(2, id);
            Assert.Equal(PunchingResult.NonShiftPunchInSucceeded, PunchSystem.ForcePunchIn(id, out name));
            Assert.Equal("Bob", name);
            // The off-shift confirmation can be used only once; a second forced clock-in is an
            // invalid request.
            Assert.Equal(PunchingResult.InvalidRequest, PunchSystem.ForcePunchIn(id, out name));
            Assert.Equal(PunchingResult.AlreadyPunchedIn, PunchSystem.PunchInByPassword("bob@x", "b", out name, out id));
        }
    }

    [Fact]
    public void TheChosenBranchIsSentWhenTheServerAsksForIt()
    {
        using (var env = new StandIn().LoggedIn())
        {
            string asked = null;
            IList<PunchBranch> offered = null;
            // Cid works at both branches, so the server asks which one; returning branches[1].Id
            // picks branch 2, named Second.
            PunchSystem.SelectBranch = (employee, branches) => {
                asked = employee;
                offered = branches;
                return branches[1].Id;
            };
            try
            {
                string name;
                int id;
                env.Card("0C0D");
                Assert.Equal(PunchingResult.PunchInSucceeded, PunchSystem.PunchInByIDm(CardUtil.ReadIDm(), out name, out id));
                Assert.Equal("Cid", asked);
                Assert.Equal(new[] {"First", "Second"}, offered.Select(b => b.Name));

                // A selector that returns null cancels the choice, and the punch ends as Failed.
                PunchSystem.SelectBranch = (employee, branches) => null;
                Assert.Equal(PunchingResult.Failed, PunchSystem.PunchOutByIDm(CardUtil.ReadIDm(), out name));
            }
            finally
            {
                // SelectBranch is static, so it is cleared here to keep it from reaching later
                // tests.
                PunchSystem.SelectBranch = null;
            }
        }
    }

    [Fact]
    public void CardRegistrationFromTheListThenPunchWithTheNewCard()
    {
        using (var env = new StandIn().LoggedIn())
        {
            // Bob has no card in the seed, so the list shows him unregistered.
            var bob = PunchSystem.FetchRegistrationEmployeeList().Single(e => e.Name == "Bob");
            Assert.False(bob.IsRegistered);
            Assert.Equal(RegistrationAuthResult.AuthenticationFailed, PunchSystem.RegisterAuth(bob.EmployeeID, "x"));
            // Employee 4, Dan, has no password in the seed, so there is nothing to check against.
            Assert.Equal(RegistrationAuthResult.AuthInfoNotServed, PunchSystem.RegisterAuth(4, ""));
            Assert.Equal(RegistrationAuthResult.Success, PunchSystem.RegisterAuth(bob.EmployeeID, "b"));
            env.Card("0E0F");
            Assert.Equal(RegistrationResult.Success, PunchSystem.RegisterCard(bob.EmployeeID, CardUtil.ReadIDm()));
            Assert.True(PunchSystem.FetchRegistrationEmployeeList().Single(e => e.Name == "Bob").IsRegistered);

            string name;
            int id;
            // Bob's new card now finds him, and his missing shift still gives NoShift.
            Assert.Equal(PunchingResult.NoShift, PunchSystem.PunchInByIDm(CardUtil.ReadIDm(), out name, out id));
            Assert.Equal("Bob", name);

            // A card that another employee holds, then another card, as the form's retry sends it.
            Assert.Equal(RegistrationAuthResult.Success, PunchSystem.RegisterAuth(bob.EmployeeID, "b"));
            Assert.Equal(RegistrationResult.AlreadyUsed, PunchSystem.RegisterCard(bob.EmployeeID, "0A0B"));
            // The AlreadyUsed answer did not spend the confirmation: the next card is accepted
            // without another RegisterAuth.
            Assert.Equal(RegistrationResult.Success, PunchSystem.RegisterCard(bob.EmployeeID, "1E1F"));
        }
    }

    [Fact]
    public void NoToTheOverwriteQuestionGoesBackToThePasswordInput()
    {
        using (new StandIn().LoggedIn())
        {
            // Abort serves as a start value that the form never sets, so the assertion proves the
            // handler ran.
            var result = DialogResult.Abort;
            System.Drawing.Point before = default, after = default;
            StandIn.OnUiThread(() => {
                using (var form = new CardRegisterAuthForm(1, "Ann", true))
                using (var answer = new Timer {Interval = 100})
                {
                    // Answers No on each open YesNoBox; the timer is started before auth_btn is
                    // clicked, so it can tick while the click's handler is still running.
                    answer.Tick += (sender, args) => {
                        foreach (var box in Application.OpenForms.OfType<YesNoBox>().ToList())
                            ((Button) box.Controls.Find("no_btn", true)[0]).PerformClick();
                    };
                    form.Shown += (sender, args) => {
                        form.Controls.Find("pass_input", true)[0].Text = "a";
                        before = form.Location;
                        answer.Start();
                        ((Button) form.Controls.Find("auth_btn", true)[0]).PerformClick();
                        // DialogResult None and an unchanged Location show that the form stayed
                        // open at the password input after the No answer.
                        result = form.DialogResult;
                        after = form.Location;
                        // Closing the form ends ShowDialog, so OnUiThread's join can return within
                        // its 20 seconds.
                        form.Close();
                    };
                    form.ShowDialog();
                }
            });
            Assert.Equal(DialogResult.None, result);
            Assert.Equal(before, after);
        }
    }

    [Fact]
    public void AFailedRegistrationStaysInViewUntilItsCloseTimer()
    {
        // Abort again marks values the form never produced; this test needs no server because no
        // request is made.
        DialogResult atError = DialogResult.Abort, result = DialogResult.Abort;
        StandIn.OnUiThread(() => {
            using (var form = new CardRegistrationForm(2, "Bob"))
            {
                form.Shown += (sender, args) => {
                    // ExitWithError is private and is reached by reflection so that it can be
                    // called without a failing registration.
                    typeof(CardRegistrationForm).GetMethod("ExitWithError", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(form, null);
                    // Read right after the error: None means the form has not closed yet, while
                    // ShowDialog later returns No once its close timer fires.
                    atError = form.DialogResult;
                };
                result = form.ShowDialog();
            }
        });
        Assert.Equal(DialogResult.None, atError);
        Assert.Equal(DialogResult.No, result);
    }

    [Fact]
    public void RegistrationConfirmationIsUsedOnceAndOnlyForItsEmployee()
    {
        using (new StandIn().LoggedIn())
        {
            Assert.Equal(RegistrationAuthResult.Success, PunchSystem.RegisterAuth(2, "b"));
            // The confirmation was given for employee 2, so registering for employee 1 fails.
            Assert.Equal(RegistrationResult.Failed, PunchSystem.RegisterCard(1, "0E0F"));

            Assert.Equal(RegistrationAuthResult.Success, PunchSystem.RegisterAuth(2, "b"));
            Assert.Equal(RegistrationResult.Success, PunchSystem.RegisterCard(2, "0E0F"));
            // The second card fails because the confirmation was spent by the successful
            // registration just before.
            Assert.Equal(RegistrationResult.Failed, PunchSystem.RegisterCard(2, "1E1F"));
        }
    }

    [Fact]
    public void LogoutEndsTheSession()
    {
        using (var env = new StandIn().LoggedIn())
        {
            PunchSystem.CleanUp();
            Assert.Equal("", PunchSystem.Token);
            string name;
            int id;
            env.Card("0A0B");
            Assert.Equal(PunchingResult.Failed, PunchSystem.PunchInByIDm(CardUtil.ReadIDm(), out name, out id));
        }
    }

    [Fact]
    public void RestFeatureFollowsTheLoginReplysBreakType()
    {
        // The seed's break_type is changed from 1 to 0, which turns the rest feature off in the
        // login reply.
        using (new StandIn(StandIn.Seed.Replace(@"""break_type"": 1", @"""break_type"": 0")).LoggedIn())
            Assert.Equal(PunchSystemFeatures.None, PunchSystem.SupportedFeatures);
        using (new StandIn().LoggedIn())
            Assert.Equal(PunchSystemFeatures.Restable, PunchSystem.SupportedFeatures);
    }

    [Fact]
    public void AFailedLaunchKeepsTheTokenAndFeaturesOfTheLastLogin()
    {
        using (new StandIn().LoggedIn())
        {
            var token = PunchSystem.Token;
            string none;
            // Neither failure, by password or by an unknown permanent token, may clear the session
            // from the earlier login.
            Assert.Equal(LaunchResult.AuthenticationFailed, PunchSystem.Launch("C1", "B1", "k@x", "wrong"));
            Assert.Equal(LaunchResult.TokenInvalid, PunchSystem.LaunchByPermanentToken("unknown", out none));
            Assert.Equal(token, PunchSystem.Token);
            Assert.Equal(PunchSystemFeatures.Restable, PunchSystem.SupportedFeatures);
        }
    }
}
