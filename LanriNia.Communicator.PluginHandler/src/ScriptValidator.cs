/*
 * Checks a flat list of script commands for correctly nested IF/ELSEIF/ELSE/ENDIF blocks and
 * RANDOM start/end blocks, keeping a stack of open statements in each check. The IF check runs
 * first and the RANDOM check only when it passes, so a script with both kinds of error reports the
 * IF error. Commands are recognised only by comparing their IDs with the CommandID of the variable
 * and random command classes; any other ID is skipped.
 */
using System;
using System.Collections.Generic;
using LanriNia.Communicator.PluginBase;
using LanriNia.Communicator.VariablePlugin;

namespace LanriNia.Communicator.PluginHandler
{
  /// <summary>
  /// Checks for syntax errors in a script.
  /// </summary>
  public class ScriptValidator
  {
    /// <summary>
    /// Statements that should be balanced.
    /// </summary>
    public enum Statements
    {
      IF,
      ELSEIF,
      ELSE,
      ENDIF,
      RANDOM,
      ENDRANDOM
    }

    /// <summary>
    /// Validation result
    /// </summary>
    public enum ScriptValidateResult
    {
      /// <summary>
      /// Values keep their default numbering from 0 to 3, which is the integer
      /// ScriptEditor.ValidateScriptCommands returns.
      /// </summary>
      NO_ERROR,
      UNBALANCED_IF,
      UNBALANCED_RANDOM,
      IF_WITHIN_RANDOM,
    }

    /// <summary>
    /// Checks for syntax errors.
    /// </summary>
    /// <param name="_commandList">List of ScriptCommands</param>
    /// <returns>ScriptValidateResult</returns>
    public static ScriptValidateResult ValidateScript(List<ScriptCommand> _commandList)
    {
      ScriptValidateResult result;
      result = ValidateIf(_commandList);
      if (result == ScriptValidateResult.NO_ERROR)
        result = ValidateRandom(_commandList);

      return result;
    }

    /// <summary>
    /// Validate Random specific errors
    /// </summary>
    /// <param name="_commadList">List of ScriptCommands</param>
    /// <returns>ScriptValidateResult</returns>
    private static ScriptValidateResult ValidateRandom(List<ScriptCommand> _commadList)
    {
      // Tracks open RANDOM blocks; the IF structure has already been accepted by ValidateIf when
      // this runs.
      Stack<Statements> fUnbalancedBlocks = new Stack<Statements>();

      foreach (ScriptCommand cmd in _commadList)
      {
        if (cmd.ID.Equals(RandomStartCommand.CommandID))
        {
          fUnbalancedBlocks.Push(Statements.RANDOM);
        }
        else if (cmd.ID.Equals(RandomEndCommand.CommandID))
        {
          // An end is accepted only when exactly one RANDOM block is open, so an end with none
          // open, or one closing a RANDOM nested in another, yields UNBALANCED_RANDOM.
          if (fUnbalancedBlocks.Count == 1)
          {
            fUnbalancedBlocks.Pop();
          }
          else
          {
            return ScriptValidateResult.UNBALANCED_RANDOM;
          }
        }
        else if (cmd.ID.Equals(VariablePluginElseCommand.CommandID))
        {
          // Any if-family command while a RANDOM block is open yields IF_WITHIN_RANDOM; the
          // branches for ELSEIF, ENDIF and IF below apply the same rule.
          if (fUnbalancedBlocks.Count > 0)
          {
            return ScriptValidateResult.IF_WITHIN_RANDOM;
          }
        }
        else if (cmd.ID.Equals(VariablePluginElseifCommand.CommandID))
        {
          if (fUnbalancedBlocks.Count > 0)
          {
            return ScriptValidateResult.IF_WITHIN_RANDOM;
          }
        }
        else if (cmd.ID.Equals(VariablePluginEndIfCommand.CommandID))
        {
          if (fUnbalancedBlocks.Count > 0)
          {
            return ScriptValidateResult.IF_WITHIN_RANDOM;
          }
        }
        else if (cmd.ID.Equals(VariablePluginIfCommand.CommandID))
        {
          if (fUnbalancedBlocks.Count > 0)
            return ScriptValidateResult.IF_WITHIN_RANDOM;
        }
      }

      // A RANDOM block still open when the list ends is also unbalanced.
      if (fUnbalancedBlocks.Count == 0)
        return ScriptValidateResult.NO_ERROR;
      else
        return ScriptValidateResult.UNBALANCED_RANDOM;
    }

    /// <summary>
    /// Validate parenthesises 
    /// </summary>
    /// <param name="_commadList">ScriptCommands</param>
    /// <returns>ScriptValidateResult</returns>
    private static ScriptValidateResult ValidateIf(List<ScriptCommand> _commadList)
    {
      // The top of the stack records the last branch seen in the innermost open IF block, which
      // decides what may come next.
      Stack<Statements> fUnbalancedBrackets = new Stack<Statements>();

      foreach (ScriptCommand cmd in _commadList)
      {
        if (cmd.ID.Equals(VariablePluginIfCommand.CommandID))
        {
          fUnbalancedBrackets.Push(Statements.IF);
        }
        else if (cmd.ID.Equals(VariablePluginElseifCommand.CommandID))
        {
          // ELSEIF is allowed only right after IF or another ELSEIF of the same block; after ELSE,
          // or with no block open, the script is unbalanced.
          if (fUnbalancedBrackets.Count == 0)
          {
            return ScriptValidateResult.UNBALANCED_IF;
          }
          else if(!(fUnbalancedBrackets.Peek() == Statements.IF || fUnbalancedBrackets.Peek() == Statements.ELSEIF))
          {
            return ScriptValidateResult.UNBALANCED_IF;
          }
          else
          {
            // Replacing the top keeps the nesting depth while recording that an ELSEIF was the
            // last branch.
            fUnbalancedBrackets.Pop();
            fUnbalancedBrackets.Push(Statements.ELSEIF);
          }
        }
        else if (cmd.ID.Equals(VariablePluginElseCommand.CommandID))
        {
          if (fUnbalancedBrackets.Count == 0)
          {
            return ScriptValidateResult.UNBALANCED_IF;
          }
          else if (!(fUnbalancedBrackets.Peek() == Statements.IF || fUnbalancedBrackets.Peek() == Statements.ELSEIF))
          {
            return ScriptValidateResult.UNBALANCED_IF;
          }
          else
          {
            // With ELSE on top, a further ELSEIF or ELSE in the same block fails the checks above.
            fUnbalancedBrackets.Pop();
            fUnbalancedBrackets.Push(Statements.ELSE);
          }
        }
        else if (cmd.ID.Equals(VariablePluginEndIfCommand.CommandID))
        {
          if (fUnbalancedBrackets.Count == 0)
          {
            return ScriptValidateResult.UNBALANCED_IF;
          }
          // ENDIF closes the innermost block whatever branch it ended on; IF, ELSEIF, ELSE, ENDIF
          // leaves the stack as IF, ELSEIF, ELSE and then empty, giving NO_ERROR.
          fUnbalancedBrackets.Pop(); 
        }
      }

      // Any IF still open, such as one missing its ENDIF, makes the script unbalanced.
      if (fUnbalancedBrackets.Count == 0)
        return ScriptValidateResult.NO_ERROR;
      else
        return ScriptValidateResult.UNBALANCED_IF;
    }
  }
}
