// Stand-in for the TetrisRandomizer library's RandomBag: a history randomizer that keeps shapes
// from repeating too soon.
#region

using System;
using System.Collections.Generic;

#endregion

namespace TetrisRandomizer
{
    public class RandomBag
    {
        private readonly Random _random = new Random();
        private readonly List<int> _history = new List<int>();
        private readonly int _numShapes;
        private readonly int _historySize;
        private readonly int _numTries;

        /// <param name="numShapes">shapes are drawn from 0 to numShapes - 1</param>
        /// <param name="historySize">how many of the last shapes a draw tries to avoid (ShapeRandomizer: 4)</param>
        /// <param name="numTries">how many draws at most before the last one is kept (ShapeRandomizer: 6)</param>
        public RandomBag(int numShapes, int historySize, int numTries)
        {
            _numShapes = numShapes;
            _historySize = historySize;
            _numTries = numTries;
        }

        /// <summary>
        /// Remembers the shape as the latest, forgetting the oldest past the history size.
        /// </summary>
        public void AddShapeToHistory(int shape)
        {
            _history.Add(shape);
            if (_history.Count > _historySize)
            {
                _history.RemoveAt(0);
            }
        }

        /// <summary>
        /// Draws again while the shape is in the history, up to the number of tries, and remembers it.
        /// </summary>
        public int Next()
        {
            var shape = _random.Next(_numShapes);
            for (var i = 1; i < _numTries && _history.Contains(shape); i++)
            {
                shape = _random.Next(_numShapes);
            }
            AddShapeToHistory(shape);
            return shape;
        }
    }
}
