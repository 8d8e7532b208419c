/*
 * Base class for a button that shows the scroll status of a paged list as first, last and total
 * element numbers. A subclass picks a parameter for each button and reports, for it, the
 * zero-based scroll page, the element total, and the ID of the button type that makes up the list.
 * The number visible per page is the count of buttons of that type on the active page.
 * UpdateButton fills %1%, %2% and %3% in the ScrollStatusText resource, while
 * UpdateButtonSetupView shows a fixed placeholder text instead.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Properties;
using VSCommunicatorLib;
using IProperty = LanriNia.Communicator.PluginBase.IProperty;

namespace LanriNia.Communicator.PluginUtilities.Displays
{
    public abstract class ParameterizedScrollStatusButtonTypeClass<TDocument, TParameter> : PluginButtonTypeClass<TDocument>
    {
        protected abstract string GetScrollViewButtonID(TParameter parameter);
        protected abstract int GetScrollStatus(TParameter parameter);
        protected abstract int GetTotalNumberOfElements(TParameter parameter);

        protected abstract TParameter GetParameter(DisplayButton button);

        protected ParameterizedScrollStatusButtonTypeClass(string id, string name, string description, string groupName, string subGrupName)
            : base(id, name, description, groupName, subGrupName)
        {
        }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            // GetParameter and OnBeforeUpdateButton run before the null check, so both must cope
            // with a null button.
            TParameter parameter = GetParameter(button);

            OnBeforeUpdateButton(parameter);

            if (button != null)
            {
                string text = Resources.ScrollStatusText;

                int total = GetTotalNumberOfElements(parameter);

                // A zero or negative total shows 0 in all three places instead of computing a view
                // position.
                if (total <= 0)
                {
                    text = text.Replace("%1%", "0");
                    text = text.Replace("%2%", "0");
                    text = text.Replace("%3%", "0");
                }
                else
                {
                    text = text.Replace("%1%", GetFirstElementInView(parameter).ToString());
                    text = text.Replace("%2%", GetLastElementInView(parameter).ToString());
                    text = text.Replace("%3%", total.ToString());
                }

                button.TextObject.Text = text;
            }
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
            DisplayButton button = Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);
            TParameter parameter = GetParameter(button);

            OnBeforeUpdateButton(parameter);

            if (button != null)
            {
                button.FixedSetupViewText = Resources.xyOFz;
                button.LockNormalText = true;
            }
        }

        private int GetFirstElementInView(TParameter parameter)
        {
            // Scroll status is a zero-based page number: with 5 list buttons and status 2, the
            // first element is 1 + 2 * 5 = 11.
            return (1 + (GetScrollStatus(parameter) * GetScrollViewButtonCount(parameter)));
        }

        private int GetLastElementInView(TParameter parameter)
        {
            // Clamped to the total on the last page: first 11, 5 buttons and total 13 gives
            // min(15, 13) = 13.
            return Math.Min(GetFirstElementInView(parameter) + GetScrollViewButtonCount(parameter) - 1, GetTotalNumberOfElements(parameter));
        }

        protected virtual int GetScrollViewButtonCount(TParameter parameter)
        {
            Page page = Plugin.DisplayDocument.Display.ActivePage;

            if (page != null)
            {
                // The highest list index is zero-based, so buttons indexed 0 to 4 give a count of
                // 5; with no active page the count is 0.
                return (page.GetHighestListIndexByType(GetScrollViewButtonID(parameter)) + 1);
            }

            return 0;
        }

        protected virtual void OnBeforeUpdateButton(TParameter parameter)
        {
        }
    }
}
