/*
 * Defines the scroll moves a command can store, and a base command that reads the chosen move and
 * number from its property list and hands them to a subclass. Execute reads ScrollType and
 * CustomNumber as integers, counts the scroll-view buttons on the active page, and calls
 * SetScrolling. Buttons are refreshed only when SetScrolling returns true and at least one such
 * button exists. ShowDialog and GetDetails read the same two properties. For specific, the stored
 * number is zero-based, while the dialog and the details text show it one-based.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginUtilities.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Commands
{
	/// <summary>
	/// Values are saved as their integer codes, so reordering the first seven members changes the
	/// meaning of saved properties. Each alias shares its target's code; for example, PageDown is
	/// 1, like pageDown.
	/// </summary>
	public enum ScrollType
	{
		pageUp,
		pageDown,
		toTop,
		toBottom,
		customUp,
		customDown,
		specific,

		// The same moves under the names the plug-ins use for them.
		fromTop = pageUp,
		fromBottom = pageDown,
		PageUp = pageUp,
		PageDown = pageDown,
		PAGE_UP = pageUp,
		PAGE_DOWN = pageDown,
		Top = toTop,
		GoToBeginning = toTop,
		ScrollToStart = toTop,
		Bottom = toBottom,
		GoToEnd = toBottom,
		ScrollToEnd = toBottom,
		MAX_POSITION = toBottom,
		CustomUp = customUp,
		ScrollUp = customUp,
		ScrollUpCustom = customUp,
		NAVIGATE_UP = customUp,
		CustomDown = customDown,
		ScrollDown = customDown,
		ScrollDownCustom = customDown,
		NAVIGATE_DOWN = customDown,
		ToSpecific = specific,
		GoTo = specific,
		ScrollToCustom = specific,
		CUSTOM = specific,

		// Requests that only hand a scroll manager a new list size: its scroll switch moves
		// nothing for them.
		All,
		/// <summary>
		/// All follows CUSTOM, which equals specific (6), so these members run from 7 to 14 with
		/// ListSize last. GetDetails returns "error" for any of them.
		/// </summary>
		ABSOLUTESCROLLLEVEL,
		reset,
		toClosest,
		toLocation,
		Absolute,
		scrollLast,
		ListSize
	};

	public abstract class DetailedScrollCommand<T> : PluginCommandClass<T>
	{
		public const string ScrollTypeProperty = "ScrollType";
		public const string CustomNumberProperty = "CustomNumber";

		/// <summary>
		/// When this list is not empty, UpdateButtons refreshes these button types instead of the
		/// scroll-view type.
		/// </summary>
		protected List<string> _idsToRefresh = new List<string>();

		public DetailedScrollCommand(string id, string name, string description, string groupName, string subGroupName)
			: base(id, name, description, groupName, subGroupName)
		{
			HasDialog = true;
		}

		public override void Execute(List<IProperty> properties)
		{
			ScrollType scrollType = GetScrollType(properties);
			int custom = GetCustom(properties);
			int scrollButtonCount = GetScrollViewButtonCount();

			// SetScrolling runs even when the count is 0, because it comes first in the condition.
			// Only the refresh is skipped.
			if (SetScrolling(scrollType, custom, scrollButtonCount) && scrollButtonCount > 0)
				UpdateButtons();
		}

		private ScrollType GetScrollType(List<IProperty> properties)
		{
			// With no stored value, the move is pageDown, whose code is 1.
			return (ScrollType)GetPropertyValue(properties, ScrollTypeProperty, (int)ScrollType.pageDown);
		}

		private int GetCustom(List<IProperty> properties)
		{
			return GetPropertyValue(properties, CustomNumberProperty, 0);
		}

		public override bool ShowDialog(List<IProperty> properties)
		{
			ScrollType scrollType = GetScrollType(properties);
			int custom = GetCustom(properties);
			// The dialog shows a one-based number, so a stored 0 appears as 1.
			if (scrollType == ScrollType.specific)
				custom++;

			DetailedVericalScrollDialog dvsd = new DetailedVericalScrollDialog(Name, scrollType, custom);

			if (dvsd.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return false;

			// Clears the whole list, so any properties other than these two are dropped.
			properties.Clear();
			properties.Add(new PropertyClass(ScrollTypeProperty, ((int)dvsd.ScrollType).ToString()));
			if (dvsd.ScrollType == ScrollType.specific)
			{
				// Converts the number back to zero-based; for example, 5 in the dialog is stored
				// as 4.
				int storedCustom = dvsd.Custom - 1;
				properties.Add(new PropertyClass(CustomNumberProperty, storedCustom.ToString()));
			}
			else
			{
				// For every move other than specific, the number is stored exactly as entered.
				properties.Add(new PropertyClass(CustomNumberProperty, dvsd.Custom.ToString()));
			}

			return true;
		}

		public override string GetDetails(List<IProperty> properties)
		{
			ScrollType scrollType;
			scrollType = GetScrollType(properties);
			int custom = GetCustom(properties);

			switch (scrollType)
			{
				case ScrollType.pageUp:
					return Resources.ScrollTypePageUp;

				case ScrollType.pageDown:
					return Resources.ScrollTypePageDown;

				case ScrollType.toTop:
					return Resources.ScrollTypeTop;

				case ScrollType.toBottom:
					return Resources.ScrollTypeBottom;

				case (ScrollType.customUp):
					return Resources.ScrollTypeCustomUp + " " + custom;

				case (ScrollType.customDown):
					return Resources.ScrollTypeCustomDown + " " + custom;

				case (ScrollType.specific):
					// A stored 4 is shown as "… 5", matching what the dialog displays.
					int shownCustom = custom + 1;
					return Resources.ScrollTypeSpecific + " " + shownCustom;
				default:
					return "error";
			}
		}

		protected abstract string GetScrollViewButtonID();

		protected virtual int GetScrollViewButtonCount()
		{
			Page activePage = Plugin.DisplayDocument.Display.ActivePage;
			// Treats the highest list index plus one as the button count; for example, a highest
			// index of 3 gives 4 buttons. With no active page, the count is 0.
			if (activePage != null)
				return activePage.GetHighestListIndexByType(GetScrollViewButtonID()) + 1;
			else
				return 0;
		}

		/// <summary>
		/// Applies the move to the subclass's list. Returning true asks Execute to refresh the
		/// buttons.
		/// </summary>
		protected abstract bool SetScrolling(ScrollType type, int custom, int buttonCount);

		protected virtual void UpdateButtons()
		{
			ButtonTypeHandler buttonTypeHandler = Plugin.DisplayDocument.Application.Tools.ButtonTypeHandler;
			if (_idsToRefresh.Count > 0)
			{
				foreach(string id in _idsToRefresh)
					buttonTypeHandler.UpdateButtonsByType(id);
			}
			else
			{
				buttonTypeHandler.UpdateButtonsByType(GetScrollViewButtonID());
			}

			// The window is redrawn after the button types are updated, so the new button contents
			// appear.
			Plugin.DisplayDocument.Application.Tools.Window.Refresh();
		}
	}
}
