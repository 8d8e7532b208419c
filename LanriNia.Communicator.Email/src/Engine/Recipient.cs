namespace LanriNia.Communicator.Email.Engine
{
	/// <summary>
	/// Pairs a display name with an address; both stay editable after construction.
	/// </summary>
	public class Recipient
	{
		/// <summary>
		/// Arguments are stored as given, with no validation of either value.
		/// </summary>
		internal Recipient(string name, string address)
		{
			_address = address;
			_name = name;
		}

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		/// <value>
		/// The name.
		/// </value>
		internal string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		/// <summary>
		/// Gets or sets the address.
		/// </summary>
		/// <value>
		/// The address.
		/// </value>
		internal string Address
		{
			get { return _address; }
			set { _address = value; }
		}

		private string _address;
		private string _name;

	}
}
