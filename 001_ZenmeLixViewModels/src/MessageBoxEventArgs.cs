/*
 * Carries a message box request from a view model to the view. The message, buttons and icon are
 * fixed at construction. Result is the only writable value, so the handler can report the user's
 * choice back to the code that raised the event.
 */
using System;
using System.Windows;

namespace ZenmeLix.ViewModels
{
	public sealed class MessageBoxEventArgs : EventArgs
	{
		MessageBoxResult result;
		String message;
		MessageBoxImage image;
		MessageBoxButton buttons;
		
		public MessageBoxEventArgs(String message, MessageBoxButton buttons, MessageBoxImage image)
		{
			this.message = message;
			this.buttons = buttons;
			this.image = image;
		}
		public MessageBoxButton Buttons
		{
			get { return this.buttons; }
		}
		public MessageBoxImage Image
		{
			get { return this.image; }
		}
		public String Message
		{
			get { return this.message; }
		}
		public MessageBoxResult Result
		{
			get { return this.result; }
			set { this.result = value; }
		}		
	}
}
