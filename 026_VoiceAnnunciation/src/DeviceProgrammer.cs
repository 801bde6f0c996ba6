using System;

namespace VoiceAnnunciation
{
    /// <summary>
    /// Encapsulates all utilities used to program a device.
    /// </summary>
    public sealed class DeviceProgrammer : IDisposable
    {
        #region Members
        private VAProgrammingEngine m_devProgEngine;
        private StatusForm m_devStatus;

        #endregion

        #region Constructors
        /// <summary>
        /// Leaves both the engine and Status null until ProgEngine is set.
        /// </summary>
        public DeviceProgrammer()
        {
        }

        public DeviceProgrammer(VAProgrammingEngine eng)
        {
            m_devProgEngine = eng;
            // The status form gets the same engine. Both this object and the form dispose it, so
            // engine Dispose is reached twice and must tolerate repeated calls.
            m_devStatus = new StatusForm(m_devProgEngine);
        }
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the VAProgrammingEngine which is a high level engine that encapsulates
        /// all the low level engines used to prepare a radio for programming. Setting the
        /// engine also sets a StatusForm property
        /// </summary>
        public VAProgrammingEngine ProgEngine
        {
            get { return m_devProgEngine; }
            set 
            { 
                m_devProgEngine = value;
                // Each assignment builds a new status form for the new engine. The previous engine
                // and form are not disposed here.
                m_devStatus = new StatusForm(m_devProgEngine);
            }
        }

        /// <summary>
        /// Gets the StatusForm that displays the progress of the file transfers and
        /// button automation. The StatusForm is automatically initialized with the 
        /// setting of an VAProgrammingEngine
        /// </summary>
        public StatusForm Status
        {
            get { return m_devStatus; }
        }
        #endregion

        #region IDisposable Members
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        #endregion

        #region Private Methods
        bool disposed = false;

        private void Dispose(bool disposing)
        {
            // Process only if mananged and unmanaged resources have
            // not been disposed.
            if (!disposed)
            {
                // Set before cleanup so a second Dispose call does nothing.
                disposed = true;
                //We only have Managed resources to clean up.
                if (disposing)
                {
                    // The engine is disposed before the form, and the form's own Dispose then
                    // reaches the same engine again.
                    if (m_devProgEngine != null)
                    {
                        m_devProgEngine.Dispose();
                        m_devProgEngine = null;
                    }

                    if (m_devStatus != null)
                    {
                        m_devStatus.Dispose();
                        m_devStatus = null;
                    }
                }
            }
        }

        #endregion

    }
}
