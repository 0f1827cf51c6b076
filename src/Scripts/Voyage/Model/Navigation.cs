/*
 * Defines the four compass directions, with a lookup of each direction's opposite and a list of
 * all four. The list sets the order in which each obstacle's options are generated.
 */
using System.Collections.Generic;

namespace Game.Voyage.Model
{
    public enum Direction
    {
        North,
        East,
        South,
        West,
    }

    public class Navigation
    {
        public static Dictionary<Direction, Direction> OppositeDirections =
            new()
            {
                { Direction.North, Direction.South },
                { Direction.East, Direction.West },
                { Direction.South, Direction.North },
                { Direction.West, Direction.East },
            };

        public static List<Direction> AllDirections =
            new()
            {
                Direction.North,
                Direction.East,
                Direction.South,
                Direction.West,
            };
    }
}
