/*
 * Base command that moves a list one level up or down, where a level is one screenful of
 * scroll-view buttons. Execute reads the direction and a parameter supplied by the subclass, then
 * moves the level by one, keeping it between 0 and the maximum level. UpdateButtons is called only
 * if the level actually changed. Subclasses provide, for each parameter, the current level, a
 * setter for it, the total element count, the button type ID and the refresh step. ShowDialog
 * saves only the direction.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Forms;
using LanriNia.Communicator.PluginUtilities.Properties;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginUtilities.Commands
{
	public abstract class ParameterizedScrollCommand<TDocumentType, TParameter> : PluginCommandClass<TDocumentType>
	{
		public const string PROP_SCROLL_DIRECTION = "Scroll Direction";

		protected ParameterizedScrollCommand(string id, string name, string description, string groupName, string subGroupName)
			: base(id, name, description, groupName, subGroupName)
		{
			HasDialog = true;
		}

		/// <summary>
		/// Sealed, so subclasses can change only the hooks, not this order of steps.
		/// </summary>
		public sealed override void Execute(System.Collections.Generic.List<IProperty> properties)
		{
			var scrollDirection = GetScrollDirection(properties);
			var parameter = GetParameter(properties);
			var updateButtons = false;

			// A stored code that is neither Up nor Down moves nothing and refreshes nothing.
			if (scrollDirection == ScrollDirection.Down)
			{
				updateButtons = ScrollDown(parameter);
			}
			else if (scrollDirection == ScrollDirection.Up)
			{
				updateButtons = ScrollUp(parameter);
			}

			if (updateButtons)
				UpdateButtons(parameter);
		}

		private ScrollDirection GetScrollDirection(List<IProperty> properties)
		{
			// If reading the property throws any exception, the direction stays Down.
			var scrollDirection = ScrollDirection.Down;//default

			try{
				scrollDirection = (ScrollDirection)GetPropertyValue(properties, PROP_SCROLL_DIRECTION, (int)ScrollDirection.Down);
			}
			catch (Exception) 
			{}

			return scrollDirection;
		}

		private bool ScrollDown(TParameter parameter)
		{
			// With a level of 2 and a maximum of 2, newLevel stays 2, so the method returns false
			// and nothing is set.
			var newLevel = Math.Min(GetScrollStatus(parameter) + 1, GetMaxScrollLevel(parameter));
			if (newLevel == GetScrollStatus(parameter))
				return false;
			SetScrollStatus(parameter, newLevel);
			return true;
		}

		private bool ScrollUp(TParameter parameter)
		{
			// Clamped at 0, so scrolling up from the first level changes nothing.
			var newLevel = Math.Max(0, GetScrollStatus(parameter) - 1);
			if (newLevel == GetScrollStatus(parameter))
				return false;
			SetScrollStatus(parameter, newLevel);
			return true;
		}

		private int GetMaxScrollLevel(TParameter parameter)
		{
			var scrollViewButtonCount = GetScrollViewButtonCount(parameter);
			var totalNumberOfElements = GetTotalNumberOfElements(parameter);

			// With no buttons or no elements, the maximum is 0, so ScrollDown never moves.
			if (scrollViewButtonCount <= 0 || totalNumberOfElements <= 0)
				return 0;

			// Example: with 25 elements and 10 buttons, (25 - 1) / 10 = 2, giving levels 0 to 2
			// that show items 1–10, 11–20 and 21–25. With 20 elements the result is 1, so there is
			// no empty last level.
			return (totalNumberOfElements - 1) / scrollViewButtonCount;
		}

		public override bool ShowDialog(System.Collections.Generic.List<IProperty> properties)
		{
			var scrollDialog = new VerticalScrollDirectionDialog(Name);

			try{
				scrollDialog.ScrollDirection = (ScrollDirection)GetPropertyValue(properties, PROP_SCROLL_DIRECTION, (int)ScrollDirection.Down); 
			}
			catch (Exception) 
			{}

			if (scrollDialog.ShowDialog() != System.Windows.Forms.DialogResult.OK)
				return false;


			// Clears the list, so any other entries are dropped and only the direction is kept.
			properties.Clear();
			properties.Add(new PropertyClass(PROP_SCROLL_DIRECTION, ((int)scrollDialog.ScrollDirection).ToString()));
			return true;


		}

		public override string GetDetails(System.Collections.Generic.List<IProperty> properties)
		{
			var scrollDirection = (ScrollDirection)GetPropertyValue(properties, PROP_SCROLL_DIRECTION, (int)ScrollDirection.Down);
			switch (scrollDirection)
			{
			case ScrollDirection.Up:
					return Resources.Up;

			case ScrollDirection.Down:
					return Resources.Down;
			}
			// A code that is neither Up nor Down shows as empty text.
			return string.Empty;
		}

		protected abstract TParameter GetParameter(List<IProperty> properties);

		protected abstract string GetScrollViewButtonID(TParameter parameter);
			

		protected virtual int GetScrollViewButtonCount(TParameter parameter)
		{
			Page activePage = Plugin.DisplayDocument.Display.ActivePage;
			if (activePage != null)
				return activePage.GetHighestListIndexByType(GetScrollViewButtonID(parameter)) + 1;
			return 0;
		}

		protected abstract void SetScrollStatus(TParameter parameter, int level);
		protected abstract int GetScrollStatus(TParameter parameter);

		protected abstract int GetTotalNumberOfElements(TParameter parameter);

		protected abstract void UpdateButtons(TParameter parameter);
	}
}
