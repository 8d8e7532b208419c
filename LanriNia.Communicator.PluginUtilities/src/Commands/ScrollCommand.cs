/*
 * Adapts ParameterizedScrollCommand for commands that have a single list and no parameter.
 * GetParameter returns null, and each parameter-taking hook ignores its argument and forwards to a
 * parameterless abstract counterpart. Subclasses implement only the five parameterless members,
 * and the sealed overrides stop those forwards from being replaced further down.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.PluginUtilities.Commands
{
	public abstract class ScrollCommand<TDocumentType> : ParameterizedScrollCommand<TDocumentType, object>
	{
		protected ScrollCommand(string id, string name, string description, string groupName, string subGroupName) : base(id, name, description, groupName, subGroupName)
		{
		}

		protected sealed override object GetParameter(List<IProperty> properties)
		{
			// Execute passes this null to every hook, so the argument never carries information
			// here.
			return null;
		}

		protected sealed override string GetScrollViewButtonID(object parameter)
		{
			return GetScrollViewButtonID();
		}

		protected sealed override void SetScrollStatus(object parameter, int level)
		{
			SetScrollStatus(level);
		}

		protected sealed override int GetScrollStatus(object parameter)
		{
			return GetScrollStatus();
		}

		protected sealed override int GetTotalNumberOfElements(object parameter)
		{
			return GetTotalNumberOfElements();
		}

		protected sealed override void UpdateButtons(object parameter)
		{
			UpdateButtons();
		}

		protected abstract string GetScrollViewButtonID();

		protected abstract void SetScrollStatus(int level);

		protected abstract int GetScrollStatus();

		protected abstract int GetTotalNumberOfElements();

		protected abstract void UpdateButtons();
	}
}
