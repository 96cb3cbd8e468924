using Demo;

//
// Calls the server's hello object: sayHello with each argument as its delay, or shutdown for "shutdown".
//
public class Client
{
    public static int Main(string[] args)
    {
        Ice.Communicator communicator = Ice.Util.initialize();
        try
        {
            HelloPrx hello = HelloPrxHelper.checkedCast(communicator.stringToProxy("hello:tcp -h localhost -p 10000"));
            foreach(string arg in args)
            {
                if(arg == "shutdown")
                {
                    hello.shutdown();
                }
                else
                {
                    hello.sayHello(int.Parse(arg));
                }
            }
            return 0;
        }
        finally
        {
            communicator.destroy();
        }
    }
}
