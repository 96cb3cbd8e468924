/*
 * Runs Server.Main in this process on a long-running task and drives it through a HelloPrx made
 * from a separate client communicator, judging the server by what it prints. Console output and
 * errors are captured once for the class in one synchronized StringWriter; each test remembers how
 * long that text was when it began, so only later output counts. connect starts the server and
 * retries checkedCast until the server answers, and most tests end by calling shutdown on it.
 */
using System;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Demo;
using Xunit;

// Starts Server.Main on a background thread, as the program runs it, and calls it through HelloPrx.
public class ServerTests : IDisposable
{
    private const string proxy = "hello:tcp -h localhost -p 10000";
    private static readonly StringWriter output = new StringWriter();
    private readonly Ice.Communicator client = Ice.Util.initialize();
    /// <summary>
    /// Length of the captured text when this test's instance is built; xUnit builds one per test,
    /// so output of earlier tests is cut off by printedSinceStart.
    /// </summary>
    private readonly int mark = printed().Length;
    private Task<int> server;

    static ServerTests()
    {
        Console.SetOut(TextWriter.Synchronized(output));
        // Errors go into the same capture, so a report written to standard error is found as well.
        Console.SetError(Console.Out);
    }

    public void Dispose()
    {
        client.destroy();
    }

    private static string printed()
    {
        lock(Console.Out)
        {
            return output.ToString();
        }
    }

    // What the server printed since the test began, once it shows text or after ten seconds.
    private string printedSinceStart(string text = "")
    {
        // At most 100 waits of 100 ms, about ten seconds; with the default empty text the check
        // passes at once and nothing is awaited.
        for(int i = 0; i < 100 && !printed().Substring(mark).Contains(text); ++i)
        {
            Thread.Sleep(100);
        }
        return printed().Substring(mark);
    }

    private static Task<int> startServer(params string[] args)
    {
        return Task.Factory.StartNew(() => Server.Main(args), TaskCreationOptions.LongRunning);
    }

    private HelloPrxHelper connect()
    {
        server = startServer();
        for(int i = 0; ; ++i)
        {
            try
            {
                // The cast to HelloPrxHelper gives callers access to getDelegate__.
                return (HelloPrxHelper)HelloPrxHelper.checkedCast(client.stringToProxy(proxy));
            }
            catch(Ice.LocalException) when (i < 100)
            {
                Thread.Sleep(100);
            }
        }
    }

    [Fact]
    public void serverAnswersSayHelloAndShutdown()
    {
        HelloPrx hello = connect();
        hello.sayHello(0);
        hello.sayHello(10);
        // Splitting on the greeting counts it: two greetings give three pieces, so 3 - 1 = 2; the
        // text is read at once, so the calls must have returned after printing.
        Assert.Equal(2, printedSinceStart().Split("Hello World!").Length - 1);
        hello.shutdown();
        Assert.Contains("Shutting down...", printedSinceStart());
        // Once the server has shut down, a further call fails with a local exception.
        Assert.ThrowsAny<Ice.LocalException>(() => hello.sayHello(0));
        // Main must return within ten seconds, with exit code 0.
        Assert.True(server.Wait(10000));
        Assert.Equal(0, server.Result);
    }

    [Fact]
    public void serverRefusesExtraArguments()
    {
        startServer("extra");
        Assert.Contains("too many arguments", printedSinceStart("too many arguments"));
    }

    [Fact]
    public void castFailsForMissingFacetOrIdentity()
    {
        HelloPrx hello = connect();
        // A facet the server lacks gives null, while an unknown identity below throws
        // ObjectNotExistException.
        Assert.Null(HelloPrxHelper.checkedCast(hello, "nofacet"));
        Assert.Throws<Ice.ObjectNotExistException>(
            () => HelloPrxHelper.checkedCast(client.stringToProxy("nobody:tcp -h localhost -p 10000")));
        hello.shutdown();
    }

    [Fact]
    public void beginSayHelloReturnsAtOnceThenCallsBack()
    {
        HelloPrx hello = connect();
        object cookie = new object();
        object calledWith = null;
        ManualResetEventSlim called = new ManualResetEventSlim();
        Ice.AsyncResult r = hello.begin_sayHello(300, result =>
        {
            calledWith = result.AsyncState;
            called.Set();
        }, cookie);
        // Read at once, so begin_sayHello must have returned before the server printed its
        // greeting.
        Assert.DoesNotContain("Hello World!", printedSinceStart());
        Assert.True(called.Wait(10000));
        hello.end_sayHello(r);
        // The callback must receive the cookie passed to begin_sayHello as its AsyncState.
        Assert.Same(cookie, calledWith);
        Assert.Contains("Hello World!", printedSinceStart());
        hello.shutdown();
    }

    [Fact]
    public void proxyInServerProcessCallsServantDirectly()
    {
        // The client communicator has no adapter at this endpoint, so it gets the delegate that
        // sends over TCP; the server's own communicator, reached through Ice.Application, is
        // expected to get the direct one.
        Assert.IsType<HelloDelM_>(connect().getDelegate__(false));
        HelloPrxHelper hello = (HelloPrxHelper)HelloPrxHelper.uncheckedCast(
            Ice.Application.communicator().stringToProxy(proxy));
        Assert.IsType<HelloDelD_>(hello.getDelegate__(false));
        hello.sayHello(0);
        Assert.Contains("Hello World!", printedSinceStart());
        hello.shutdown();
        Assert.Contains("Shutting down...", printedSinceStart());
    }
}
