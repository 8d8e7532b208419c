/*
 * Holds the calculator state machine and the host display document. It maps button names to
 * machine operations and renders the machine's state for display buttons. ButtonPress runs one
 * action and replaces the machine with a fresh one if that action throws. It then asks the host's
 * button type handler to update all display and memory-status buttons. DisplayDocument must be set
 * before ButtonPress, because the refresh goes through it.
 */
using System;
using LanriNia.Communicator.Utilities;
using VSCommunicatorLib;
using System.Diagnostics.CodeAnalysis;

namespace LanriNia.Communicator.Calculator
{
	/// <summary>
	/// Calculator display document, keeps (document) track on commands
	/// </summary>
	public class CalculatorDocument
	{
		/// <summary>
		/// Null until the plugin passes it in through SetDisplayDocument; ButtonPress dereferences
		/// it after every action.
		/// </summary>
		private VSCommunicatorLib.DisplayDocument _displayDocument;

		public VSCommunicatorLib.DisplayDocument DisplayDocument
		{
			get { return _displayDocument; }
			set { _displayDocument = value; }
		}
	
		#region Public methods

		/// <summary>
		/// Get the display String
		/// </summary>
		/// <returns></returns>
		public string DisplayString(CalculatorDisplayButtonType.CalculatorDisplayMethod method)
		{
             // Any method other than OneLine falls through to the three-line rendering.
             if (method == CalculatorDisplayButtonType.CalculatorDisplayMethod.OneLine)
             {
                 return _machine.Render();
             }

             return _machine.RenderTreeLines();
		}

		public string MemoryString
		{
			get { return _machine.RenderMemory(); }
		}

		/// <summary>
		/// Wake up this document and tell it that a button has been pressed.
		/// </summary>
		public void ButtonPress(string button)
		{
			try
			{
				DoAction(button);
			}
			catch (Exception exception)
			{
				// Reset
				_machine = null;
				// The failed machine's state is dropped, and the calculator starts again from a
				// new machine.
				_machine = new CalculatorMachine();

				// Show the user what's happened.
				ExceptionHandler.ShowException(exception);
			}

			// The refresh runs even after a failed action, so the buttons show the reset machine.
			IButtonTypeHandler buttonTypeHandler = _displayDocument.Application.Tools.ButtonTypeHandler;
			buttonTypeHandler.UpdateButtonsByType(CalculatorDisplayButtonType.ButtonTypeID);
			buttonTypeHandler.UpdateButtonsByType(MemoryStatusButtonType.ButtonTypeID);
		}
		#endregion
		#region Private Methods

		/// <summary>
		/// Button names are matched case-sensitively, and the first match returns; for example
		/// "bAdd" calls DoOperator with plus and "bEquals" calls DoEvaluate. An unknown name
		/// matches no branch and leaves the machine unchanged.
		/// </summary>
		private void DoAction(string button)
		{

			
			if (button == "b1")
			{
				_machine.DoDigit(1);
				return;	
			}

			if (button == "b2")
			{
				_machine.DoDigit(2);
				return;	
			}

			if (button == "b3")
			{
				_machine.DoDigit(3);
				return;	
			}

			if (button == "b4")
			{
				_machine.DoDigit(4);
				return;	
			}

			if (button == "b5")
			{
				_machine.DoDigit(5);
				return;	
			}

			if (button == "b6")
			{
				_machine.DoDigit(6);
				return;	
			}

			if (button == "b7")
			{
				_machine.DoDigit(7);
				return;	
			}

			if (button == "b8")
			{
				_machine.DoDigit(8);
				return;	
			}

			if (button == "b9")
			{
				_machine.DoDigit(9);
				return;	
			}

			if (button == "b0")
			{
				_machine.DoDigit(0);
				return;	
			}

			if (button == "bAdd")
			{
				_machine.DoOperator(OperatorString.OperatorType.plus);
				return;	
			}

			if (button == "bBack")
			{
				_machine.DoBack();
				return;	
			}

			if (button == "bC")
			{
				_machine.DoClearAll();
				return;	
			}

			if (button == "bCE")
			{
				_machine.DoClearCurrentToken();
				return;	
			}

			if (button == "bComma")
			{
				_machine.DoDecimal();
				return;	
			}

			if (button == "bDevide")
			{
				_machine.DoOperator(OperatorString.OperatorType.devide);
				return;	
			}

			if (button == "bMC")
			{
				_machine.DoMemoryClear();
				return;	
			}

			if (button == "bMPlus")
			{
				_machine.DoMemoryPlus();
				return;	
			}

			if (button == "bMR")
			{
				_machine.DoMemoryRecall();
				return;	
			}

			if (button == "bMS")
			{
				_machine.DoMemorySet();
				return;	
			}

			if (button == "bMultiply")
			{
				_machine.DoOperator(OperatorString.OperatorType.multiply);
				return;	
			}

			if (button == "bOneBy")
			{
				_machine.DoOneOver();
				return;	
			}

			if (button == "bPercent")
			{
				_machine.DoPercent();
				return;	
			}

			if (button == "bSign")
			{
				_machine.DoNegative();
				return;	
			}

			if (button == "bSqrt")
			{
				_machine.DoSqrt();
				return;	
			}

			if (button == "bSubstract")
			{
				_machine.DoOperator(OperatorString.OperatorType.minus);
				return;	
			}

			if (button == "bEquals")
			{
				_machine.DoEvaluate();
				return;	
			}
		}

		#endregion

		#region Private data members

		/// <summary>
		/// Created with the document and replaced only when an action throws in ButtonPress.
		/// </summary>
		private CalculatorMachine _machine = new CalculatorMachine();
		#endregion
	}
}
