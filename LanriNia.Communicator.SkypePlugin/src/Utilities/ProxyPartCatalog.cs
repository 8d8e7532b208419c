/*
 * Wraps another MEF catalog and filters the exports it offers to single-value imports. Parts come
 * straight from the wrapped catalog. ZeroOrMore imports go to the base matching and see every
 * matching export. Other imports drop any export whose Internal metadata reads as true.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Composition.Primitives;
using System.Linq;

namespace LanriNia.Communicator.SkypePlugin.Utilities
{
    /// <summary>
    /// Proxy part catalog. Imports other than ZeroOrMore only get exports that are not marked as Internal
    /// </summary>
    public class ProxyPartCatalog : ComposablePartCatalog
    {
        private ComposablePartCatalog _catalog;

        public ProxyPartCatalog(ComposablePartCatalog catalog)
        {
            _catalog = catalog;
        }

        public override IQueryable<ComposablePartDefinition> Parts
        {
            get { return _catalog.Parts; }
        }

        public override IEnumerable<Tuple<ComposablePartDefinition, ExportDefinition>> GetExports(ImportDefinition importDef)
        {
            if (importDef.Cardinality == ImportCardinality.ZeroOrMore)
            {
                return base.GetExports(importDef);
            }

            // For ExactlyOne or ZeroOrOne imports, hiding internal exports can leave one match
            // where two would break the import's cardinality.
            var exports = new List<Tuple<ComposablePartDefinition, ExportDefinition>>();

            foreach (var def in Parts)
            {
                foreach (var exportDef in def.ExportDefinitions)
                {
                    if (importDef.IsConstraintSatisfiedBy(exportDef))
                    {
                        var definition = new Tuple<ComposablePartDefinition, ExportDefinition>(def, exportDef);

                        object obj;
                        exportDef.Metadata.TryGetValue("Internal", out obj);
                        bool isInternal = ToBool(obj);

                        if (!isInternal)
                        {
                            exports.Add(definition);
                        }
                    }
                }
            }

            return exports;
        }

        /// <summary>
        /// Missing metadata (null) means not internal. Otherwise the text form is parsed: a true
        /// value or the strings "True" and "true" give true. "1", "yes" or any unparsable text
        /// leave TryParse's false.
        /// </summary>
        protected static bool ToBool(object value)
        {
            if (value == null)
            {
                return false;
            }

            bool result;

            bool.TryParse(value.ToString(), out result);

            return result;
        }
    }
}
