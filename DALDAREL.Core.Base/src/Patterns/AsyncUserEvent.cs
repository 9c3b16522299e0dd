/*
 * Sends an AbstractUserEventArg asynchronously to handlers registered per user. _userHandlers maps
 * a user name to that user's handlers keyed by string. The three Notify methods reach the current
 * user only, every user but the current one, or all users, matching the NotfyType values. Each
 * handler starts through BeginInvoke on a private delegate that wraps InvokeHandler, so the
 * notifying thread does not wait for it. Every Notify method holds _rwLock as a reader for its
 * whole walk, so changes to _userHandlers need the writer lock to keep these walks consistent.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using DALDAREL.Core.Base.ServiceApi;
using DALDAREL.Core.Base.Utilities;

namespace DALDAREL.Core.Base.Patterns
{
    public class AsyncUserEvent {
 
        private readonly Dictionary<string, Dictionary<string, AsyncUserEvent.EventHandler>> _userHandlers = new Dictionary<string, Dictionary<string, AsyncUserEvent.EventHandler>>();
        private readonly ReaderWriterLock _rwLock = new ReaderWriterLock();

        private void NotifyCurrentUser(AbstractUserEventArg args) {
            // The current user is read on the calling thread, before any handler clears the
            // context on its own thread.
            string currentUser = UserContext.GetUserOfCurrentContext();
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try {
                // A user with no entry gets no notification; the finally block still releases the
                // lock.
                if (!_userHandlers.ContainsKey(currentUser)) return;
                Dictionary<String, EventHandler> handlers = _userHandlers[currentUser];
                foreach (KeyValuePair<string, EventHandler> objHandler in handlers) {
                    EventHandler objCaller = objHandler.Value; //Get the EventHandler object

                    //Asynchronously invoke each of the subscriber's method
                    try {
                        var objAsyncEventInvoker = new AsyncEventInvoker(InvokeHandler);
                        AsyncCallback objCallback = EventInvokeResults;
                        // BeginInvoke runs InvokeHandler on a thread-pool thread and returns at
                        // once. The same args instance goes to every handler, so handlers may see
                        // it at the same time.
                        objAsyncEventInvoker.BeginInvoke(objCaller, args, objCallback, null);
                    }
                    catch (Exception exc) {
						// Only a failure to start the call arrives here; an exception thrown by
						// the handler itself stays inside the asynchronous call.
						Utilities.ReportUtility.Report(new AsyncUserEventException(Patterns.AsyncUserEventException.ExceptionType.InvokeFailed, null, exc));
                    }
                }
            }
            finally  {
                _rwLock.ReleaseReaderLock();
            }

        }

        private void NotifyOtherUsers(AbstractUserEventArg args) {
            string currentUser = UserContext.GetUserOfCurrentContext();
            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try {
                foreach (var o in _userHandlers) {
                    var user = o.Key;
                    // Users are compared by string equality; the current user's handlers are
                    // skipped and every other user's run.
                    if (currentUser != user) {
                        Dictionary<String, EventHandler> handlers = o.Value;
                        foreach (KeyValuePair<string, EventHandler> objHandler in handlers) {
                            EventHandler objCaller = objHandler.Value; //Get the EventHandler object

                            //Asynchronously invoke each of the subscriber's method
                            try {
                                var objAsyncEventInvoker = new AsyncEventInvoker(InvokeHandler);
                                AsyncCallback objCallback = EventInvokeResults;
                                objAsyncEventInvoker.BeginInvoke(objCaller, args, objCallback, null);
                            }
                            catch (Exception exc) {
								Utilities.ReportUtility.Report(new AsyncUserEventException(Patterns.AsyncUserEventException.ExceptionType.InvokeFailed, exc));
                            }
                        }
                    }
                }
            }
            finally {
                _rwLock.ReleaseReaderLock();
            }

        }

        private void NotifyAllUsers(AbstractUserEventArg args) {            

            _rwLock.AcquireReaderLock(Timeout.Infinite);
            try {
                foreach (var o in _userHandlers) {
                    var handlers = o.Value;
                    foreach (KeyValuePair<string, EventHandler> objHandler in handlers) {
                        EventHandler objCaller = objHandler.Value; //Get the EventHandler object

                        //Asynchronously invoke each of the subscriber's method
                        try {
                            var objAsyncEventInvoker = new AsyncEventInvoker(InvokeHandler);
                            AsyncCallback objCallback = EventInvokeResults;
                            objAsyncEventInvoker.BeginInvoke(objCaller, args, objCallback, null);
                        }
                        catch (Exception exc) {
							Utilities.ReportUtility.Report(new AsyncUserEventException(Patterns.AsyncUserEventException.ExceptionType.InvokeFailed, exc));
                        }
                    }
                }
            }
            finally {
                _rwLock.ReleaseReaderLock();
            }

        }

        
        /// <summary>
        /// Runs on the worker thread; when ClearContext is set, UserContext is cleared there before
        /// the handler is called.
        /// </summary>
        private void InvokeHandler(EventHandler handler, AbstractUserEventArg arg) {
            if (arg.ClearContext)
                UserContext.Clear();
            handler.Invoke(arg);
        }

        /// <summary>
        /// Completion callback for each asynchronous call; it reads nothing from the result.
        /// </summary>
        private void EventInvokeResults(IAsyncResult result) {
        }

        // Delegate used to invoke method asynchornously
        private delegate void AsyncEventInvoker(EventHandler handler, AbstractUserEventArg arg);

        //Define the signature of the event handler method
        public delegate void EventHandler(AbstractUserEventArg args);
        
        
    }
}
