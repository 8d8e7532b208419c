/*
 * Wraps a ring-type text such as VOICE or ALT VOICE/FAX in a reference type that compares by that
 * text. The constructor is private, so instances come only from the implicit string conversion.
 * The predefined static fields and any string converted later are therefore separate objects.
 * Equals, == and GetHashCode all work on the wrapped string, which lets a converted string match a
 * predefined field. The explicit conversion back to string returns the wrapped text unchanged.
 */
using System;

namespace LanriNia.Communicator.GSM.ATLib
{
    internal class CRingType
    {
        #region Ring Type Constants

        /// <summary>
        /// Each cast runs the implicit conversion below, so every field holds its own instance
        /// built from the literal.
        /// </summary>
        public static readonly CRingType ASYNC = (CRingType) "ASYNC";
        public static readonly CRingType SYNC = (CRingType) "SYNC";
        public static readonly CRingType REL_ASYNC = (CRingType) "REL ASYNC";
        public static readonly CRingType REL_SYNC = (CRingType) "REL SYNC";
        public static readonly CRingType FAX = (CRingType) "FAX";
        public static readonly CRingType VOICE = (CRingType) "VOICE";
        public static readonly CRingType VOICE_ASYNC = (CRingType) "VOICE/ASYNC";
        public static readonly CRingType VOICE_SYNC = (CRingType) "VOICE/SYNC";
        public static readonly CRingType VOICE_REL_ASYNC = (CRingType) "VOICE/REL ASYNC";
        public static readonly CRingType VOICE_REL_SYNC = (CRingType) "VOICE/REL SYNC";
        public static readonly CRingType ALT_VOICE_ASYNC = (CRingType) "ALT VOICE/ASYNC";
        public static readonly CRingType ALT_VOICE_SYNC = (CRingType) "ALT VOICE/SYNC";
        public static readonly CRingType ALT_VOICE_REL_ASYNC = (CRingType) "ALT VOICE/REL ASYNC";
        public static readonly CRingType ALT_VOICE_REL_SYNC = (CRingType) "ALT VOICE/REL SYNC";
        public static readonly CRingType ALT_ASYNC_VOICE = (CRingType) "ALT ASYNC/VOICE";
        public static readonly CRingType ALT_SYNC_VOICE = (CRingType) "ALT SYNC/VOICE";
        public static readonly CRingType ALT_REL_ASYNC_VOICE = (CRingType) "ALT REL ASYNC/VOICE";
        public static readonly CRingType ALT_REL_SYNC_VOICE = (CRingType) "ALT REL SYNC/VOICE";
        public static readonly CRingType ALT_VOICE_FAX = (CRingType) "ALT VOICE/FAX";
        public static readonly CRingType ALT_FAX_VOICE = (CRingType) "ALT FAX/VOICE";

        #endregion

        #region Construction
        /// <summary>
        /// Equality rests on this text. String equality is ordinal and case-sensitive, so "voice"
        /// does not equal VOICE.
        /// </summary>
        private string _ringType;

        private CRingType(string ringtype)
        {
            _ringType = ringtype;
        }
        #endregion

        #region Overrides

        public static explicit operator string (CRingType ringtype)
        {
            return ringtype._ringType;
        }

        public static implicit operator CRingType(string ringtype)
        {
            return new CRingType(ringtype);
        }
        
        
        public override bool Equals(object obj)
        {
            // If parameter is null return false.
            if (obj == null)
            {
                return false;
            }

            // If parameter cannot be cast to CRingType return false.
            CRingType p = obj as CRingType;
            // Casting to object makes this a plain reference test rather than a call to the
            // overloaded ==.
            if ((object)p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return _ringType == p._ringType;
        }

        public bool Equals(CRingType p)
        {
            // If parameter is null return false:
            if ((object)p == null)
            {
                return false;
            }

            // Return true if the fields match:
            return _ringType == p._ringType;
        }

        /// <summary>
        /// Hashes the wrapped text, so two instances that compare equal give the same hash code.
        /// </summary>
        public override int GetHashCode()
        {
            return _ringType.GetHashCode();
        }

        /// <summary>
        /// Reference-equal operands, including two nulls, are equal, and a single null is not.
        /// Otherwise the wrapped strings are compared, so (CRingType)"FAX" == CRingType.FAX is true
        /// although the objects differ.
        /// </summary>
        public static bool operator ==(CRingType a, CRingType b)
        {
            // If both are null, or both are same instance, return true.
            if (ReferenceEquals(a, b))
            {
                return true;
            }
            if ((object)a == null || (object)b == null)
            {
                return false;
            }
            return (string) a == (string) b;
        }

        public static bool operator !=(CRingType a, CRingType b)
        {
            return !(a == b);
        }

        #endregion
        
    }
}
