/*
 * Picks and plays the computer's move on its turn. MyTurn only records the game and starts a 500
 * ms Windows Forms timer, so the move is made later from the Tick handler rather than inside the
 * state-change notification. Play tries three searches in order: a line this player can complete
 * in one move, then a line the opponent can complete in one move, then any line with a free cell.
 * Each search and the final cell choice walk indexes shuffled by GetRandomIndexes, so ties are
 * broken at random.
 */
using System;
using System.Collections.Generic;

namespace LanriNia.Communicator.TicTacToe.Engine
{
    /// <summary>
    /// The computer player.
    /// </summary>
    public class ComputerPlayer : Player
    {
        /// <summary>
        /// Stays disabled except between MyTurn and the next Tick, so each turn gets at most one
        /// pending move.
        /// </summary>
        private System.Windows.Forms.Timer _startPlayTimer;
        /// <summary>
        /// Game waiting for a move; non-null means a move is already scheduled.
        /// </summary>
        private Game _game;

        public ComputerPlayer(string name, PlayerID id, int color)
            : base(name, id, color)
        {
            _startPlayTimer = new System.Windows.Forms.Timer();
            _startPlayTimer.Enabled = false;
            _startPlayTimer.Tick += new EventHandler(_startPlayTimer_Tick); 
        }

        private void _startPlayTimer_Tick(object sender, EventArgs e)
        {
            // Disabling first makes the timer fire once per turn.
            _startPlayTimer.Enabled = false;

            Play(_game);
            // Cleared only after Play, so any MyTurn raised while this move is being executed is
            // ignored by the guard in MyTurn.
            _game = null;
        }

        protected override void MyTurn(Game game)
        {
            // A second turn notification before the timer fires is dropped, not queued.
            if (_game != null)
                return;
            _game = game;
            // Interval is in milliseconds, so the move appears half a second after the turn
            // starts.
            _startPlayTimer.Interval = 500;
            _startPlayTimer.Enabled = true;
        }

        /// <summary>
        /// Plays a cell.
        /// </summary>
        /// <param name="game"></param>
        private void Play(Game game)
        {
            // Winning has priority over blocking: if both are possible, the winning line is taken.
            GoalLine goalLine = CanBeWonInOne(game);
            if (goalLine == null)
                goalLine = NeedsDefending(game);
            if (goalLine == null)
                goalLine = PickRandomGoalLine(game);

            PlayRandomFreePlaceInGoalLine(game, goalLine);
        }


        /// <summary>
        /// Returns a goal line which is threatend by the game other player.
        /// </summary>
        /// <param name="game"></param>
        /// <returns></returns>
        private GoalLine NeedsDefending(Game game)
        {
            /* Get random indexes */
            List<int> goalLineIndexes = GetRandomIndexes(game.Board.GoalLines.Count);

            for (int index = 0; index < goalLineIndexes.Count; index++)
            {
                GoalLine goalLine = game.Board.GoalLines[goalLineIndexes[index]];
                // Asks whether the opponent, found via GetOtherPlayer(this), could complete this
                // line with one more move.
                if (game.Board.GoalLineAcheivedIn(goalLine, game.GetOtherPlayer(this).PlayerID, 1))
                    return goalLine;
            }

            return null;
        }

        /// <summary>
        /// Returns a goal line which can be acheived in one.
        /// </summary>
        /// <param name="game"></param>
        /// <returns></returns>
        private GoalLine CanBeWonInOne(Game game)
        {
            /* Get random indexes */
            List<int> goalLineIndexes = GetRandomIndexes(game.Board.GoalLines.Count);
            
            for (int index = 0; index < goalLineIndexes.Count; index++)
            {
                GoalLine goalLine = game.Board.GoalLines[goalLineIndexes[index]];
                // Same test as NeedsDefending but for this player's own ID.
                if (game.Board.GoalLineAcheivedIn(goalLine, _playerID, 1))
                    return goalLine;
            }

            return null;
        }


        /// <summary>
        /// Returns a goal line with at least one free cell.
        /// </summary>
        /// <param name="game"></param>
        /// <returns></returns>
        private GoalLine PickRandomGoalLine(Game game)
        {
            /* Get random indexes */
            List<int> goalLineIndexes = GetRandomIndexes(game.Board.GoalLines.Count);

            for (int index = 0; index < goalLineIndexes.Count; index ++)
            {
                GoalLine goalLine = game.Board.GoalLines[goalLineIndexes[index]];
                // First line in shuffled order with at least one free cell is chosen, even if it
                // can no longer be won.
                if (game.Board.GoalLineHasFreeCell(goalLine))
                    return goalLine;
            }
            return null;
        }
        
        private List<int> GetRandomIndexes(int count)
        {
            // Starts as 0..count-1; for count 3 this is [0, 1, 2].
            List<int> result = new List<int>();
            for (int index = 0; index < count; index++)
                result.Add(index);

            try
            {
                Scrambler<int> scrambler = new Scrambler<int>();
            
                // Scrambler gives a random sign for any two distinct values, so sorting with it
                // shuffles the list, for example [0, 1, 2] may become [2, 0, 1].
                result.Sort(scrambler);
            }
            catch (Exception e)
            {
                // If the sort throws, the exception is written to the console and the list is
                // returned as it stands.
                Console.Out.WriteLine(e.ToString());
            }

            return result;
        }

        /// <summary>
        /// Plays a random free place in the board from the goal line.
        /// </summary>
        /// <param name="game"></param>
        /// <param name="goalLine"></param>
        private void PlayRandomFreePlaceInGoalLine(Game game, GoalLine goalLine)
        {
            /* Get random indexes */
            List<int> cellIndexes = GetRandomIndexes(goalLine.Length);

            /* Travers cells */
            for (int index = 0; index < cellIndexes.Count; index++)
            {
                // Cell position is start plus index times delta, for example start (0,2) with
                // delta (1,-1) and index 2 gives (2,0).
                int row = goalLine.GetRowValue(cellIndexes[index]);
                int coloumn = goalLine.GetColoumnValue(cellIndexes[index]);
                IGameCommand command;
                // Only empty cells are played; if every cell in the line is taken, no command runs
                // and the method returns without moving.
                if (game.Board.Cells[row, coloumn].IsEmpty())
                {
                    command = new PlayCommand(_playerID, row, coloumn);
                    // PlayCommand still checks bounds, state and occupancy itself, then advances
                    // the game state.
                    command.Execute(game);
                    return;
                }
            }
        }

      }
}
