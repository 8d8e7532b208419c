/*
 * Base for the engine's state objects: each state overrides only the operations it allows, and
 * every other operation throws InvalidStateException. InitializeState and UnInitializeState log
 * the state name and then call the protected Initialize and UnInitialize hooks, which do nothing
 * unless a subclass overrides them. Dispose calls the overridable Dispose(bool), which is empty
 * here, and then suppresses finalization.
 */
using LanriNia.Communicator.GSM.BetulaEngine.GsmProvider;
using LanriNia.Communicator.GSMContracts;
using System.Windows.Forms;

namespace LanriNia.Communicator.GSM.BetulaEngine.BetulaEngineStates
{
	internal abstract class BetulaEngineState : System.IDisposable
	{
		#region Private Fields

		private readonly string _engineStateName;

		#endregion

		#region Properties

		/// <summary>
		/// Each concrete state reports the application state type it represents, such as Connected
		/// or Pairing.
		/// </summary>
		internal abstract GSMApplicationStateType GsmApplicationStateType { get; }

		#endregion

		#region Constructors

		protected BetulaEngineState( BetulaApplication application, IGsmProvider gsmProvider, string engineStateName )
		{
			Application = application;
			GsmProvider = gsmProvider;
			_engineStateName = engineStateName;
		}

		#endregion

		#region Protected Properties

		protected BetulaApplication Application { get; private set; }
		protected IGsmProvider GsmProvider { get; private set; }

		#endregion

		#region Public Methods

		public void Dispose( )
		{
			Dispose( true );
			System.GC.SuppressFinalize( this );
		}

		#endregion

		#region Internal Methods

		internal virtual void AnswerCall( )
		{
			throw new InvalidStateException();
		}

		internal virtual void ConnectToDevice( )
		{
			throw new InvalidStateException();
		}

		internal virtual void Disconnect( )
		{
			throw new InvalidStateException();
		}

		internal virtual void ForgetAllPairedDevices( )
		{
			throw new InvalidStateException();
		}

		internal virtual void HangUp( )
		{
			throw new InvalidStateException();
		}

		internal void InitializeState( )
		{
			// The log entry is written before the hook runs, so it appears even if the subclass's
			// Initialize throws.
			UpdateLog( "Initialize" );
			Initialize();
		}

		internal void UnInitializeState( )
		{
			UpdateLog( "UnInitialize" );
			UnInitialize();			
		}

		internal virtual void InitializeBetula( )
		{
			throw new InvalidStateException();
		}

		internal virtual void PlaceCall( string phoneNumber )
		{
			throw new InvalidStateException();
		}

		internal virtual void SearchForDevice( IWin32Window owner )
		{
			throw new InvalidStateException();
		}

		internal virtual void SendOutbox( MessageHandler messageHandler )
		{
			throw new InvalidStateException();
		}

		internal virtual int SynchronizeInbox( )
		{
			throw new InvalidStateException();
		}

		#endregion

		#region Protected Methods

		protected virtual void Initialize( )
		{}

		protected virtual void UnInitialize( )
		{}

		protected virtual void Dispose( bool disposing )
		{}

		#endregion

		#region Private Methods

		private void UpdateLog( string message )
		{
			// When no application was supplied, the state name is not logged and entering or
			// leaving the state still proceeds.
			if( Application != null )
				Application.UpdateLogHandler( _engineStateName, message );
		}

		#endregion
	}
}
