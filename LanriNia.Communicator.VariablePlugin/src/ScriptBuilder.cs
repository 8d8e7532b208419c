/*
 * Turns a flat command list into a branch table for if/elseif/else/endif blocks. BuildScript makes
 * one ScriptCommandNode per command. Each node's NextTrue and NextFalse hold command indices, with
 * -1 meaning no target. A stack of nested if indices skips inner blocks when looking for the
 * matching else, elseif or endif. FindENDIF finds the endif that closes a block, which is where a
 * finished branch continues.
 */
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;

namespace LanriNia.Communicator.VariablePlugin
{
    #region class ScriptBuilder
    public class ScriptBuilder
    {
        #region Fields
        /// <summary>
        /// Nodes are appended in command order, so on a fresh builder the node at position k
        /// describes command k.
        /// </summary>
        private readonly List<ScriptCommandNode> _script;
        #endregion

        #region constructor
        public ScriptBuilder()
        {
            _script = new List<ScriptCommandNode>();
        } 
        #endregion
        
        #region Script building
        /// <summary>
        /// Example: [0 if, 1 say, 2 else, 3 say, 4 endif]. Node 0 gets NextTrue 1 and NextFalse 2.
        /// Node 1 is followed by else, so it jumps to endif 4. Nodes 2 and 3 continue to 3 and 4.
        /// Node 4 is last and keeps -1.
        /// </summary>
        public List<ScriptCommandNode> BuildScript(List<IPluginCommand> commadList)
        {
            Stack<int> stack = new Stack<int>();
            for (int i = 0; i < commadList.Count; i++)
            {

                IPluginCommand scriptCommand = commadList[i];
                // A null entry abandons the build and returns null instead of a partial script.
                if (scriptCommand == null)
                    return null;
                if (IsIForELSEIF(scriptCommand))
                {
                    ScriptCommandNode scriptCommandNode = new ScriptCommandNode();
                    scriptCommandNode.ScriptCommand = scriptCommand;
                    // The true branch continues with the next command; an empty one (an else or
                    // elseif comes next) ends at the matching endif. An if or elseif at the end
                    // of the list has no target.
                    if (i < commadList.Count - 1)
                        scriptCommandNode.NextTrue = IsELSEorELSEIF(commadList[i + 1]) ? FindENDIF(commadList, i + 1) : i + 1;
                    else
                        scriptCommandNode.NextTrue = -1;
                    // Tracks nested ifs opened after position i; an else, elseif or endif inside
                    // them belongs to the inner block and is skipped.
                    stack.Clear();
                    for (int j = i + 1; j < commadList.Count; j++)
                    {
                        // With [0 if, 1 if, 2 else, 3 endif, 4 else], the scan from 0 pushes 1,
                        // ignores 2, pops at 3 and stops at 4, so NextFalse is 4.
                        if (commadList[j] is VariablePluginIfCommand)
                            stack.Push(j);
                        else if (commadList[j] is VariablePluginElseifCommand)
                        {
                            if (stack.Count == 0)
                            {
                                scriptCommandNode.NextFalse = j;
                                break;
                            }
                        }
                        else if (commadList[j] is VariablePluginElseCommand)
                        {
                            if (stack.Count == 0)
                            {
                                scriptCommandNode.NextFalse = j;
                                break;
                            }
                        }
                        else if (commadList[j] is VariablePluginEndIfCommand)
                        {
                            // An endif with open nested ifs closes the innermost one; at depth
                            // zero it closes this block and becomes the false target. If no target
                            // is found, NextFalse stays -1.
                            if (stack.Count > 0)
                                stack.Pop();
                            else if (stack.Count == 0)
                            {
                                scriptCommandNode.NextFalse = j;
                                break;
                            }
                        }
                    }
                    _script.Add(scriptCommandNode);
                }
                else
                {

                    ScriptCommandNode scriptCommandNode = new ScriptCommandNode();
                    scriptCommandNode.ScriptCommand = scriptCommand;
                    // A plain command, or an else or endif, has no false branch. When the next
                    // command is an else or elseif, the current branch has finished, so control
                    // skips to the closing endif. The last command keeps NextTrue at -1.
                    if (i < commadList.Count - 1)
                    {
                        if (IsELSEorELSEIF(commadList[i + 1]))
                            scriptCommandNode.NextTrue = FindENDIF(commadList, i + 1);
                        else
                            scriptCommandNode.NextTrue = i + 1;
                    }
                    _script.Add(scriptCommandNode);
                }
            }
            return _script;
        }
        #endregion
        
        #region private methods
        private static bool IsELSEorELSEIF(IPluginCommand command)
        {
            return (command is VariablePluginElseCommand) || (command is VariablePluginElseifCommand);
        }

        /// <summary>
        /// The index of the endif that closes the block open at start, or -1 when there is none.
        /// </summary>
        private static int FindENDIF(List<IPluginCommand> commadList, int start)
        {
            Stack<int> stack = new Stack<int>();
            // Each if seen after start raises the depth, and each endif either lowers it or, at
            // depth zero, is the answer.
            for (int j = start; j < commadList.Count; j++)
            {
                if(commadList[j] is VariablePluginIfCommand)
                    stack.Push(j);
                else if (commadList[j] is VariablePluginEndIfCommand)
                {
                    if (stack.Count == 0)
                        return j;
                    stack.Pop();
                }
            }
            return -1;
        }

        /// <summary>
        /// Only if and elseif get a false branch computed; else is handled like a plain command.
        /// </summary>
        private bool IsIForELSEIF(IPluginCommand command)
        {
            if (command is VariablePluginIfCommand)
                return true;
            else if (command is VariablePluginElseifCommand)
                return true;
            return false;
        } 
        #endregion
    }
    #endregion
}
