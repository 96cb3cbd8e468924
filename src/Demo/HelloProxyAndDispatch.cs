/*
 * Provides the client proxy, the two invocation delegates and the server-side dispatch base class
 * for Hello on top of the Ice runtime. A caller gets a HelloPrx from checkedCast, uncheckedCast or
 * read__. Each synchronous call loops, asking the base class for a delegate, which is either
 * HelloDelM_ (marshals the delay into an Outgoing request) or HelloDelD_ (calls a servant through
 * IceInternal.Direct). The begin_ methods build an OnewayOutgoingAsync, write the arguments and
 * send, and the end_ methods hand the result back to the base class by operation name. On the
 * server, HelloDisp_.dispatch__ maps the operation name to a static handler that reads the
 * arguments and calls the abstract servant method.
 */
#pragma warning disable 1591

namespace Demo
{
    using Ice;
    using IceInternal;

    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HelloPrxHelper : Ice.ObjectPrxHelperBase, HelloPrx
    {
        #region Synchronous operations

        /// <summary>
        /// Marks the context as not explicit, so the null stays null here; only the
        /// explicit-context path below replaces a null.
        /// </summary>
        public void sayHello(int delay)
        {
            sayHello(delay, null, false);
        }

        /// <summary>
        /// The private overload turns a null context__ into emptyContext_, so callers of this form
        /// never send a null context.
        /// </summary>
        public void sayHello(int delay, System.Collections.Generic.Dictionary<string, string> context__)
        {
            sayHello(delay, context__, true);
        }

        /// <summary>
        /// Each pass of the loop fetches a delegate with getDelegate__(false), casts it and invokes
        /// the operation, returning on success. Because the loop exits only by return or by an
        /// exception, a handler call that returns normally means another attempt. cnt__ is passed
        /// by reference so that handleException__ sees the attempt count across passes.
        /// </summary>
        private void sayHello(int delay, System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    delBase__ = getDelegate__(false);
                    // Both HelloDelM_ and HelloDelD_, which the two create methods below return,
                    // implement HelloDel_.
                    HelloDel_ del__ = (HelloDel_)delBase__;
                    del__.sayHello(delay, context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    // LocalExceptionWrapper is caught before Ice.LocalException. HelloDelM_
                    // creates it for failures while decoding a reply, and HelloDelD_ hands
                    // non-system exceptions to LocalExceptionWrapper.throwWrapper.
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    // The shared cnt__ counter and the true flag go to the base class, which
                    // either returns for another pass or throws out of the loop.
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        public void shutdown()
        {
            shutdown(null, false);
        }

        public void shutdown(System.Collections.Generic.Dictionary<string, string> context__)
        {
            shutdown(context__, true);
        }

        /// <summary>
        /// Same retry structure and context handling as sayHello, except that no argument is passed
        /// to the delegate.
        /// </summary>
        private void shutdown(System.Collections.Generic.Dictionary<string, string> context__, bool explicitContext__)
        {
            if(explicitContext__ && context__ == null)
            {
                context__ = Ice.ObjectPrxHelperBase.emptyContext_;
            }
            int cnt__ = 0;
            while(true)
            {
                Ice.ObjectDel_ delBase__ = null;
                try
                {
                    delBase__ = getDelegate__(false);
                    HelloDel_ del__ = (HelloDel_)delBase__;
                    del__.shutdown(context__);
                    return;
                }
                catch(IceInternal.LocalExceptionWrapper ex__)
                {
                    handleExceptionWrapper__(delBase__, ex__);
                }
                catch(Ice.LocalException ex__)
                {
                    handleException__(delBase__, ex__, true, ref cnt__);
                }
            }
        }

        #endregion

        #region Asynchronous operations

        /// <summary>
        /// The four public begin_sayHello overloads differ only in whether the context is explicit
        /// and whether an untyped AsyncCallback with a cookie is attached. Each forwards to the
        /// private overload, which returns one typed result object in every case.
        /// </summary>
        public Ice.AsyncResult<Callback_Hello_sayHello> begin_sayHello(int delay)
        {
            return begin_sayHello(delay, null, false, null, null);
        }

        public Ice.AsyncResult<Callback_Hello_sayHello> begin_sayHello(int delay, System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_sayHello(delay, ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_sayHello(int delay, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_sayHello(delay, null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_sayHello(int delay, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_sayHello(delay, ctx__, true, cb__, cookie__);
        }
        /// <summary>
        /// The same name labels the outgoing request, the result object and the end__ call in
        /// end_sayHello, so these must agree.
        /// </summary>
        private const string __sayHello_name = "sayHello";

        /// <summary>
        /// Passes r__ and the operation name to the base class end__. r__ is expected to come from
        /// begin_sayHello on a HelloPrx.
        /// </summary>
        public void end_sayHello(Ice.AsyncResult r__)
        {
            end__(r__, __sayHello_name);
        }

        /// <summary>
        /// The result object is created before any marshaling, with sayHello_completed__ as the way
        /// to run a typed callback. Any local failure while preparing, writing or sending can then
        /// be stored on it through exceptionAsync__ instead of being thrown. The delay is written
        /// as one 32-bit integer, and endWriteEncaps then closes the encapsulation that prepare__
        /// opened.
        /// </summary>
        private Ice.AsyncResult<Callback_Hello_sayHello> begin_sayHello(int delay, System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            IceInternal.OnewayOutgoingAsync<Callback_Hello_sayHello> result__ = new IceInternal.OnewayOutgoingAsync<Callback_Hello_sayHello>(this, __sayHello_name, sayHello_completed__, cookie__);
            // The untyped callback is registered only when the caller supplies one.
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                // explicitContext__ tells prepare__ whether ctx__ came from the caller, which
                // matches the handling in the synchronous path.
                result__.prepare__(__sayHello_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.writeInt(delay);
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                // Because the error goes onto the result, begin_sayHello returns normally even
                // when the request could not be prepared or sent.
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Runs the typed completion delegate and ignores a null one. The delegate takes no
        /// arguments because sayHello returns nothing.
        /// </summary>
        private void sayHello_completed__(Callback_Hello_sayHello cb__)
        {
            if(cb__ != null)
            {
                cb__();
            }
        }

        public Ice.AsyncResult<Callback_Hello_shutdown> begin_shutdown()
        {
            return begin_shutdown(null, false, null, null);
        }

        public Ice.AsyncResult<Callback_Hello_shutdown> begin_shutdown(System.Collections.Generic.Dictionary<string, string> ctx__)
        {
            return begin_shutdown(ctx__, true, null, null);
        }

        public Ice.AsyncResult begin_shutdown(Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_shutdown(null, false, cb__, cookie__);
        }

        public Ice.AsyncResult begin_shutdown(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__)
        {
            return begin_shutdown(ctx__, true, cb__, cookie__);
        }
        private const string __shutdown_name = "shutdown";

        public void end_shutdown(Ice.AsyncResult r__)
        {
            end__(r__, __shutdown_name);
        }

        /// <summary>
        /// Follows the same flow as begin_sayHello, but shutdown has no parameters, so the
        /// encapsulation is closed empty right after prepare__.
        /// </summary>
        private Ice.AsyncResult<Callback_Hello_shutdown> begin_shutdown(System.Collections.Generic.Dictionary<string, string> ctx__, bool explicitContext__, Ice.AsyncCallback cb__, object cookie__)
        {
            IceInternal.OnewayOutgoingAsync<Callback_Hello_shutdown> result__ = new IceInternal.OnewayOutgoingAsync<Callback_Hello_shutdown>(this, __shutdown_name, shutdown_completed__, cookie__);
            if(cb__ != null)
            {
                result__.whenCompletedWithAsyncCallback(cb__);
            }
            try
            {
                result__.prepare__(__shutdown_name, Ice.OperationMode.Normal, ctx__, explicitContext__);
                IceInternal.BasicStream os__ = result__.ostr__;
                os__.endWriteEncaps();
                result__.send__(true);
            }
            catch(Ice.LocalException ex__)
            {
                result__.exceptionAsync__(ex__);
            }
            return result__;
        }

        /// <summary>
        /// Typed completion for shutdown; a null delegate is skipped.
        /// </summary>
        private void shutdown_completed__(Callback_Hello_shutdown cb__)
        {
            if(cb__ != null)
            {
                cb__();
            }
        }
        #endregion

        /// <summary>
        /// Returns null for a null b. If b already implements HelloPrx it is returned as is;
        /// otherwise the target is asked with ice_isA whether it supports ::Demo::Hello, and if it
        /// does, b is copied into a new HelloPrxHelper. If the target is not a Hello, d stays null
        /// and null is returned.
        /// </summary>
        public static new HelloPrx checkedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HelloPrx d = b as HelloPrx;
            if(d == null && b.ice_isA(ice_staticId()))
            {
                HelloPrxHelper h = new HelloPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Same as the overload above, but ctx is sent with the ice_isA request.
        /// </summary>
        public static new HelloPrx checkedCast(Ice.ObjectPrx b, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            HelloPrx d = b as HelloPrx;
            if(d == null && b.ice_isA(ice_staticId(), ctx))
            {
                HelloPrxHelper h = new HelloPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Switches to facet f before checking, so the existing-HelloPrx shortcut is not used and
        /// ice_isA is called for every non-null b. A FacetNotExistException yields null, while
        /// other exceptions propagate to the caller.
        /// </summary>
        public static new HelloPrx checkedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId()))
                {
                    HelloPrxHelper h = new HelloPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        public static new HelloPrx checkedCast(Ice.ObjectPrx b, string f, System.Collections.Generic.Dictionary<string, string> ctx)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            try
            {
                if(bb.ice_isA(ice_staticId(), ctx))
                {
                    HelloPrxHelper h = new HelloPrxHelper();
                    h.copyFrom__(bb);
                    return h;
                }
            }
            catch(Ice.FacetNotExistException)
            {
            }
            return null;
        }

        /// <summary>
        /// Makes no remote check. It reuses b when b is already a HelloPrx and otherwise copies it
        /// into a new helper.
        /// </summary>
        public static new HelloPrx uncheckedCast(Ice.ObjectPrx b)
        {
            if(b == null)
            {
                return null;
            }
            HelloPrx d = b as HelloPrx;
            if(d == null)
            {
                HelloPrxHelper h = new HelloPrxHelper();
                h.copyFrom__(b);
                d = h;
            }
            return d;
        }

        /// <summary>
        /// Unlike the single-argument form, this always builds a new proxy on facet f, even when b
        /// is already a HelloPrx.
        /// </summary>
        public static new HelloPrx uncheckedCast(Ice.ObjectPrx b, string f)
        {
            if(b == null)
            {
                return null;
            }
            Ice.ObjectPrx bb = b.ice_facet(f);
            HelloPrxHelper h = new HelloPrxHelper();
            h.copyFrom__(bb);
            return h;
        }

        /// <summary>
        /// ids__[0] is the id of this interface; index 1 holds the base ::Ice::Object.
        /// </summary>
        public static new string ice_staticId()
        {
            return ids__[0];
        }

        /// <summary>
        /// Supplies the remote delegate, which marshals requests through its handler__.
        /// </summary>
        protected override Ice.ObjectDelM_ createDelegateM__()
        {
            return new HelloDelM_();
        }

        /// <summary>
        /// Supplies the delegate that calls a servant through IceInternal.Direct instead of
        /// marshaling a request.
        /// </summary>
        protected override Ice.ObjectDelD_ createDelegateD__()
        {
            return new HelloDelD_();
        }

        public static void write__(IceInternal.BasicStream os__, HelloPrx v__)
        {
            os__.writeProxy(v__);
        }

        /// <summary>
        /// Reads a generic proxy and rewraps it without checking its type. A null proxy on the
        /// stream yields null rather than an empty helper.
        /// </summary>
        public static HelloPrx read__(IceInternal.BasicStream is__)
        {
            Ice.ObjectPrx proxy = is__.readProxy();
            if(proxy != null)
            {
                HelloPrxHelper result = new HelloPrxHelper();
                result.copyFrom__(proxy);
                return result;
            }
            return null;
        }

        /// <summary>
        /// Kept in ordinal order with the most derived id first, because ice_staticId reads index
        /// 0.
        /// </summary>
        public static readonly string[] ids__ = new string[]
            {
                "::Demo::Hello",
                "::Ice::Object"
            };

    }

    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public interface HelloPrx : Ice.ObjectPrx
    {
        void sayHello(int delay);

        void sayHello(int delay, System.Collections.Generic.Dictionary<string, string> context__);

        Ice.AsyncResult<Callback_Hello_sayHello> begin_sayHello(int delay);

        Ice.AsyncResult<Callback_Hello_sayHello> begin_sayHello(int delay, System.Collections.Generic.Dictionary<string, string> ctx__);

        Ice.AsyncResult begin_sayHello(int delay, Ice.AsyncCallback cb__, object cookie__);

        Ice.AsyncResult begin_sayHello(int delay, System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

        void end_sayHello(Ice.AsyncResult r__);

        void shutdown();

        void shutdown(System.Collections.Generic.Dictionary<string, string> context__);

        Ice.AsyncResult<Callback_Hello_shutdown> begin_shutdown();

        Ice.AsyncResult<Callback_Hello_shutdown> begin_shutdown(System.Collections.Generic.Dictionary<string, string> ctx__);

        Ice.AsyncResult begin_shutdown(Ice.AsyncCallback cb__, object cookie__);

        Ice.AsyncResult begin_shutdown(System.Collections.Generic.Dictionary<string, string> ctx__, Ice.AsyncCallback cb__, object cookie__);

        void end_shutdown(Ice.AsyncResult r__);
    }

    /// <summary>
    /// For each operation this obtains an Outgoing for the name and context from handler__, writes
    /// any arguments, invokes and decodes the reply. The finally block hands the Outgoing back to
    /// handler__ on every path.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HelloDelM_ : Ice.ObjectDelM_, HelloDel_
    {
        public void sayHello(int delay, System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("sayHello", Ice.OperationMode.Normal, context__);
            try
            {
                try
                {
                    IceInternal.BasicStream os__ = outgoing__.ostr();
                    os__.writeInt(delay);
                }
                catch(Ice.LocalException ex__)
                {
                    // A local exception raised while writing delay is passed to outgoing__.abort
                    // instead of reaching the catch handlers further out in this method.
                    outgoing__.abort(ex__);
                }
                // When ok__ is false, throwUserException raises the user exception carried by the
                // reply. Since sayHello declares no exceptions, that exception is converted into
                // an UnknownUserException that keeps the original name and the inner exception.
                bool ok__ = outgoing__.invoke();
                // An empty input stream has no reply body to decode, so the whole decoding block
                // is skipped.
                if(!outgoing__.istr().isEmpty())
                {
                    try
                    {
                        if(!ok__)
                        {
                            try
                            {
                                outgoing__.throwUserException();
                            }
                            catch(Ice.UserException ex)
                            {
                                throw new Ice.UnknownUserException(ex.ice_name(), ex);
                            }
                        }
                        // A successful reply for a void operation is an empty encapsulation, which
                        // is consumed here.
                        outgoing__.istr().skipEmptyEncaps();
                    }
                    catch(Ice.LocalException ex__)
                    {
                        // Decoding errors are wrapped with false, so the proxy's retry loop
                        // receives them in its LocalExceptionWrapper handler rather than in its
                        // LocalException handler.
                        throw new IceInternal.LocalExceptionWrapper(ex__, false);
                    }
                }
            }
            finally
            {
                // Also runs when invoke or the decoding throws, so the Outgoing is returned to
                // handler__ even on failure.
                handler__.reclaimOutgoing(outgoing__);
            }
        }

        /// <summary>
        /// Same request cycle as sayHello, but nothing is written before invoke because shutdown
        /// has no parameters.
        /// </summary>
        public void shutdown(System.Collections.Generic.Dictionary<string, string> context__)
        {
            IceInternal.Outgoing outgoing__ = handler__.getOutgoing("shutdown", Ice.OperationMode.Normal, context__);
            try
            {
                bool ok__ = outgoing__.invoke();
                if(!outgoing__.istr().isEmpty())
                {
                    try
                    {
                        if(!ok__)
                        {
                            try
                            {
                                outgoing__.throwUserException();
                            }
                            catch(Ice.UserException ex)
                            {
                                throw new Ice.UnknownUserException(ex.ice_name(), ex);
                            }
                        }
                        outgoing__.istr().skipEmptyEncaps();
                    }
                    catch(Ice.LocalException ex__)
                    {
                        throw new IceInternal.LocalExceptionWrapper(ex__, false);
                    }
                }
            }
            finally
            {
                handler__.reclaimOutgoing(outgoing__);
            }
        }
    }

    /// <summary>
    /// Builds an Ice.Current for the operation and wraps the servant call in a RunDelegate.
    /// IceInternal.Direct then runs it through the servant's collocDispatch__.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public sealed class HelloDelD_ : Ice.ObjectDelD_, HelloDel_
    {
        public void sayHello(int delay, System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "sayHello", Ice.OperationMode.Normal, context__);
            // The delegate captures delay and current__. A servant that is not a Demo.Hello is
            // reported as OperationNotExistException, using the identity, facet and operation from
            // current__.
            IceInternal.Direct.RunDelegate _direct = delegate(Ice.Object obj__)
            {
                Demo.Hello servant__ = null;
                try
                {
                    servant__ = (Demo.Hello)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                servant__.sayHello(delay, current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct in__ = null;
            try
            {
                in__ = new IceInternal.Direct(current__, _direct);

                try
                {
                    // The delegate can only return DispatchOK, so any other status breaks that
                    // rule; Debug.Assert reports it only in debug builds.
                    Ice.DispatchStatus status__ = in__.servant().collocDispatch__(in__);
                    System.Diagnostics.Debug.Assert(status__ == Ice.DispatchStatus.DispatchOK);
                }
                finally
                {
                    // destroy runs even when the servant or the dispatch throws.
                    in__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                // Ice.SystemException passes through unchanged. Every other exception, including
                // one thrown by the servant's own code, goes to
                // LocalExceptionWrapper.throwWrapper.
                throw;
            }
            catch(System.Exception ex)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
        }

        /// <summary>
        /// Same direct-call path as sayHello, but the delegate calls servant__.shutdown with only
        /// current__.
        /// </summary>
        public void shutdown(System.Collections.Generic.Dictionary<string, string> context__)
        {
            Ice.Current current__ = new Ice.Current();
            initCurrent__(ref current__, "shutdown", Ice.OperationMode.Normal, context__);
            IceInternal.Direct.RunDelegate _direct = delegate(Ice.Object obj__)
            {
                Demo.Hello servant__ = null;
                try
                {
                    servant__ = (Demo.Hello)obj__;
                }
                catch(System.InvalidCastException)
                {
                    throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
                }
                servant__.shutdown(current__);
                return Ice.DispatchStatus.DispatchOK;
            };
            IceInternal.Direct in__ = null;
            try
            {
                in__ = new IceInternal.Direct(current__, _direct);
    
                try
                {
                    Ice.DispatchStatus status__ = in__.servant().collocDispatch__(in__);
                    System.Diagnostics.Debug.Assert(status__ == Ice.DispatchStatus.DispatchOK);
                }
                finally
                {
                    in__.destroy();
                }
            }
            catch(Ice.SystemException)
            {
                throw;
            }
            catch(System.Exception ex)
            {
                IceInternal.LocalExceptionWrapper.throwWrapper(ex);
            }
        }
    }

    /// <summary>
    /// Servants derive from this class and override the two abstract methods. dispatch__ routes
    /// each incoming operation name to a static handler that reads the arguments and calls those
    /// methods.
    /// </summary>
    [System.Runtime.InteropServices.ComVisible(false)]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("slice2cs", "3.4.2")]
    public abstract class HelloDisp_ : Ice.ObjectImpl, Hello
    {
        public abstract void sayHello(int delay, Ice.Current current__);

        /// <summary>
        /// Local overload that passes defaultCurrent in place of the context of a real dispatch.
        /// </summary>
        public void sayHello(int delay)
        {
            sayHello(delay, Ice.ObjectImpl.defaultCurrent);
        }

        public abstract void shutdown(Ice.Current current__);

        public void shutdown()
        {
            shutdown(Ice.ObjectImpl.defaultCurrent);
        }

        #region Slice operations

        #region Slice type-related members

        /// <summary>
        /// Hides the inherited ids__. The array must stay in ordinal order for the binary search in
        /// ice_isA, and index 0 must stay this type's id.
        /// </summary>
        public static new readonly string[] ids__ =
            {
                "::Demo::Hello",
                "::Ice::Object"
            };

        /// <summary>
        /// For example, "::Ice::Object" is found at index 1 and gives true, while an unknown id
        /// gets a negative index from BinarySearch and gives false.
        /// </summary>
        public override bool ice_isA(string s)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override bool ice_isA(string s, Ice.Current current__)
        {
            return System.Array.BinarySearch(ids__, s, IceUtilInternal.StringUtil.OrdinalStringComparer) >= 0;
        }

        public override string[] ice_ids()
        {
            return ids__;
        }

        public override string[] ice_ids(Ice.Current current__)
        {
            return ids__;
        }

        public override string ice_id()
        {
            return ids__[0];
        }

        public override string ice_id(Ice.Current current__)
        {
            return ids__[0];
        }

        public static new string ice_staticId()
        {
            return ids__[0];
        }
        #endregion

        #region Operation dispatch

        /// <summary>
        /// Reads delay from inside the request encapsulation, then calls the servant with the same
        /// current__.
        /// </summary>
        public static Ice.DispatchStatus sayHello___(Hello obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            // checkMode__ compares the declared Normal mode with the mode the caller sent, before
            // any argument is read.
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            istr__.startReadEncaps();
            int delay = istr__.readInt();
            istr__.endReadEncaps();
            obj__.sayHello(delay, current__);
            return Ice.DispatchStatus.DispatchOK;
        }

        public static Ice.DispatchStatus shutdown___(Hello obj__, IceInternal.Incoming inS__, Ice.Current current__)
        {
            checkMode__(Ice.OperationMode.Normal, current__.mode);
            IceInternal.BasicStream istr__ = inS__.istr();
            // shutdown has no parameters, so its empty encapsulation is skipped instead of being
            // read.
            istr__.skipEmptyEncaps();
            obj__.shutdown(current__);
            return Ice.DispatchStatus.DispatchOK;
        }

        /// <summary>
        /// Operation names in ordinal order. Their positions are the case labels in dispatch__, so
        /// adding a name means keeping this list sorted and renumbering the switch.
        /// </summary>
        private static string[] all__ =
            {
                "ice_id",
                "ice_ids",
                "ice_isA",
                "ice_ping",
                "sayHello",
                "shutdown"
            };

        /// <summary>
        /// Finds current__.operation by binary search. For example, "sayHello" is at index 4 and
        /// goes to sayHello___, while "ice_ping" is at index 3 and goes to the base class handler.
        /// A name not in all__ gets a negative index and an OperationNotExistException.
        /// </summary>
        public override Ice.DispatchStatus dispatch__(IceInternal.Incoming inS__, Ice.Current current__)
        {
            int pos = System.Array.BinarySearch(all__, current__.operation, IceUtilInternal.StringUtil.OrdinalStringComparer);
            if(pos < 0)
            {
                throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
            }

            switch(pos)
            {
                case 0:
                {
                    return Ice.ObjectImpl.ice_id___(this, inS__, current__);
                }
                case 1:
                {
                    return Ice.ObjectImpl.ice_ids___(this, inS__, current__);
                }
                case 2:
                {
                    return Ice.ObjectImpl.ice_isA___(this, inS__, current__);
                }
                case 3:
                {
                    return Ice.ObjectImpl.ice_ping___(this, inS__, current__);
                }
                case 4:
                {
                    return sayHello___(this, inS__, current__);
                }
                case 5:
                {
                    return shutdown___(this, inS__, current__);
                }
            }

            // Reached only if all__ has a position with no matching case. Debug builds assert, and
            // release builds still throw OperationNotExistException.
            System.Diagnostics.Debug.Assert(false);
            throw new Ice.OperationNotExistException(current__.id, current__.facet, current__.operation);
        }

        #endregion

        #region Marshaling support

        /// <summary>
        /// Writes the type id and an empty slice, because Hello has no data members, and then lets
        /// the base class write its own part.
        /// </summary>
        public override void write__(IceInternal.BasicStream os__)
        {
            os__.writeTypeId(ice_staticId());
            os__.startWriteSlice();
            os__.endWriteSlice();
            base.write__(os__);
        }

        /// <summary>
        /// rid__ says whether this type's id still has to be read from the stream. The base call
        /// passes true so that its own id is read.
        /// </summary>
        public override void read__(IceInternal.BasicStream is__, bool rid__)
        {
            if(rid__)
            {
                is__.readTypeId();
            }
            is__.startReadSlice();
            is__.endReadSlice();
            base.read__(is__, true);
        }

        /// <summary>
        /// The Ice.OutputStream and Ice.InputStream overloads are not supported for this type, and
        /// both throw MarshalException with this reason.
        /// </summary>
        public override void write__(Ice.OutputStream outS__)
        {
            Ice.MarshalException ex = new Ice.MarshalException();
            ex.reason = "type Demo::Hello was not generated with stream support";
            throw ex;
        }

        public override void read__(Ice.InputStream inS__, bool rid__)
        {
            Ice.MarshalException ex = new Ice.MarshalException();
            ex.reason = "type Demo::Hello was not generated with stream support";
            throw ex;
        }

        #endregion
        #endregion
    }
}
