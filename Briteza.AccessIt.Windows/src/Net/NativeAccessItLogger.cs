/*
 * Wraps a native logging callback, passed as a function pointer, in a managed delegate. With a
 * zero pointer, Log does nothing.
 */
using System;
using System.Runtime.InteropServices;

using Briteza.AccessIt;


namespace Briteza.AccessIt.Windows.Net
{
	public class NativeAccessItLogger : IAccessItLogger
	{
		private LogDelegate _LoggingFunction;

		public NativeAccessItLogger(IntPtr functionPtr)
		{
			if (functionPtr == IntPtr.Zero)
			{
				_LoggingFunction = null;
				return;
			}

			// The native function must match LogDelegate and take one string.
			_LoggingFunction = Marshal.GetDelegateForFunctionPointer(functionPtr, typeof(LogDelegate)) as LogDelegate;
		}

		public delegate void LogDelegate(string msg);

		public void Log(string message)
		{
			if (_LoggingFunction != null)
			{
				_LoggingFunction(message);
			}
		}
	}
}
