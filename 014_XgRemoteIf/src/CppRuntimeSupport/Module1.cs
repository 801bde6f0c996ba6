/*
 * Keeps a process-wide stack of EventHandler delegates and runs them when the current AppDomain
 * unloads or the process exits. The static constructor creates the shared lock and the single
 * instance, whose private constructor subscribes one method to both DomainUnload and ProcessExit.
 * AddHandler pushes handlers and the unload method enumerates them under that same lock, so
 * registration and the run never overlap, and handlers run newest first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Security;
using System.Threading;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;

namespace CppRuntimeSupport {
  [global::System.Serializable]
  internal class OpenMPWithMultipleAppdomainsException : Exception {
    protected OpenMPWithMultipleAppdomainsException( global::System.Runtime.Serialization.SerializationInfo info, global::System.Runtime.Serialization.StreamingContext context ) : base( info, context ) { }
    public OpenMPWithMultipleAppdomainsException() { }

  }

  internal class ModuleUninitializer : global::System.Collections.Stack {

    [global::System.Security.SecuritySafeCritical]
    internal void AddHandler(EventHandler handler) {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try {
        // Passing lockTaken by reference lets the finally block release the lock only if it was
        // actually acquired.
        Monitor.Enter(@lock, ref lockTaken);
        // Prepares the handler ahead of time so it can later be called from the unload method.
        RuntimeHelpers.PrepareDelegate(handler);
        this.Push(handler);
      } finally {
        if (lockTaken) Monitor.Exit(@lock);
      }
    }

    static internal ModuleUninitializer _ModuleUninitializer;

    static object @lock;

    [global::System.Security.SecurityCritical]
    static ModuleUninitializer() {
      @lock = new object();
      _ModuleUninitializer = new ModuleUninitializer();
    }

    [global::System.Security.SecuritySafeCritical]
    private ModuleUninitializer() {
      EventHandler handler = new EventHandler(SingletonDomainUnload);
      System.AppDomain.CurrentDomain.DomainUnload += handler;
      System.AppDomain.CurrentDomain.ProcessExit += handler;
    }

    [PrePrepareMethod]
    [global::System.Security.SecurityCritical]
    private void SingletonDomainUnload(object source, EventArgs arguments) {
      bool lockTaken = false;
      RuntimeHelpers.PrepareConstrainedRegions();
      try {
        Monitor.Enter(@lock, ref lockTaken);
        foreach(EventHandler handler in this)
          handler( source, arguments );
      } finally {
        if (lockTaken) Monitor.Exit(@lock);
      }
    }
  }
}
