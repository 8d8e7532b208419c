using System;
using System.Collections.Generic;
using System.Windows.Forms;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.PluginUtilities.Displays;
using LanriNia.Communicator.VariablePlugin;
using VSCommunicatorLib;
using ScriptCommand = LanriNia.Communicator.PluginBase.ScriptCommand;

namespace LanriNia.Communicator.PluginHandler
{
	/// <summary>
	/// Summary description for ScriptExecutor.
	/// </summary>
	internal class ScriptExecutor
	{
		private List<IPluginCommand> _commands;
		private DisplayDocument _displayDocument;
		private readonly int _executorNumber;
		/// <summary>
		/// A command with this ID runs a macro in a nested executor instead of being handed to a
		/// plugin.
		/// </summary>
		public const string RunMacroActionID = "A1";
		public const string ExecutResultTrue="True";

		private readonly List<ScriptCommand> _executeCommands = new List<ScriptCommand>();
		private Random _random = new Random();

		public ScriptExecutor(ref List<IPluginCommand> commands, DisplayDocument displayDocument, int nExecutorNumber)
		{
			_commands = commands;
			_displayDocument = displayDocument;
			_executorNumber = nExecutorNumber;
		}

		#region Execute operations
		public void SetDisplayDocument(DisplayDocument displayDocument)
		{
			_displayDocument = displayDocument;
		}

		public void ClearExecuteScript()
		{
			_executeCommands.Clear();
		}

		public void AddCommand(string id)
		{
			_executeCommands.Add(new ScriptCommand(id));
		}

		public void AddCommandProperty(string name, string value)
		{
			if (_executeCommands.Count > 0)
			{
				ScriptCommand cmd = _executeCommands[_executeCommands.Count - 1];
				PropertyClass prop = new PropertyClass();
				prop.Name  = name;
				prop.Value = value;
				cmd.CommandProperties.Add(prop); 
			}
		}

		public void ExcecuteScript()
		{
			int index = 0;
			// Graph building and execution work on a copy of the list, so the node indexes match
			// the command list throughout the run.
			List<ScriptCommand> executeCommandsCopy = new List<ScriptCommand>(_executeCommands);
			List<ScriptCommandNode> graph = InitGraph(executeCommandsCopy);
			// A null graph is reported as an unknown command.
			if (graph != null)
			{
				// The first node runs only if the graph holds at least one node.
				// Each node returns the index of the next one, and -1 ends the script.
				index = graph.Count > 0 ? RunGraphNode(graph, index, executeCommandsCopy) : -1;
				while (index != -1)
				{
					index = RunGraphNode(graph, index, executeCommandsCopy);
				}
			}
			else
			{
				throw new InvalidOperationException(Properties.Resources.UnKnownCommand);
			}
		}

		/// <summary>
		/// Run the node in the graph
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="index"></param>
		/// <param name="executeCommandsCopy"></param>
		/// <returns></returns>
		private int RunGraphNode(List<ScriptCommandNode> graph, int index, List<ScriptCommand> executeCommandsCopy)
		{
			if (graph[index].ScriptCommand is RandomStartCommand)
			{
				return RunRandom(graph, index, executeCommandsCopy);
			}
			if (graph[index].ScriptCommand.ID.Equals(RunMacroActionID))
			{
				return RunMacro(graph, index, executeCommandsCopy);
			}
			
			return RunNonRandom(graph, index, executeCommandsCopy);
		}

		/// <summary>
		/// Run macro command.
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="index"></param>
		/// <param name="executeCommandsCopy"></param>
		/// <returns></returns>
		private int RunMacro(List<ScriptCommandNode> graph, int index, List<ScriptCommand> executeCommandsCopy)
		{
			// Recursion guard for macros that call themselves: each nested macro runs in a new
			// executor numbered one higher. Once the number reaches 1000, the message is shown and
			// this script stops.
			if (_executorNumber < 1000)
			{
				ScriptExecutor exec = new ScriptExecutor(ref _commands, _displayDocument, _executorNumber + 1);
				exec.ClearExecuteScript();

				// The macro name is the value of the first property of the macro command.
				string macroName = executeCommandsCopy[index].CommandProperties[0].Value;
				int count = _displayDocument.MacroCollection.GetMacroActionsCount(macroName);
				// A count of 0 runs nothing, and -1 means the macro is unknown. In both cases
				// execution continues with the next node.
				if (count > 0)
				{


					for (int i = 0; i < count; i++)
					{
						string actionName = _displayDocument.MacroCollection.GetMacroActionAt(macroName, i);
						exec.AddCommand(actionName);
						int parameterCount = _displayDocument.MacroCollection.GetMacroActionParameterCountAt(macroName, i);
						for (int j = 0; j < parameterCount; j++)
						{
							string paramName = _displayDocument.MacroCollection.GetMacroActionParameterNameAt(j, macroName, i);
							string paramValue =
								_displayDocument.MacroCollection.GetMacroActionParameterValueAt(j, macroName, i);
							exec.AddCommandProperty(paramName, paramValue);
						}
					}
					// The nested script runs to completion before this script continues.
					exec.ExcecuteScript();
				} else if(count == -1)
				{
					CommunicatorMessageBox.Show("", Properties.Resources.UnKnownMacro + ": " + macroName);
				}


				// Macro nodes do not branch.
				return graph[index].NextTrue;
			}
			else
			{
				CommunicatorMessageBox.Show("",Properties.Resources.ScriptInifiniteLoopError);
				return -1;
			}
		}

		/// <summary>
		/// Run a non-random command
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="index"></param>
		/// <param name="executeCommandsCopy"></param>
		/// <returns></returns>
		private int RunNonRandom(List<ScriptCommandNode> graph, int index, List<ScriptCommand> executeCommandsCopy)
		{
			graph[index].ScriptCommand.Execute(executeCommandsCopy[index].CommandProperties);
			// Only If and ElseIf branch. Their result is compared to "True" case-sensitively, and
			// anything else takes the false path.
			if (graph[index].ScriptCommand is VariablePluginIfCommand ||
				 graph[index].ScriptCommand is VariablePluginElseifCommand)
			{
				string executeResult = graph[index].ScriptCommand.ExecuteResult;
				if (executeResult.Equals(ScriptExecutor.ExecutResultTrue))
				{
					return graph[index].NextTrue;
				}
				else
				{
					return graph[index].NextFalse;
				}
			}
			else
				return graph[index].NextTrue;
		}

		/// <summary>
		/// Run random block
		/// </summary>
		/// <param name="graph"></param>
		/// <param name="index"></param>
		/// <param name="executeCommandsCopy"></param>
		/// <returns></returns>
		private int RunRandom(List<ScriptCommandNode> graph, int index, List<ScriptCommand> executeCommandsCopy)
		{
			int randomIndex = 0;
			// Find the random end command
			int i = 1;
			int nNumofNodes = 0; // Number of nodes inside random block
			// Precondition: a RandomEnd follows. ValidateRandom checks this before a script is
			// accepted.
			while (!(graph[index+i].ScriptCommand is RandomEndCommand))
			{
				i++;
				nNumofNodes++;
			}
			// Select the random node to execute
			if(nNumofNodes > 0)
			{
				// Next(1, n+1) returns 1..n, the offsets of the inner nodes. For Start, X, Y, End
				// at index 0: n = 2, so 1 or 2 is picked.
				randomIndex = _random.Next(1, nNumofNodes+1);
			}

			// Execute the random node
			if (graph[index+randomIndex].ScriptCommand.ID.Equals(RunMacroActionID))
			{
				RunMacro(graph, index+randomIndex, executeCommandsCopy);
			}
			else
			{
				graph[index+randomIndex].ScriptCommand.Execute(executeCommandsCopy[index+randomIndex].CommandProperties);
			}

			// Return followin node
			//index+nNumofNodes+1 is the index of randomEnd node: jump one node forward
			int nextIndex = index + nNumofNodes + 2;
			// For Start at 0 with two inner nodes, End is at 3 and execution resumes at 4, or ends
			// if 4 is past the graph.
			if (nextIndex >= graph.Count)
			{
				return -1; // End of sequence
			}
			else
			{
				return nextIndex;
			}
		}

		/// <summary>
		/// Init node list for execution.
		/// </summary>
		/// <returns></returns>
		private List<ScriptCommandNode> InitGraph(List<ScriptCommand>  executeCommandsCopy)
		{
			ScriptBuilder builder = new ScriptBuilder();
			List<IPluginCommand> scriptCommands = new List<IPluginCommand>();
			foreach(ScriptCommand cmd in executeCommandsCopy)
			{
				// An ID no plugin serves adds null, and the builder gets the list with that null
				// in place.
				scriptCommands.Add(GetCommand(cmd.ID));
			}
			return builder.BuildScript(scriptCommands);
		}

		/// <summary>
		/// Get command description from the plugin serving the command
		/// </summary>
		/// <param name="commandID"></param>
		/// <returns></returns>
		private IPluginCommand GetCommand(string commandID)
		{
			foreach(IPluginCommand cmd in _commands)
			{
				if (cmd.ID.Equals(commandID))
					return cmd;
			}
			return null;
		}
		#endregion
	}
}
