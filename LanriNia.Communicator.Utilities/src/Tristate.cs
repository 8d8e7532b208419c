namespace LanriNia.Communicator.Utilities
{
    /// <summary>
    /// A flag that is true, false or not set (Undefined). A value type: copies are independent,
    /// and the default value is Undefined.
    /// </summary>
    public struct Tristate
    {
        private enum State
        {
            Undefined = 0,
            False,
            True
        }

        private State _state;

        public static readonly Tristate Undefined = new Tristate();

        public static readonly Tristate True = new Tristate(true);

        public static readonly Tristate False = new Tristate(false);

        public Tristate(bool value)
        {
            _state = value ? State.True : State.False;
        }

        public Tristate(Tristate other)
        {
            _state = other._state;
        }

        public bool IsTrue
        {
            get { return _state == State.True; }
        }

        public bool IsUndefined
        {
            get { return _state == State.Undefined; }
        }

        /// <summary>
        /// Sets this flag to the given value.
        /// </summary>
        public void FromBool(bool value)
        {
            _state = value ? State.True : State.False;
        }

        public static bool operator ==(Tristate left, Tristate right)
        {
            return left._state == right._state;
        }

        public static bool operator !=(Tristate left, Tristate right)
        {
            return left._state != right._state;
        }

        public override bool Equals(object obj)
        {
            return obj is Tristate && ((Tristate)obj)._state == _state;
        }

        public override int GetHashCode()
        {
            return (int)_state;
        }

        public override string ToString()
        {
            return _state.ToString();
        }
    }
}
