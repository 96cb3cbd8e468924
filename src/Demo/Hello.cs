/*
 * Declares the contract of a remote Hello object with two operations: sayHello, which takes an
 * integer delay, and shutdown. Each operation appears in three forms: without a Current, with the
 * Ice.Current of a dispatch, and with a request context dictionary on the delegate side. Hello
 * joins the first two forms for servants. The two callback delegates are the typed completion
 * signatures for asynchronous calls.
 */
#pragma warning disable 1591

namespace Demo
{
    using Ice;
    using IceInternal;

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_Hello_sayHello();

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public delegate void Callback_Hello_shutdown();

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HelloOperationsNC_
    {
        void sayHello(int delay);

        void shutdown();
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HelloOperations_
    {
        void sayHello(int delay, Ice.Current current__);

        void shutdown(Ice.Current current__);
    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface Hello : Ice.Object, HelloOperations_, HelloOperationsNC_
    {
    }

    /// <summary>
    /// Implemented by HelloDelM_ for remote requests and by HelloDelD_ for direct servant calls.
    /// The proxy's retry loops cast the delegate they obtain to this type.
    /// </summary>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HelloDel_ : Ice.ObjectDel_
    {
        void sayHello(int delay, System.Collections.Generic.Dictionary<string, string> context__);

        void shutdown(System.Collections.Generic.Dictionary<string, string> context__);
    }
}
