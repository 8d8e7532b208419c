/*
 * A MEF export attribute that also publishes `Dummy` and `Internal` as export metadata, because
 * `[MetadataAttribute]` turns its public properties into metadata. `IAccessabilityMetadata`
 * exposes the same two names, so it can serve as the metadata view. Each constructor forwards its
 * contract arguments to `ExportAttribute` and then sets `Dummy` false and `Internal` true.
 */
using System.Runtime.CompilerServices;

namespace LanriNia.Communicator.SkypeEngine.Utilities
{
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Composition;

    /// <summary>
    /// Metadate for accessability level of the exported object.
    /// </summary>
    [MetadataAttribute]
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class AccessabilityExportAttribute : ExportAttribute
    {
        public AccessabilityExportAttribute()
        {
            this.Dummy = false;
            this.Internal = true;
        }

        public AccessabilityExportAttribute(Type contractType)
            : base(contractType)
        {
            this.Dummy = false;
            this.Internal = true;
        }

        public AccessabilityExportAttribute(string contractName)
            : base(contractName)
        {
            this.Dummy = false;
            this.Internal = true;
        }

        public AccessabilityExportAttribute(string contractName, Type contractType)
            : base(contractName, contractType)
        {
            this.Dummy = false;
            this.Internal = true;
        }

        /// <summary>
        /// The starting values come from the constructors; `DefaultValue` only states the same
        /// ones. A class overrides them with named arguments, e.g. `Dummy = true`.
        /// </summary>
        [DefaultValue(false)]
        public bool Dummy { get; set; }

        [DefaultValue(true)]
        public bool Internal { get; set; }
    }
}
