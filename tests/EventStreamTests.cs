/*
 * Checks that EventStream.Write calls each StreamWriteEvent handler once, in subscription order,
 * passing the written text in textin.
 */
using System.Collections.Generic;
using Xunit;

public class EventStreamTests
{
    [Fact]
    public void WriteReachesEverySubscriber()
    {
        var stream = new EventStream.EventStream();
        var seen = new List<string>();
        stream.StreamWriteEvent += (s, e) => seen.Add("a:" + e.textin);
        stream.StreamWriteEvent += (s, e) => seen.Add("b:" + e.textin);
        stream.Write("hello");
        Assert.Equal(new[] { "a:hello", "b:hello" }, seen);
    }
}
