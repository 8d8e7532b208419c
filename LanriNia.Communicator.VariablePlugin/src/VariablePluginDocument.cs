using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using LanriNia.Communicator.VariablePlugin.Properties;
using System.Resources;
using System.Globalization;

namespace LanriNia.Communicator.VariablePlugin
{
    /// <summary>
    /// One document instance is shared by every command of the plugin, so the variable list,
    /// display document and settings path here are common state for all of them.
    /// </summary>
    [PluginDocument("Variable Plugin Document")]
    public class VariablePluginDocument
    {
        //Attributes:
        private List<GlobaleVariable> _globaleVariables;
        private DisplayDocument _displayDocument;
        private IFormatProvider _formatProvider;
        private readonly VariableComparer _varComp;
        private readonly VariableAdjuster _varAdjuster;
        private String _settingsPath;

        #region Variables

        /// <summary>
        /// Sets up VariablePlugin
        /// </summary>
        public VariablePluginDocument()
        {
            _varComp = new VariableComparer(this);
            _varAdjuster = new VariableAdjuster(this);

            // Captured once at construction; numbers are formatted with the culture current at
            // that moment unless FormatProvider is set later.
            _formatProvider = CultureInfo.CurrentCulture;

            // The list stays null until first use so the saved variables are read from the user's
            // settings folder only after that folder is known.
            _globaleVariables = null; // NULL - SO WE CAN LOAD THE VAR'S THE FIRST TIME THEY ARE USED
            _displayDocument = null;
            _settingsPath = String.Empty;
        }

        /// <summary>
        /// list of variables containing all global and persistent variables
        /// </summary>
        public List<GlobaleVariable> GlobaleVariables
        {
            get { return _globaleVariables; }
            set { _globaleVariables = value; }
        }

        /// <summary>
        /// the DisplayDocument communicator uses it for the messagewindows etc.
        /// </summary>
        public DisplayDocument DisplayDocument
        {
            get { return _displayDocument; }
            set { _displayDocument = value; }
        }
        /// <summary>
        /// the Culture for number formats etc.
        /// </summary>
        public IFormatProvider FormatProvider
        {
            get { return _formatProvider; }
            set { _formatProvider = value; }
        }

        #endregion

        /// <summary>
        /// Set List to null when a User Logs in, List is loaded from file when first used
        /// </summary>
        public void EmptyGlobaleVariableList()
        {
            // Every public accessor checks for null and reloads from settings, so clearing here
            // makes the next access read the newly logged-in user's saved variables.
            _globaleVariables = null; // NULL - so that it will be loaded the first use
        }

        /// <summary>
        /// load variables from settings
        /// </summary>
        private void LoadSavedVariables()
        {
            // The settings directory must be set before the list is filled, otherwise the
            // persistent variables are read from the previous or default location.
            Settings.Default.SetDirectory(_settingsPath);
            InitGlobalVariableList();
            ReadPersistentVariables();
        }

        /// <summary>
        /// read persistent variables
        /// </summary>
        private void ReadPersistentVariables()
        {
            // Names and values are stored as two parallel lists matched by position;
            // VariableValues must hold at least as many entries as VariableNames.
            for (int teller = 0; teller < LanriNia.Communicator.VariablePlugin.Properties.Settings.Default.VariableNames.Count; teller++)
            {
                GlobaleVariable var = new GlobaleVariable();
                var.Name = LanriNia.Communicator.VariablePlugin.Properties.Settings.Default.VariableNames[teller];
                var.Value = LanriNia.Communicator.VariablePlugin.Properties.Settings.Default.VariableValues[teller];
                var.Persistent = true;
                _globaleVariables.Add(var);
            }
        }

        /// <summary>
        /// create new list for global variables or clear existing one
        /// </summary>
        private void InitGlobalVariableList()
        {
            // The list may already exist if LoadSavedVariables runs again, so it is cleared
            // instead of replaced to keep any outside references to it valid.
            if (_globaleVariables == null)
            {
                _globaleVariables = new List<GlobaleVariable>();
            }
            else
            {
                _globaleVariables.Clear();
            }  
        }

        public void SetSettingsDirectory()
        {
            // Needs DisplayDocument to be set before a user logs in; called from UserLoggedIn
            // after the list is emptied.
            _settingsPath = DisplayDocument.Application.ActiveUser.GetFolder(UserFolder.MyScripts);
        }

        /// <summary>
        /// The first argument is the variable name, the second is the value of the variable => the variable value will be adjusted depending
        /// on the adjust type.
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="adjType"></param>
        public void AdjustVariable(
            String name,
            String value,
            AdjustType adjType)
        {
                // Unknown names are ignored silently, and the list is not loaded first, so
                // GetGlobalVariable performs the lazy load.
                name = name.Trim();
                GlobaleVariable var1 = GetGlobalVariable(name);
                if (var1 != null)
                {
                    _varAdjuster.AdjustVariable(var1, value, adjType);
                    if (var1.Persistent)
                    {
                        // The settings file is rewritten only when a persistent variable changed;
                        // non-persistent values live only in memory.
                        SaveSettings();
                    }
                }
        }

        /// <summary>
        /// save all persistent variables
        /// </summary>
        private void SaveSettings()
        {
            if (GlobaleVariables != null)
            {
                // Both lists are cleared and rebuilt from scratch so they stay in step with the
                // in-memory list and removed or demoted variables drop out.
                Properties.Settings.Default.VariableNames.Clear();
                Properties.Settings.Default.VariableValues.Clear();
                SavePersistentVariables();
            }
        }

        /// <summary>
        /// save all persistent variables
        /// </summary>
        private void SavePersistentVariables()
        {
            foreach (GlobaleVariable var in GlobaleVariables)
            {
                if (var.Persistent)
                {
                    Properties.Settings.Default.VariableNames.Add(var.Name);
                    Properties.Settings.Default.VariableValues.Add(var.Value);
                }
            }
            Properties.Settings.Default.Save();
        }

        /// <summary>
        /// Compares two variables with the given compare type.
        /// 
        ///Var1 compareType Var2 
        /// </summary>
        /// <param name="var1"></param>
        /// <param name="var2"></param>
        /// <param name="compType"></param>
        /// <returns></returns>
        public Boolean CompareVariables(
            String var1,
            String var2,
            compareType compType)
        {
            return _varComp.Compare(var1, var2, compType);
        }

        #region GlobalVariableMethods

        /// <summary>
        /// adds the global variable only when it does not exist yet
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="persistent"></param>
        public void InitializeGlobalVariable(String name, String value, Boolean persistent)
        {
            if(_globaleVariables == null)
            {
                LoadSavedVariables();
            }

            // If the value is itself the name of an existing variable, that variable's current
            // value is copied instead of the literal text.
            if(VariableExcists(value) != -1)
            {
                value = GetGlobalVariable(value).Value;
            }
            // An existing variable is left untouched, including its value and persistence; use
            // AddGlobaleVariable to overwrite.
            if (VariableExcists(name) == -1)
            {
                _globaleVariables.Add(new GlobaleVariable(name, value, persistent));
                if(persistent)
                {
                    SaveSettings();
                }
            }
        }

        /// <summary>
        /// if you type in a variable as value it replaces it with the global variable vealue
        /// example of use:
        /// text = "next please"
        /// variable = text
        /// variable == "next please";
        /// </summary>
        /// <param name="name"></param>
        /// <param name="value"></param>
        /// <param name="persistent"></param>
        public void AddGlobaleVariable(String name, String value, Boolean persistent)
        {
            if (_globaleVariables == null)
            {
                LoadSavedVariables();
            }
            if (VariableExcists(value) != -1)
            {
                value = GetGlobalVariable(value).Value;
            }
            if (VariableExcists(name) == -1)
            {
                _globaleVariables.Add(new GlobaleVariable(name, value, persistent));
                if (persistent)
                {
                    SaveSettings();
                }
            }
            else
            {
                // Overwrites value and persistence. Turning persistence off still saves so the
                // variable is dropped from the saved lists.
                GlobaleVariable globVar = GetGlobalVariable(name);
                globVar.Value = value;
                Boolean wasPersistent = globVar.Persistent;
                globVar.Persistent = persistent;
                if (wasPersistent && !persistent)
                {
                    SaveSettings();
                    return;
                }
                if (persistent)
                {
                    SaveSettings();
                }
            }          
        }

        /// <summary>
        /// Get the global variable object
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public GlobaleVariable GetGlobalVariable(String name)
        {
            if (_globaleVariables == null)
            {
                LoadSavedVariables();
            }

            int teller = VariableExcists(name);

            if (teller != -1)
            {
                return _globaleVariables[teller];
            }
            return null;
        }

        /// <summary>
        /// Returns -1 when variable does not excists, else it returns the teller of the variable in the list
        /// </summary>
        /// <param name="name"></param>
        /// <returns></returns>
        public int VariableExcists(String name)
        {
            if (_globaleVariables == null)
            {
                LoadSavedVariables();
            }

            int teller = 0;
            foreach (GlobaleVariable var in _globaleVariables)
            {
                // Names match case-insensitively, so "Count" and "count" are the same variable;
                // the first match wins if duplicates exist.
                if (string.Compare(var.Name, name, true) == 0)
                {
                    return teller;
                }
                teller++;
            }
            return -1;
        }

        #endregion
    }
}
