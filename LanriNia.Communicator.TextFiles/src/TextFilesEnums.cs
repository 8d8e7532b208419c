/*
 * Enumerations choosing the text-file sort key and a scroll direction.
 */
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.TextFiles
{
	public enum SortCategory
	{
		fileName,
		/// <summary>
		/// SortTextFiles sorts by modification date for this and any non-fileName value.
		/// </summary>
		modificationDate
	}
	
	public enum ScrollDirection 
	{ 
		Up, 
		Down, 
		Top 
	}
}
