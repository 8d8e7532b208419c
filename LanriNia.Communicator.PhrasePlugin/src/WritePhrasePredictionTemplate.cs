/*
 * Builds a button template for phrase prediction that pairs the predicted-phrase button type with
 * the command that writes a predicted phrase. Both IDs come from constants on those classes rather
 * than from literals.
 */
using VSCommunicatorLib;
using LanriNia.Communicator.PluginBase;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;
using LanriNia.Communicator.PhrasePlugin.Properties;

namespace LanriNia.Communicator.PhrasePlugin
{
    /// <summary>
    /// Template for creating a phrase prediction button
    /// </summary>
    class WritePhrasePredictionTemplate : PluginButtonTemplate
    {
        internal WritePhrasePredictionTemplate()
            : base(
                PhraseRes.PredictedPhraseWriteButtonTemplateName,
                PhraseRes.PredictedPhraseWriteButtonTemplateDescription,
                PhraseRes.TemplateGroupPrediction)
        {
            ScriptButtonType type = new ScriptButtonType();
            // Taking the ID from PredictedPhraseButtonType keeps the template in step if that
            // constant changes.
            type.ID = PredictedPhraseButtonType.ButtonTypeID;
            base.ButtonType = type;

            ScriptCommand command = new ScriptCommand();
            // Links the template to WritePredictedPhraseCommand through that class's own constant.
            command.ID = WritePredictedPhraseCommand.CommandID;

            base.Commands.Add(command);
        }
    }
}
