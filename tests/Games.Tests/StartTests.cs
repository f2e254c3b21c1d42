/*
 * Runs the whole host from a reset against queued console lines, then checks that table loading
 * has finished, that a known parameter row exists, that the tree dump reached the output and that
 * the game center exists.
 */
using System.Collections.Concurrent;
using System.IO;
using UnityEngine;
using Xunit;

public class StartTests
{
    [Fact]
    public void HostBootsLoadsTablesShowsTreeAndQuits()
    {
        Game.Reset();
        BlockingCollection<string> lines = new BlockingCollection<string>();
        lines.Add("show");
        lines.Add("quit");
        StringWriter output = new StringWriter();
        Program.Run(lines, output, false);

        Assert.Equal(0, ConfigMng.Instance.Pendings);
        Assert.NotNull(ConfigMng.Instance.GetParaRef(829));
        Assert.Contains("UIRoot", output.ToString());
        Assert.NotNull(GameCenter.instance);
    }
}
