/*
 * Servant for Hello: sayHello sleeps for delay milliseconds when delay is positive and then prints
 * a greeting, while shutdown prints a notice and shuts down the adapter's communicator.
 */
using System;
using System.Threading;

public class HelloI : Demo.HelloDisp_
{
    public override void sayHello(int delay, Ice.Current current)
    {
        if(delay > 0)
        {
            Thread.Sleep(delay);
        }
        Console.Out.WriteLine("Hello World!");
    }

    public override void shutdown(Ice.Current current)
    {
        Console.Out.WriteLine("Shutting down...");
        current.adapter.getCommunicator().shutdown();
    }
}
