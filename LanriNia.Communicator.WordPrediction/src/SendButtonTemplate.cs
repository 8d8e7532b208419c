/*
 * Defines a button template that uses the prediction button type and adds the send-predicted-text
 * command, listed under the prediction subgroup.
 */
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.WordPrediction.Properties;

namespace LanriNia.Communicator.WordPrediction
{
    class SendButtonTemplate : PluginButtonTemplate
    {
        internal SendButtonTemplate()
            : base(WPRes.SendTemplateName, WPRes.SendTemplateDescription, WPRes.SubGroupPrediction)
        {
            ScriptButtonType sbt = new ScriptButtonType();
            sbt.ID = PredictionButtonType.ButtonTypeID;
            this.ButtonType = sbt;

            ScriptCommand sc = new ScriptCommand();
            sc.ID = SendPredictedTextCommand.CommandID;
            this.Commands.Add(sc);
        }
    }
}
