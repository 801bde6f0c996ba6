using System;

namespace CodeLoaderUI
{
    /// <summary>
    /// This Delegate allows the EnableControlsDelegate method to enable 
    /// cross-thread method calls. In other words, it allows one thread
    /// to call a method on a different thread.
    /// </summary>
    delegate void EnableControlsDelegate(bool en);
}
