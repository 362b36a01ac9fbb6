/*
 * Checks that every string resource exists in Japanese, English and Simplified Chinese, and that
 * the punch result window returns by itself when shown on a UI thread.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Threading;
using FelicaTest;
using FelicaTest.Properties;
using Xunit;

public class ScreenTests
{
    [Fact]
    public void EveryTextIsInEachOfTheThreeLanguages()
    {
        // Every string property of Resources is read once under each culture; equal values in
        // different languages would mean a fallback text.
        var names = typeof(Resources).GetProperties().Where(p => p.PropertyType == typeof(string)).Select(p => p.Name).ToList();
        var sets = new[] {"ja-JP", "en", "zh-CN"}.Select(c => {
            Thread.CurrentThread.CurrentUICulture = new CultureInfo(c);
            return names.Select(n => (string) typeof(Resources).GetProperty(n).GetValue(null)).ToList();
        }).ToList();
        // The thread's UI culture is reset so that later tests on this thread do not run in the
        // last culture read.
        Thread.CurrentThread.CurrentUICulture = CultureInfo.InvariantCulture;

        Assert.DoesNotContain(null, sets.SelectMany(s => s));
        for (var i = 0; i < names.Count; i++)
            Assert.Equal(3, sets.Select(s => s[i]).Distinct().Count());
    }

    [Fact]
    public void TheResultWindowClosesByItself()
    {
        var shown = false;
        StandIn.OnUiThread(() => {
            // If Show waited for a user, OnUiThread's 20-second join would fail before shown is
            // checked.
            PunchResultForm.Show("Ann", Resources.CARD_PUNCH_IN, GlobalColors.PunchIn, GlobalColors.PunchInBG);
            shown = true;
        });
        Assert.True(shown);
    }
}
