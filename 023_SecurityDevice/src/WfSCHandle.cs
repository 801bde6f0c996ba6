using System;
using System.Threading;
using System.Collections;
using System.Runtime.InteropServices;

namespace SecurityDevice
{
	/// <summary>
	/// Summary description for WfScHandle.
	/// </summary>
	internal sealed class WfSCHandle : IDisposable
	{
		/// <summary>
		/// Holds one PC/SC context, the connected card handle and the Scwapi RPC handle. The status
		/// thread watches card presence and releases the context and RPC handle when the watch
		/// ends.
		/// </summary>
		private IntPtr				contextHandle_ = IntPtr.Zero;
		private IntPtr				cardHandle_ = IntPtr.Zero;
		private IntPtr				rpcHandle_ = IntPtr.Zero;
		/// <summary>
		/// state_ and exit_ are ints so Interlocked.Exchange can update them while the status
		/// thread reads them.
		/// </summary>
		private int					state_ = 0;	// 0 = disconnected 1 = connected
		private int					exit_ = 0;
		private Winscard.SCARD_READERSTATE		readerState_;
		private Thread				status_ = null;
		private ManualResetEvent	waitable_ = new ManualResetEvent(false);
		
		public bool IsConnected
		{
			get
			{
				// Yields before reading state_, which the status thread may change at any moment.
				Thread.Sleep(0);
				return (state_ == 1);
			}
		}
		public IntPtr RpcHandle
		{
			get
			{
				Thread.Sleep(0);
				// Callers that read the handle while disconnected get IntPtr.Zero, never a stale
				// handle.
				if (state_ != 1)
					return IntPtr.Zero;
				else
					return rpcHandle_;
			}
		}
		/// <summary>
		/// The first wait decides presence. waitable_ is set in both branches so the WaitOne in
		/// Connect always returns. The thread then releases the RPC handle and context itself.
		/// </summary>
		private void StatusThreadEntryPoint()
		{
			
			int				rv = Winscard.SCardGetStatusChange(contextHandle_, /*INFINITE*/Winscard.INFINITE, readerState_, 1);

			if (WinscardReturnCodes.IsSuccessfulReturnCode(rv) && Winscard.SCARD_READERSTATE.IsMaskSet(
                        (uint)Winscard.SCARD_READERSTATE.SCARD_STATE_PRESENT, readerState_.dwEventState))
			{
				// Mark the object as connected, awake the maain thread.
				Interlocked.Exchange(ref state_, 1);
				waitable_.Set();

				// loop in here till the card is removed or this call is cancelled
				do
				{
					// Copying the event state into the current state makes the next call block
					// until something changes, instead of returning at once.
					readerState_.dwCurrentState = readerState_.dwEventState;
					// Once exit_ is set, the thread skips the wait and treats the loop as
					// cancelled.
					rv = (exit_ == 0) ? Winscard.SCardGetStatusChange(contextHandle_, /*INFINITE*/Winscard.INFINITE, readerState_, 1) : (int)Winscard.WinscardReturnCode.SCARD_E_CANCELLED;
					if (!WinscardReturnCodes.IsSuccessfulReturnCode(rv))
						break;
				} while (Winscard.SCARD_READERSTATE.IsMaskSet(
                                (uint)Winscard.SCARD_READERSTATE.SCARD_STATE_PRESENT, readerState_.dwEventState));
			}
			else
			{
				waitable_.Set();
			}

			Interlocked.Exchange(ref state_, 0);

			// When Disconnect asked the thread to exit, it has already cancelled the context, so
			// the cancel here is only needed on the card-removal path.
			if (exit_ == 0)
				Winscard.SCardCancel(contextHandle_);

			Scwapi.hScwDetachFromCard(rpcHandle_);
		    Winscard.SCardReleaseContext(contextHandle_);

		}
		/// <summary>
		/// Returns a Winscard code. cardName must be non-null because its Length is read. The
		/// status thread is started only after SCardConnect and hScwAttachToCard both succeed.
		/// </summary>
		public int Connect(string cardName, bool showDialog)
		{
			int rv = (int)Winscard.WinscardReturnCode.SCARD_S_SUCCESS;

			lock(this)
			{
				if (!IsConnected)
				{	
				
					rv = Winscard.SCardEstablishContext((uint)
                        Winscard.SCARD_SCOPE_USER, 0, 0, out contextHandle_);

					if (WinscardReturnCodes.IsSuccessfulReturnCode(rv))
					{
                        Scarddlg.OPENCARDNAME ocn = new Scarddlg.OPENCARDNAME();
                       
						ocn.hSCardContext = contextHandle_;
						ocn.lpstrCardNames = cardName;
						// Adds one for the terminating null. For example, "Reader 1" (8 chars)
						// gives 9.
						ocn.nMaxCardNames = Convert.ToUInt32((cardName.Length + 1));
						ocn.dwFlags = (showDialog ? Scarddlg.OPENCARDNAME.SC_DLG_MINIMAL_UI : Scarddlg.OPENCARDNAME.SC_DLG_NO_UI);

						exit_ = 0;
						readerState_ = new Winscard.SCARD_READERSTATE();
						status_ = new Thread(new ThreadStart(this.StatusThreadEntryPoint));
						status_.Priority = ThreadPriority.Highest;
						// Reset must come before Start, or WaitOne could return on a signal left
						// over from an earlier thread.
						waitable_.Reset();
                       
                        rv = Winscard.SCardConnect(ocn.hSCardContext, ocn.lpstrCardNames, ocn.dwShareMode,
                            ocn.dwPreferredProtocols, out ocn.hCardHandle, out ocn.dwActiveProtocol);
                        
						if (WinscardReturnCodes.IsSuccessfulReturnCode(rv) && ocn.hCardHandle != IntPtr.Zero)
						{
							cardHandle_ = ocn.hCardHandle;
							readerState_.szReader = ocn.lpstrCardNames;
						
							if (ScwapiReturnCodes.IsSuccessfulReturnCode(Scwapi.hScwAttachToCard(cardHandle_, null, out rpcHandle_))
								&& (rpcHandle_ != IntPtr.Zero))
							{
								status_.Start();
								// Blocks until the status thread has finished its first presence
								// check and marked the object connected or not.
								waitable_.WaitOne(Timeout.Infinite, true);
							}
							else
							{
								Winscard.SCardReleaseContext(contextHandle_);
								// SCardConnect succeeded, but without an RPC handle the connection
								// is unusable, so the same code as the already-connected case is
								// returned.
								rv = unchecked((int)0x80100014);
							}
						}
						else
						{
							Winscard.SCardReleaseContext(contextHandle_);
						}
					}
				}
				else
				{
					rv = unchecked((int)0x80100014);
				}
			}
			return (rv);
		}
		/// <summary>
		/// exit_ is set before cancelling so the status loop does not start another wait. Join
		/// returns only after the thread has released its handles.
		/// </summary>
		public void Disconnect()
		{
			lock(this)
			{
				if (IsConnected)
				{
					Interlocked.Exchange(ref exit_, 1);
					Thread.Sleep(0);
					Winscard.SCardCancel(contextHandle_);
					status_.Join();
				}
			}
		}
		#region IDisposable
		public void Dispose()
		{
			// Implemented IDisposable a la docs
			Dispose(true);
			GC.SuppressFinalize(this); // Finalization is now unnecessary
		}
		private void Dispose(bool disposing)
		{
			// Disconnect runs on both paths. waitable_ is closed only when disposing is true.
			Disconnect();
			readerState_ = null;
			status_ = null;

			// Only if 'disposing' is true, it has a WaitHandle in it. Interrupting the
			// Winscard layer sometime causes an AccessViolation when we put 
			// GC.SuppressFinalize in it. So put it in its proper place 'Dispose'
			if (disposing) 
				waitable_.Close();
		}
		~WfSCHandle()
		{
			Dispose(false);
		}
		#endregion IDisposable

		
		/// <summary>
		/// Calls the dialog class to enable the user to select a card 
		/// and returns the name he selected.
		/// </summary>
		/// <param name="nameList">The list of cards to display
		/// in the dialog
		/// </param>
		internal string getCardName(System.Collections.ArrayList nameList )
		{
			// Stays empty when the dialog is cancelled or closed without Select.
			string CardName = string.Empty;

			// Show the Dialog with the readers Found including the TPM.
			SelectReaderDlg dlg = new SelectReaderDlg();

			dlg.m_strReaderlist = nameList;

			if (dlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
			{
				CardName = dlg.m_strSelectedReaderName;
			}
			
			return CardName;
		}
		/// <summary>
		/// Gets all the Card readers found.
		/// </summary>
		internal System.Collections.ArrayList getCardNames()
		{
			// Each call establishes a new context into contextHandle_, which ListReaders requires.
			// If that fails, the list comes back empty.
			lock(this)
			{
				System.Collections.ArrayList readersList = new System.Collections.ArrayList();

				int returnCode = 0;

				returnCode = Winscard.SCardEstablishContext((uint)
                    Winscard.SCARD_SCOPE_USER, 0, 0, out contextHandle_);
		
				if (WinscardReturnCodes.IsSuccessfulReturnCode(returnCode))
				{		
					ListReaders(readersList);
				}

				return readersList;
			}
		}

	

		/// <summary>
		/// Retrieve a list of smart card readers in the system.
		/// </summary>
		/// <param name="aReadersList">IList object that will contain reader names.</param>
		/// <returns>Number of readers in the specified list.</returns>
		public int ListReaders(System.Collections.IList aReadersList)
		{
			if (contextHandle_ == IntPtr.Zero)
				throw new InvalidOperationException();

			int numberOfReaders = 0;
			uint returnCode;
			string readersList = null;
			IntPtr pReaders = IntPtr.Zero;
		    // With SCARD_AUTOALLOCATE the API allocates the buffer, and nReaders comes back as its
		    // length in characters, terminators included.
		    uint nReaders = (uint)Winscard.SCARD_AUTOALLOCATE;
			returnCode = Winscard.SCardListReaders(contextHandle_, readersList, ref pReaders, ref nReaders);
			switch (returnCode)
			{
				case 0:
					readersList = Marshal.PtrToStringAuto(pReaders, (int)nReaders);
					numberOfReaders = _SplitMultiString(readersList, aReadersList);
					break;
				// With no readers, 0 is returned and the list is left untouched.
				case (uint)Winscard.WinscardReturnCode.SCARD_E_NO_READERS_AVAILABLE:
					break;
			}
			
			return numberOfReaders;
		}

		/// <summary>
		/// Splits a multi-string of reader names into the specified list.
		/// </summary>
		/// <returns>Number of readers in the specified list.</returns>
		private int _SplitMultiString(string msz, IList aList)
		{
			int numberOfReaders = 0;
			int next = 0;
			int begin = 0;
			// Walks null-separated names until an empty one. For example, "A\0BB\0\0" adds "A" and
			// "BB" and returns 2. The string must end with a double null.
			while (msz[begin] != 0)
			{
				for (next = begin; msz[next] != 0; next++);
				aList.Add(Convert.ToString(msz.Substring(begin, next - begin)));
				numberOfReaders++;
				begin = next + 1;
			}
			return numberOfReaders;
		}
	}
}
