/*
 * Server entry point: Ice.Application runs with config.server, and run rejects any arguments,
 * creates the "Hello" adapter, registers a HelloI under identity "hello", activates the adapter
 * and blocks until the communicator shuts down, for example through the shutdown operation.
 */
using System;
using Demo;

public class Server
{	
    private class App : Ice.Application
    {
        public override int run(string[] args)
        {
            if(args.Length > 0)
            {
                Console.Error.WriteLine(appName() + ": too many arguments");
                return 1;
            }

            Ice.ObjectAdapter adapter = communicator().createObjectAdapter("Hello");
            adapter.add(new HelloI(), communicator().stringToIdentity("hello"));
            adapter.activate();
            communicator().waitForShutdown();
            return 0;
        }
    }

    public static int Main(string[] args)
    {
        App app = new App();
	return app.main(args,"config.server");
    }
}
