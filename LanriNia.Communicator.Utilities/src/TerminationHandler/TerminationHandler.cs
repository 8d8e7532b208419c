/*
 * Delays application shutdown while code is inside marked sections. The COM-visible
 * TerminationHandler forwards every call to one process-wide TerminationHandlerSingleton. The
 * singleton keeps a nesting counter of open no-termination sections, a flag for a received
 * termination request and the window handle given with that request. When the counter falls to
 * zero and a request has been recorded, WM_CLOSE is posted to that handle. The shared fields are
 * not locked.
 */
#region Using Directives

using System;
using System.Runtime.InteropServices;

using LanriNia.Communicator.Utilities;

#endregion




namespace LanriNia.Communicator.Utilities.TerminationHandler
{
	/// <summary>
	/// Exposed to COM through ITerminationHandlerInterface. The class keeps no state of its own, so
	/// all instances act on the same singleton.
	/// </summary>
	[Guid("146D632B-290A-4E1E-AFF0-BE35D39CABFE")]
	[ClassInterface(ClassInterfaceType.AutoDispatch)]
	[ComDefaultInterface(typeof(ITerminationHandlerInterface))]
	[ComVisible(true)]
	[ProgId("LanriNia.Communicator.Utilities.TerminationHandler.ITerminationHandlerInterface")]
	public class TerminationHandler : ITerminationHandlerInterface
	{
		#region Methods 

		public void BeginNoTerminationSection()
		{
			TerminationHandlerSingleton.BeginNoTerminationSection();
		}


		public void EndNoTerminationSection()
		{
			TerminationHandlerSingleton.EndNoTerminationSection();
		}


		public bool CanTerminate()
		{
			return (TerminationHandlerSingleton.CanTerminate());
		}


		public bool ReceivedTerminationRequest()
		{
			return (TerminationHandlerSingleton.ReceivedTerminationRequest());
		}

		public void OnReceivedTerminateMessage(Int32 hWnd)
		{
			TerminationHandlerSingleton.OnReceivedTerminateMessage(hWnd);
		}
		#endregion
	}


	public class TerminationHandlerSingleton
	{
		#region Fields 

		private static TerminationHandlerSingleton _instance;

		/// <summary>
		/// Depth of open no-termination sections; CanTerminate is true only when this is 0.
		/// </summary>
		private Int32 _noTerminationCounter;

		private Boolean _hasReceivedTerminationRequest;

		private Int32 _hWnd;

		#endregion

		#region Constructors 

		/// <summary>
		/// 	Constructor
		/// </summary>
		private TerminationHandlerSingleton()
		{
			_noTerminationCounter = 0;
			_hasReceivedTerminationRequest = false;
			_hWnd = 0;
		}

		#endregion








		private static TerminationHandlerSingleton Instance
		{
			get
			{


				if (_instance == null)
					_instance = new TerminationHandlerSingleton();


				return _instance;
			}


		}



		public static void BeginNoTerminationSection()
		{
			TerminationHandlerSingleton.Instance._noTerminationCounter++;
		}


		public static void EndNoTerminationSection()
		{
			// Begin and End must be called in pairs. An extra End drives the counter below zero,
			// and CanTerminate then stays false until the count is back at 0.
			TerminationHandlerSingleton.Instance._noTerminationCounter--;

			// The close is posted only when the outermost section ends after a request arrived. A
			// request that arrives while no section is open posts nothing from this class.
			if (TerminationHandlerSingleton.Instance._hasReceivedTerminationRequest == true &&
			        TerminationHandlerSingleton.Instance._noTerminationCounter == 0)
			{
				//Post WM_CLOSE to the window that requested the termination.
				Utilities.Win32.User.PostMessage(new IntPtr(_instance._hWnd), Utilities.Win32.Constants.WM_CLOSE, 0, 0);
			}
		}


		public static Boolean CanTerminate()
		{
			return (TerminationHandlerSingleton.Instance._noTerminationCounter == 0);
		}


		public static Boolean ReceivedTerminationRequest()
		{
			return (TerminationHandlerSingleton.Instance._hasReceivedTerminationRequest);
		}

		public static void OnReceivedTerminateMessage(Int32 hWnd)
		{
			// Only the latest handle is kept. The flag is never cleared, so every later return of
			// the counter to 0 posts WM_CLOSE again.
			TerminationHandlerSingleton.Instance._hasReceivedTerminationRequest = true;
			TerminationHandlerSingleton.Instance._hWnd = hWnd;
		}
	}
}
