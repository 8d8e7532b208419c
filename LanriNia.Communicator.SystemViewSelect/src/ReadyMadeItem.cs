/*
 * Wraps a PageSetInfo as a read-only list entry, exposing its path, name, icon path and
 * paper-based flag to the plugin's commands.
 */
using System.Diagnostics;
using VSCommunicatorLib;

namespace LanriNia.Communicator.SystemViewSelect
{
    public class ReadyMadeItem
    {
        private readonly PageSetInfo _pageSetInfo;

        internal ReadyMadeItem(PageSetInfo info)
        {
            this._pageSetInfo = info;
        }

        /// <summary>
        /// DebuggerStepThrough lets the debugger step over these pass-through getters.
        /// </summary>
        internal string Path { [DebuggerStepThrough] get { return this._pageSetInfo.Path; } }
        internal string Title { [DebuggerStepThrough] get { return this._pageSetInfo.Name; } }
        internal string ImagePath { [DebuggerStepThrough] get { return this._pageSetInfo.IconPath; } }
        internal bool IsPaperBased { [DebuggerStepThrough] get { return this._pageSetInfo.IsPaperBased; } }
    }
}
