/*
 * Gives list buttons access to an IDisplayDocument. It reads the active page, looks up buttons by
 * id or the pressed button, refreshes every button of a type, and turns a button type's parameters
 * into IProperty values. Dispose only drops the document reference.
 */
using System;
using System.Collections.Generic;
using VSCommunicatorLib;

namespace LanriNia.Communicator.PluginBase.ListButton
{
    public sealed class PageServices : IPageServices, IDisposable
    {
        public PageServices(IDisplayDocument document)
        {
            _document = document;
        }

        public void Dispose()
        {
            _document = null;
        }

        public int GetHighestIndexOfButtonType(string id)
        {
            return ((IDisplay) _document.Display).ActivePage.GetHighestListIndexByType(id);
        }

        public void RefreshButtonType(string id)
        {
            _document.Application.Tools.ButtonTypeHandler.UpdateButtonsByType(id);
        }

        public IDisplayButton GetButtonFromId(int id)
        {
            return ((IDisplay) _document.Display).GetButtonFromID(id);
        }

        public IDisplayButton GetPressedButton()
        {
            return _document.PressedButton;
        }

        /// <summary>
        /// This is an iterator, so the page objects are read when the result is enumerated, not
        /// when the method is called. Objects that are not display buttons are skipped.
        /// </summary>
        public IEnumerable<IDisplayButton> GetActivePageButtons()
        {
            var pageObjects = ((IDisplay) _document.Display).ActivePage.DisplayObjects;
            for (var i = 0; i < pageObjects.Count(); i++)
            {
                var displayButton = pageObjects.GetAt(i) as IDisplayButton;
                if (displayButton != null)
                {
                    yield return displayButton;
                }
            }
        }

        public List<IProperty> GetButtonProperties(IDisplayButton button)
        {
            // Builds one PropertyClass per button type parameter, holding its name and value, in
            // parameter order.
            var properties = new List<IProperty>();
            for (var i = 0; i < button.ButtonType.ParameterCount; i++)
            {
                var parameter = button.ButtonType.GetAt(i);
                properties.Add(new PropertyClass(parameter.Name, parameter.Value));
            }
            return properties;
        }

        private IDisplayDocument _document;
    }
}
