using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.Calculator.Properties;
#if PLUGIN
using VSCommunicatorLib;
#endif

namespace LanriNia.Communicator.Calculator
{
    class MemoryStatusButtonType : PluginButtonTypeClass<CalculatorDocument>
    {
        private const string VisibleWhenZeroProperty = "Visible";
        private CalculatorMemoryUserControl _userControl;
        public static string ButtonTypeID
        {
            get
            {
                return "{B1EB434E-FA7B-4230-AD06-D2E5A1F1B196}";
            }
        }

        public MemoryStatusButtonType()
            : base(ButtonTypeID, CalculatorResources.MemoryStatusButtonTypeName, CalculatorResources.MemoryStatusButtonTypeDescription, CalculatorResources.CalculatorButtonGroupName, CalculatorResources.SubMath)
        { }

        public override void UpdateButton(int buttonID, List<IProperty> properties)
        {
#if PLUGIN
            VSCommunicatorLib.DisplayButton Button = this.Document.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (Button != null)
            {
               Button.TextObject.Text = this.Document.MemoryString;

                if (!base.GetPropertyValue(properties, VisibleWhenZeroProperty, false))
                {
                    if (this.Document.MemoryString.Equals("") || this.Document.MemoryString.Equals("0"))
                    {
                        Button.Visible = false;
                   }
                    else
                        Button.Visible = true;
                }
                else
                    Button.Visible = true;
            }
#endif

        }

        public override ButtonPropertiesUserControl StartEdit(List<IProperty> properties)
        {
            if (this._userControl == null)
                this._userControl = new CalculatorMemoryUserControl();

            this._userControl.MemoryVisibleWhenZero = base.GetPropertyValue(properties, VisibleWhenZeroProperty, false);

            return this._userControl;
        }

        public override List<IProperty> StopEdit()
        {
            List<IProperty> returnValue = new List<IProperty>();

            if (this._userControl != null)
            {
                returnValue.Add(new PropertyClass(VisibleWhenZeroProperty, this._userControl.MemoryVisibleWhenZero.ToString()));
            }

            this._userControl = null;

            return returnValue;
        }

        public override void UpdateButtonSetupView(int buttonID, List<IProperty> properties)
        {
#if PLUGIN
            VSCommunicatorLib.DisplayButton Button = this.Plugin.DisplayDocument.Display.GetButtonFromID(buttonID);

            if (Button != null)
            {
                Button.LockNormalText = true;
                Button.FixedSetupViewText = CalculatorResources.CalcMemory;
            }
#endif
        }


    }
}
