/*
 * Tidies lists of page-set file paths that can exist in several file formats.
 * CleanSelectedPageSetCollection rewrites each entry of a host collection to the path the file
 * reference handler returns for it, then drops repeated paths.
 * CleanPageSetListOfLowerRankedFormats filters a plain array to the supported extensions. Where
 * one base name appears in several formats, it keeps only the highest ranked: .cddxml above .cddx
 * above .cdd.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VSCommunicatorLib;
using LanriNia.Communicator.Utilities.Files;

namespace LanriNia.Communicator.PluginUtilities
{
    public static class PageSetTypesTools
    {
        private const string CddExtension = ".cdd";
        private const string CddxExtension = ".cddx";
        private const string CddxmlExtension = ".cddxml";
        private const string SmdExtension = ".smd";

        public static void CleanSelectedPageSetCollection(ISelectedDisplaysCollection collection, IFileReferenceHandler fileReferenceHandler)
        {
            if (null == collection)
            {
                return;
            }

            // Entries are replaced in place, so the count stays fixed during this loop. Duplicates
            // that the replacement creates are removed afterwards.
            for (int index = 0; index < collection.Count; index++)
            {
                string pageSetPath = collection.GetAt(index);
                string siblingPath = fileReferenceHandler.FindSiblingPageSet(pageSetPath);
                if (pageSetPath != siblingPath)
                {
                    collection.SetAt(siblingPath, index);
                }
            }

            RemoveDuplicates(collection);
        }

        /// <summary>
        /// Works in array order on one result list: a lower format is skipped if a higher one is
        /// already in it, and a higher format removes a lower one already added. Sibling names are
        /// built by adding each extension to the name GetFullFileNameNoExt returns. With the flag
        /// false, .cddxml entries fail the extension filter and are dropped. .smd entries have no
        /// rank and are always kept.
        /// </summary>
        public static List<string> CleanPageSetListOfLowerRankedFormats(string[] pageSetList, bool useCddxmlOverAllOthers)
        {
            List<string> cleanedPageSetList = new List<string>();
            List<string> supportedExtenstions = SupportedExtensions(useCddxmlOverAllOthers);

            // Example: if the base name for "a.cdd" is "a", then ["a.cdd", "a.cddx", "b.cddxml",
            // "b.cdd"] with the flag set ends as ["a.cddx", "b.cddxml"]. a.cddx replaces a.cdd,
            // and b.cdd is skipped because b.cddxml is already present.
            foreach (string pageSet in pageSetList)
            {
                FileString pageSetFile = new FileString(pageSet);
                if (supportedExtenstions.Any(a => string.Equals(a, pageSetFile.GetExtension(), StringComparison.OrdinalIgnoreCase)))
                {
                    bool addToCleanedList = true;
                    string fileNameNoExtension = pageSetFile.GetFullFileNameNoExt();
                    string cddPageSet = fileNameNoExtension + CddExtension;
                    string cddxPageSet = fileNameNoExtension + CddxExtension;
                    string cddxmlPageSet = fileNameNoExtension + CddxmlExtension;

                    if (pageSetFile.GetExtension() == CddExtension)
                    {
                        // add only if cddx or cddxml-version is not present in collection
                        if (cleanedPageSetList.Contains(cddxPageSet) || cleanedPageSetList.Contains(cddxmlPageSet))
                        {
                            addToCleanedList = false;
                        }
                    }
                    else if (pageSetFile.GetExtension() == CddxExtension)
                    {
                        // add if cdd-version is in collection is there. Remove the cdd-version because cddx has higher ranking.
                        // or add unless if the cddxml-version is present in collection.
                        if (cleanedPageSetList.Contains(cddPageSet))
                        {
                            cleanedPageSetList.Remove(cddPageSet);
                        }
                        else if (cleanedPageSetList.Contains(cddxmlPageSet))
                        {
                            addToCleanedList = false;
                        }
                    }
                    else if (pageSetFile.GetExtension() == CddxmlExtension)
                    {
                        // add always but remove cdd/cddx versions if they are present in the collection.
                        if (cleanedPageSetList.Contains(cddPageSet))
                        {
                            // The list never holds both lower formats of one name, because adding
                            // .cddx removes .cdd and a later .cdd is skipped, so removing one of
                            // them is enough.
                            cleanedPageSetList.Remove(cddPageSet);
                        }
                        else if (cleanedPageSetList.Contains(cddxPageSet))
                        {
                            cleanedPageSetList.Remove(cddxPageSet);
                        }
                    }

                    if (addToCleanedList)
                    {
                        cleanedPageSetList.Add(pageSet);
                    }
                }
            }

            return cleanedPageSetList;
        }

        /// <summary>
        /// This list only feeds a membership test; the ranking comes from the branches in
        /// CleanPageSetListOfLowerRankedFormats, not from this order.
        /// </summary>
        private static List<string> SupportedExtensions(bool includeCddxml)
        {
            List<string> extensions = new List<string>();
            if (includeCddxml)
            {
                extensions.Add(CddxmlExtension);
            }
            extensions.Add(CddxExtension);
            extensions.Add(CddExtension);
            extensions.Add(SmdExtension);
            return extensions;
        }

        private static void RemoveDuplicates(ISelectedDisplaysCollection collection)
        {
            if (null == collection)
            {
                return;
            }

            List<string> metPageSetNames = new List<string>();

            // Walks from the end, so the last occurrence of a path is the one kept and each
            // removal only affects indices already visited. For example [A, B, A] becomes [B, A].
            // Matching is by exact string.
            for (int index = collection.Count - 1; index >= 0; index--)
            {
                string pageSetPath = collection.GetAt(index);
                if (metPageSetNames.Contains(pageSetPath))
                {
                    collection.Remove(index);
                }
                else
                {
                    metPageSetNames.Add(pageSetPath);
                }
            }
        }
    }
}
