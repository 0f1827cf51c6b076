/*
 * Holds one turn's number, its start time and the options chosen for it, at most three.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Game.Voyage.Model
{
    public class Turn
    {
        private readonly Random _random = new();
        private List<Option> _options;
        private float _time;
        private int _turn;
        public int Number => _turn;
        public float Time => _time;
        public List<Option> Options => _options;

        public Turn(int turn, float time)
        {
            _turn = turn;
            _time = time;
        }

        public void PickRandomOptions(List<Option> options)
        {
            // The query is left lazy, so each query below reshuffles the eligible options on its
            // own.
            IOrderedEnumerable<Option> shuffled = options
                .Where(option => option.MinTurnNumber <= _turn)
                .OrderBy(_ => _random.Next());
            IEnumerable<Option> safe = shuffled.Where(option => !option.WillCollide).Take(1);
            IEnumerable<Option> unsafe_ = shuffled.Where(option => option.WillCollide).Take(2);
            // Takes at most one safe option and two colliding ones, then shuffles them together.
            // Fewer come out when the eligible pool lacks them.
            _options = safe.Concat(unsafe_).OrderBy(_ => _random.Next()).ToList();
        }

        /// <summary>
        /// Throws if the turn has no options.
        /// </summary>
        public Option GetRandomOption()
        {
            return _options.OrderBy(_ => _random.Next()).First();
        }
    }
}
