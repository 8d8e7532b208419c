/*
 * Contact data exposed as IContact and exported for composition. It holds values only and does no
 * work beyond filling in defaults.
 */
using System;
using System.ComponentModel.Composition;
using LanriNia.Communicator.SkypeContracts;

namespace LanriNia.Communicator.SkypeEngine {
    [Export(typeof(IContact))]
    public class SkypeContact : IContact {
        #region Constructors

        public SkypeContact() {
            SetDefaultValues();
        }

        /// <summary>
        /// Unlike the parameterless constructor, this one skips SetDefaultValues, so Picture and
        /// StatusMessage stay null.
        /// </summary>
        public SkypeContact(string skypeName, string fullName) {
            SkypeName = skypeName;
            FullName = fullName;
        }

        #endregion

        #region IContact Members

        public string FullName { get; set; }
        public string SkypeName { get; set; }
        public string Picture { get; set; }
        public EngineOnlineStatus OnlineStatus { get; set; }
        public string StatusMessage { get; set; }
        public string Location { get; set; }
        public DateTime LastUpdated { get; set; }

        #endregion

        #region Private Methods

        /// <summary>
        /// Location is not set here, so it stays null after either constructor.
        /// </summary>
        private void SetDefaultValues() {
            SkypeName = string.Empty;
            FullName = string.Empty;
            Picture = string.Empty;
            StatusMessage = string.Empty;
            OnlineStatus = EngineOnlineStatus.Offline;
            LastUpdated = DateTime.MinValue;
        }

        #endregion
    }
}
