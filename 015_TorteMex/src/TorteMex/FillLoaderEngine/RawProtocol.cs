using System;
using TorteMex.Utility.Threading;

namespace TorteMex.FillLoaderEngine
{
	/// <summary>
	/// Raw pass-through protocol: transport events go to the status client and client calls go to
	/// the transport without framing. Each _A method queues its synchronous twin on m_asyncCaller,
	/// and a private AsyncInput overload unpacks the arguments in the order they were packed.
	/// </summary>
	public class RawProtocol : IFillProtocol, IDisposable, ITransportStatus
	{
		protected AsyncCaller			m_asyncCaller;			// the ASynchronous Invocation Test Bed
		protected IFillTransport		m_fillTransport;		// the transport engine
		protected IProtocolStatus		m_statusClient;			// the resposnse handler

		/// <summary>Constructor for the RawProtocol.</summary>
		/// <param name="transportToUse">The transport object this protocol 
		/// will use for communications.</param>
		public RawProtocol(IFillTransport transportToUse)
		{
			// initilize the async caller
			m_asyncCaller = new AsyncCaller("CRawProtocol", new AsyncCaller.FatalityDel(ReportFatality));

			// store a local reference to the transport
			m_fillTransport = transportToUse;
			// Registers this object for the transport's callbacks; the transport must not be null.
			m_fillTransport.StatusClient = this;
		}

		#region ITransportStatus Members (CRawProtocol)

		/// <summary>The IFillTransport object that this protocol instance is 
		/// using to communicate.</summary>
		public void TransportNotReady(EngineInitFailure reason, string infoText)
		{
			// pass the message back up to the client of the protocol.
			m_statusClient.ProtocolNotReady_A(reason, infoText);
		}

		/// <summary>The IFillTransport object that this protocol instance is 
		/// using to communicate.  This method is an asynchronous handler.</summary>
		public void TransportNotReady_A(EngineInitFailure reason, string infoText)
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.TransportNotReady);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[] {reason, infoText}));
		}

		private void TransportNotReady(AsyncInput ai)
		{
			TransportNotReady((EngineInitFailure)ai[0], (string)ai[1]);
		}

		/// <summary>The IFillTransport is informing us that data has been 
		/// received from a remote entity.</summary>
		public void ReceivedData(Byte[] dataIn, Int32 dataLength)
		{
			// we need to copy the bits, because we don't know what the 
			// IFillTransport is going to do with it.
			Byte[] tmpIn = new Byte[dataLength];
			// Throws if dataLength exceeds either buffer or is negative; a length of zero yields
			// an empty copy.
			Array.Copy(dataIn, tmpIn, dataLength);

			// Notify out client, if we have one:
			if (m_statusClient != null)
				m_statusClient.ReceivedData(tmpIn, dataLength);
		}

		/// <summary>The IFillTransport is informing us that data has been 
		/// received from a remote entity.  This method is an asynchronous
		/// handler.</summary>
		public void ReceivedData_A(Byte[] dataIn, Int32 dataLength)
		{
			// The copy is taken before queuing so the transport can reuse its buffer while the
			// call waits; the handler copies once more when it runs.
			Byte[] tmpIn = new Byte[dataLength];
			Array.Copy(dataIn, tmpIn, dataLength);
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(ReceivedData);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[] {tmpIn, dataLength}));
		}

		private void ReceivedData(AsyncInput ai)
		{
			ReceivedData((Byte[])ai[0], (Int32)ai[1]);
		}

		/// <summary>The IFillTransport has completed initialization and if ready 
		/// to send and receive data.</summary>
		public void TransportReady(string strRemoteAddr)
		{
			// pass the message back up to the client of the protocol.
			if (m_statusClient != null)
				m_statusClient.ProtocolReady();
		}

		/// <summary>The IFillTransport has completed initialization and if ready 
		/// to send and receive data.  This method is an asynchronous handler.</summary>
		public void TransportReady_A(string strRemoteAddr)
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.TransportReady);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[] {strRemoteAddr}));
		}

		private void TransportReady(AsyncInput ai)
		{
			TransportReady((string)ai[0]);
		}

		/// <summary>The IFillTransport has completed shutdown.</summary>
		public void ShutdownComplete()
		{
			// pass the message back up to the client of the protocol.
			if (m_statusClient != null)
				m_statusClient.ShutdownComplete_A();
		}

		/// <summary>The IFillTransport has completed shutdown.  
		/// This method is an asynchronous handler.</summary>
		public void ShutdownComplete_A()
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(ShutdownComplete);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
		}

		private void ShutdownComplete(AsyncInput ai)
		{
			ShutdownComplete();
		}

		/// <summary>The IFillTransport has encountered an unrecoverable 
		/// exception.</summary>
		/// <param name="infoText">A description of the error.</param>
		public void FatalError(string infoText)
		{
			// pass the message back up to the client of the protocol.
			if (m_statusClient != null)
				m_statusClient.FatalError_A(infoText);
			if (m_fillTransport != null)
				m_fillTransport.Close();
		}

		/// <summary>The IFillTransport has encountered an unrecoverable 
		/// exception.  This method is an asynchronous handler.</summary>
		/// <param name="infoText">A description of the error.</param>
		public void FatalError_A(string infoText)
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(this.FatalError);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[] {infoText}));
		}

		private void FatalError(AsyncInput ai)
		{
			FatalError((string)ai[0]);
		}

		#endregion

		#region IFillProtocol Members (CRawProtocol)

		public IProtocolStatus StatusClient
		{
			get { return m_statusClient; }
			set { m_statusClient = value; }
		}

		public ProtocolType Protocol
		{
			get { return ProtocolType.Raw; }
		}


		/// <summary>Gets a reference to the transport object linked to 
		/// this protocol.</summary>
		public IFillTransport XPort
		{
			get { return m_fillTransport; }
		}


		/// <summary>Returns the timeout in ms for this particular protocol and 
		/// communication transport.</summary>
		public Int64 GetAdjustedTimeout(Int32 initialTimeout)
		{
			return m_fillTransport.GetAdjustedTimeout(initialTimeout);
		}


		/// <summary>Sends a chunk of data to the remote host.  
		/// Data chunks are limited to 1 MByte in size.</summary>
		/// <param name="dataToSend">The collection of bytes to send to the 
		/// host.  While max capacity is 1Mb, each transpor may have its own 
		/// recommended packet size.</param>
		/// <param name="dataLength">The length of the data buffer.</param>
		public void Send(Byte[] dataToSend, Int32 dataLength)
		{
			ProtocolSendResult result = ProtocolSendResult.SUCCESS;
			string statusText = "Success";
			try
			{
				m_fillTransport.Write(dataToSend, dataLength);
			}
			catch(Exception e)
			{
				result = ProtocolSendResult.FAILURE;
				statusText = e.Message;
			}
			m_statusClient.SendComplete(result, statusText);
		}

		/// <summary>Sends a chunk of data to the remote host.  
		/// Data chunks are limited to 1 MByte in size.  This method 
		/// is an asynchronous handler.</summary>
		/// <param name="dataToSend">The collection of bytes to send to the 
		/// host.  While max capacity is 1Mb, each transpor may have its own 
		/// recommended packet size.</param>
		/// <param name="dataLength">The length of the data buffer.</param>
		public void Send_A(Byte[] dataToSend, Int32 dataLength)
		{
			// The buffer is queued by reference, not copied, so the caller must leave it unchanged
			// until the send runs.
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Send);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput(new object[] {dataToSend, dataLength}));
		}

		private void Send(AsyncInput ai)
		{
			Send((Byte[])ai[0], (Int32)ai[1]);
		}

		/// <summary>
		/// Only starts the transport's asynchronous open; readiness arrives later through
		/// TransportReady or TransportNotReady.
		/// </summary>
		public void Initialize()
		{
				m_fillTransport.Open_A();
		}


		public void Initialize_A()
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Initialize);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
		}

		private void Initialize(AsyncInput ai)
		{
			Initialize();
		}


		/// <summary>Shuts down the protocol layer so that all communication 
		/// gracefully ceases.</summary>
		public void Shutdown()
		{
				m_fillTransport.Close_A();
		}


		/// <summary>Shuts down the protocol layer so that all communication 
		/// gracefully ceases.  This method is an asynchronous handler.</summary>
		public void Shutdown_A()
		{
			AsyncCaller.AsyncDel asyncDel = new AsyncCaller.AsyncDel(Shutdown);
			m_asyncCaller.AddInvocation(asyncDel, new AsyncInput());
		}

		private void Shutdown(AsyncInput ai)
		{
			Shutdown();
		}

		#endregion

		#region Fatality Reporting (CRawProtocol)

		/// <summary>Returns a fatality report to the response client via a pass-through.</summary>
		public void ReportFatality(string msg, string stack)
		{
			if (m_statusClient != null)
				m_statusClient.FatalError_A(msg);
		}

		#endregion

		#region IDispose Implementation (CRawProtocol)
		
		private bool disposed = false;

		public void Dispose() 
		{
			Dispose(true);
			System.GC.SuppressFinalize(this);
		}

		/// <summary>
		/// The disposed flag makes repeated calls harmless. Only the async caller is released; the
		/// transport is left to its owner, and later _A calls after disposal find m_asyncCaller
		/// null.
		/// </summary>
		protected virtual void Dispose(bool disposing) 
		{
			// Check to see if Dispose has already been called.
			if(!this.disposed) 
			{
				// Set the disposed flag to true.
				this.disposed = true;

				// remove all the sub objects.
				if (disposing && m_asyncCaller != null)
				{
					m_asyncCaller.Dispose();
					m_asyncCaller = null;
				}
			}
		}

		#endregion
	}
}
