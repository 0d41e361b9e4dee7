/*
 * Invokes each subscriber of a delegate separately and chooses how to deliver the call. It posts
 * to the current SynchronizationContext if one exists, uses BeginInvoke when the target is a
 * control on another thread, or calls directly otherwise. An exception from one subscriber is
 * swallowed so the rest still run.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.Reflection;

namespace DeviceCtrlLibrary
{
    public class EventManager
    {
        /// <summary>
        /// When args is non-null and its length differs from the delegate's parameter count, it
        /// returns without calling anything. Calls through Post or BeginInvoke are asynchronous, so
        /// this method may return before those handlers run.
        /// </summary>
        public static void RaiseEvent(Delegate eventDelegate, object[] args)
        {
            if (eventDelegate != null)
            {
                MethodInfo method = eventDelegate.Method;

                if (method != null &&
                    args != null &&
                    method.GetParameters().Length != args.Length)
                {
                    return;
                }

                Delegate[] sinks = eventDelegate.GetInvocationList();

                if (sinks != null && sinks.Length > 0)
                {
                    SynchronizationContext context;
                    Control control;
                    SendOrPostCallback invoke = null;

                    foreach (Delegate sink in sinks)
                    {
                        invoke = null;

                        try
                        {
                            if (sink != null)
                            {

                                // This is the raising thread's context, so when one exists every
                                // handler is posted to that context, not to the subscriber's own
                                // thread.
                                context = SynchronizationContext.Current;

                                if (context != null)
                                {
                                    if (invoke == null)
                                    {
                                        // The lambda captures this iteration's sink; the args
                                        // array travels as Post's state object and is cast back
                                        // here.
                                        invoke = new SendOrPostCallback((a) =>
                                            {
                                                sink.DynamicInvoke(a as object[]);
                                            });
                                    }
                                    context.Post(invoke, args);
                                }
                                else if (sink.Target is Control)
                                {
                                    control = sink.Target as Control;

                                    if (control != null)
                                    {
                                        if (control.InvokeRequired)
                                        {
                                            control.BeginInvoke(sink, args);
                                        }
                                        else
                                        {
                                            sink.DynamicInvoke(args);
                                        }
                                    }
                                }
                                else
                                {
                                    sink.DynamicInvoke(args);
                                }
                            }
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                }
            }
        }
    }
}
