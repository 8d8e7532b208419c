/*
 * Defines an internal exception for an aborted operation; the upload and download steps catch it
 * and mark the run cancelled.
 */
using System;

namespace LanriNia.Communicator.Email.Engine
{
    internal class OperationAbortedException : Exception
    {
        internal OperationAbortedException() { }
        
        internal OperationAbortedException(string message) : base (message) { }
        
        internal OperationAbortedException(string message, Exception innerException) : base(message, innerException) 
	{

	}
    }
}
