/*
 * Checks that CardUtil.ReadIDm reports reader trouble as FelicaException: a reader file holding no
 * IDm gives ReadFailed, and a FELICA_READER path that does not exist gives ReaderConnectionFailed.
 */
using System;
using FelicaTest;
using Xunit;

public class CardUtilTests
{
    [Fact]
    public void ReaderFailuresBecomeFelicaErrors()
    {
        using (var env = new StandIn())
        {
            env.Card(null);
            Assert.Equal(FelicaError.ReadFailed, Assert.Throws<FelicaException>(() => CardUtil.ReadIDm()).Error);
            Environment.SetEnvironmentVariable("FELICA_READER", env.Dir + "/none");
            Assert.Equal(FelicaError.ReaderConnectionFailed, Assert.Throws<FelicaException>(() => CardUtil.ReadIDm()).Error);
        }
    }
}
