/*
 * Builds a button template that gives each button made from it the prediction button type and a
 * single script command, which writes the predicted text.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities;
using LanriNia.Communicator.WordPrediction.Properties;

namespace LanriNia.Communicator.WordPrediction
{
    /// <summary>
    /// Template for creating word prediction write buttons
    /// </summary>
    class WriteButtonTemplate: PluginButtonTemplate
    {
        internal WriteButtonTemplate():base(WPRes.WriteTemplateName,WPRes.WriteTemplateDescription,WPRes.SubGroupPrediction)
        {
            ScriptButtonType _bt = new ScriptButtonType();
            _bt.ID = WordPrediction.PredictionButtonType.ButtonTypeID;

            this.ButtonType = _bt;

            ScriptCommand _writeCommand = new ScriptCommand();
            // This is the same command ID that the plugin's command conversion emits for
            // WordPrediction.WritePredictedText.
            _writeCommand.ID = "{4121E384-ACB1-47c0-8F63-2459B9FC4955}"; 
            this.Commands.Add(_writeCommand);
        }
    }

}
