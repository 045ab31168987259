/*
 * Runs a grid search in the style of A* over an integer map, stepping north, east, south or west.
 * A neighbour cell is entered only if it holds 0. The constructor seeds the open list with the
 * start node. isReachable or CalculatePath then repeatedly take the cheapest open node, expand it
 * with nodeGen, move it to the closed list and re-sort. Both methods share the same open, closed
 * and current state, and nothing resets it, so each instance serves one search. CalculatePath
 * walks parent links back from the goal to fill the lists that the getters return.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Xna.Framework;

namespace RPG.Area.NPC
{
    /// <summary>
    /// Search node: one grid cell plus the parent link used to rebuild the path. cost counts the
    /// steps from the start, heuristicCost is the Manhattan distance to the goal, and totalCost is
    /// their sum, which orders the open list.
    /// </summary>
    public class coords
    {
        public Vector2 Coordinates;
        /// <summary>
        /// Points back toward the start. The start node's parent is a marker at (-1,-1) that ends
        /// every parent walk.
        /// </summary>
        public coords parent;
        public int cost = 0;
        /// <summary>
        /// Value read from the map for this cell. A neighbour with a nonzero value is never added
        /// to the open list.
        /// </summary>
        public int mapVal = 0;
        public int totalCost = 0;
        public int heuristicCost = 0;
        /// <summary>
        /// Letter set by nodeGen for the step that reached this node. The neighbour at Y+1 gets "S"
        /// and the one at Y-1 gets "N". The start node has none.
        /// </summary>
        public string Direction;
    }

    class CPathfinding
    {
        #region Initialize Variables
        /// <summary>
        /// After the constructor this is the caller's array itself, indexed [x, y], so it must be
        /// at least WIDTH by HEIGHT.
        /// </summary>
        int[,] map;
        /// <summary>
        /// Nodes waiting to be expanded. The list is re-sorted by totalCost after each expansion,
        /// so its first entry is the cheapest.
        /// </summary>
        List<coords> openList;
        /// <summary>
        /// Nodes already expanded. A neighbour on the same cell as any of them is never re-added.
        /// </summary>
        List<coords> closedList;
        List<coords> pathList;
        List<string> DirList;
        /// <summary>
        /// Public, so callers can also read it directly. CalculatePath replaces it with a reversed
        /// copy.
        /// </summary>
        public List<Vector2> CoordsList;


        /// <summary>
        /// Bounds for neighbour generation. The constructor overwrites these defaults with its
        /// width and height.
        /// </summary>
        int WIDTH = 100;
        int HEIGHT = 100;

        /// <summary>
        /// Scratch node used while walking parent links back from the goal.
        /// </summary>
        coords path = new coords();
        /// <summary>
        /// Node being expanded. nodeGen and Closed both read it, so it must be set before either is
        /// called.
        /// </summary>
        coords current = new coords();
        coords goal = new coords();
        coords root = new coords();

        /// <summary>
        /// Scratch references reused by nodeGen's scans of the open list (p) and the closed list
        /// (q).
        /// </summary>
        coords p = new coords();
        coords q = new coords();
        #endregion

        /// <summary>
        /// Start and Goal are tile coordinates. The int casts below drop any fractional part. The
        /// start node keeps cost 0.
        /// </summary>
        public CPathfinding(Vector2 Start, Vector2 Goal, int[,] MapCols, int width, int height)
        {
            WIDTH = width;
            HEIGHT = height;

            map = new int[WIDTH, HEIGHT];
            root = new coords();
            goal = new coords();
            path = new coords();
            current = new coords();

            openList = new List<coords>();
            closedList = new List<coords>();
            pathList = new List<coords>();
            DirList = new List<string>();
            CoordsList = new List<Vector2>();

            Random rand = new Random();

            // The array allocated above is replaced here, so the search reads MapCols directly.
            map = MapCols;
            root.Coordinates = Start;
            root.parent = new coords() { Coordinates = new Vector2(-1, -1) };
            goal.Coordinates = Goal;

            // Manhattan distance. For example, start (2,3) and goal (5,7) give 3 + 4 = 7.
            root.heuristicCost = Math.Abs((int)goal.Coordinates.X - (int)root.Coordinates.X) + Math.Abs((int)goal.Coordinates.Y - (int)root.Coordinates.Y);
            // The start cell's value is recorded but not tested, so the search can begin on a
            // nonzero cell.
            root.mapVal = map[(int)root.Coordinates.X, (int)root.Coordinates.Y];
            openList.Add(root);
        }
        #region Functions

        /// <summary>
        /// Adds the current node to the closed list
        /// </summary>
        public void Closed()
        {

            // temp ends up referring to current, so the closed list holds the same node object
            // that was just expanded.
            coords temp = new coords();
            temp = current;
            closedList.Add(temp);

        }

        /// <summary>
        /// Check to see if the path is reachable with this function
        /// </summary>
        /// <returns></returns>
        public bool isReachable() {

                // Each pass expands the cheapest open node. An empty open list means every
                // reachable cell was expanded without meeting the goal.
                while (openList.Count != 0)
                {

                    current = openList.First();

                    // The goal counts only when it reaches the front of the list, not when it is
                    // first generated, so a cheaper route found meanwhile can still replace it.
                    if (current.Coordinates == goal.Coordinates)
                    {
                        path = current;
                        // Walks parents until either coordinate is -1. Nothing is stored, and the
                        // goal node stays first in openList.
                        while (path.Coordinates.X != -1 && path.Coordinates.Y != -1)
                        {
                            path = path.parent;
                        }
                        return true;
                    }

                    // Expansion comes before removal, so nodeGen's scans still see current in
                    // openList. Afterwards current moves to the closed list.
                    nodeGen();
                    openList.RemoveAt(0);
                    Closed();

                    // OrderBy is a stable sort, so nodes with equal totalCost keep their insertion
                    // order. For one expansion that order is north, east, south, west.
                    openList = openList.OrderBy(i => i.totalCost).ToList<coords>();
                }
            return false;
        }

        /// <summary>
        /// Determines the path and sets it in the list.
        /// </summary>
        public void CalculatePath()
        {

            // Same loop as isReachable. Because the lists are shared, running this after
            // isReachable continues from where that search stopped.
            while (openList.Count != 0)
            {

                current = openList.First();

                if (current.Coordinates == goal.Coordinates)
                {
                    path = current;
                    // Collects nodes from the goal back to the start. pathList and DirList
                    // therefore run goal-first and include both the goal and the start, but not
                    // the marker.
                    while (path.Coordinates.X != -1 && path.Coordinates.Y != -1)
                    {
                        pathList.Add(path);
                        DirList.Add(path.Direction);
                        CoordsList.Add(path.Coordinates);
                        path = path.parent;
                    }
                    List<Vector2> rev = new List<Vector2>();
                    // The loop stops before index 0, which holds the goal. For example, collected
                    // [G, B, A, S] becomes [S, A, B].
                    for (int i = CoordsList.Count - 1; i > 0; i--)
                    {
                        rev.Add(CoordsList.ElementAt(i));
                    }

                    CoordsList = rev;

                    // Only the goal node is removed; the other open nodes stay in the list.
                    openList.RemoveAt(0);
                    return;
                }

                nodeGen();
                openList.RemoveAt(0);
                Closed();
                openList = openList.OrderBy(i => i.totalCost).ToList<coords>();
            }

        }

        /// <summary>
        /// This is where each node is determined and then added.
        /// </summary>
        public void nodeGen()
        {
            #region North, East, South, West Node

            // Each of the four blocks below applies the same steps to one neighbour: bound check,
            // scoring, a blocked-cell test, then comparison with the open and closed lists.
            coords North = new coords();
            coords East = new coords();
            coords South = new coords();
            coords West = new coords();

            // unavail is set by an open node on the same cell that is at least as cheap. available
            // is set by any closed node on the same cell. Either one keeps the neighbour out.
            int unavail = 0;
            int available = 0;

            // North Node generated, collected and insert in openList if possible
            North.Coordinates.X = current.Coordinates.X;
            North.Coordinates.Y = current.Coordinates.Y + 1;
            // Valid ranges are 0 to WIDTH-1 and 0 to HEIGHT-1. Out-of-range neighbours are skipped
            // before the map is indexed.
            if (North.Coordinates.X > -1 && North.Coordinates.X < WIDTH)
            {
                if (North.Coordinates.Y > -1 && North.Coordinates.Y < HEIGHT)
                {
                    North.heuristicCost = Math.Abs((int)goal.Coordinates.X - (int)North.Coordinates.X) + Math.Abs((int)goal.Coordinates.Y - (int)North.Coordinates.Y);
                    North.mapVal = map[(int)North.Coordinates.X, (int)North.Coordinates.Y];
                    // A step costs 1 plus the cell value. Since only 0-valued cells are added,
                    // cost equals the step count from the start.
                    North.cost = current.cost + North.mapVal + 1;
                    North.totalCost = North.heuristicCost + North.cost;
                    North.Direction = "S";
                    // Nonzero cells are treated as blocked.
                    if (North.mapVal == 0)
                    {
                        for (int i = 0; i != openList.Count; i++)
                        {
                            p = openList.ElementAt(i);

                            if (p.Coordinates.X == North.Coordinates.X && p.Coordinates.Y == North.Coordinates.Y)
                            {
                                // A costlier open entry for the same cell is removed and the scan
                                // stops, so the new node takes its place. For example, an old
                                // total of 9 gives way to a new 7. An entry that is not costlier
                                // sets unavail instead.
                                if (p.totalCost > North.totalCost)
                                {
                                    openList.Remove(p);
                                    break;
                                }
                                unavail = 1;
                            }
                        }

                        for (int i = 0; i != closedList.Count(); i++)
                        {
                            q = closedList.ElementAt(i);
                            if (q.Coordinates.X == North.Coordinates.X && q.Coordinates.Y == North.Coordinates.Y)
                            {
                                // Any match sets this flag, so a cell that was expanded once is
                                // never reopened, even by a cheaper route.
                                available = 1;
                                if (q.totalCost > North.totalCost)
                                {
                                    openList.Remove(q);
                                    break;
                                }
                                available = 1;
                            }
                        }
                        if (unavail != 1 && available != 1)
                        {
                            // The parent is set only on acceptance, so rejected neighbours never
                            // join the parent chain.
                            North.parent = current;
                            openList.Add(North);
                        }
                    }
                }
            }
            // Both flags are cleared so that one direction's result cannot block the next.
            unavail = 0;
            available = 0;
            // East neighbour at x + 1; same steps as the north block.
            East.Coordinates.X = current.Coordinates.X + 1;
            East.Coordinates.Y = current.Coordinates.Y;
            if (East.Coordinates.X > -1 && East.Coordinates.X < WIDTH)
            {
                if (East.Coordinates.Y > -1 && East.Coordinates.Y < HEIGHT)
                {
                    East.heuristicCost = Math.Abs((int)goal.Coordinates.X - (int)East.Coordinates.X) + Math.Abs((int)goal.Coordinates.Y - (int)East.Coordinates.Y);
                    East.mapVal = map[(int)East.Coordinates.X, (int)East.Coordinates.Y];
                    East.cost = current.cost + East.mapVal + 1;
                    East.totalCost = East.heuristicCost + East.cost;
                    East.Direction = "E";
                    if (East.mapVal == 0)
                    {
                        for (int i = 0; i != openList.Count; i++)
                        {
                            p = openList.ElementAt(i);

                            if (p.Coordinates.X == East.Coordinates.X && p.Coordinates.Y == East.Coordinates.Y)
                            {
                                if (p.totalCost > East.totalCost)
                                {
                                    openList.Remove(p);
                                    break;
                                }
                                unavail = 1;
                            }
                        }

                        for (int i = 0; i != closedList.Count(); i++)
                        {
                            q = closedList.ElementAt(i);
                            if (q.Coordinates.X == East.Coordinates.X && q.Coordinates.Y == East.Coordinates.Y)
                            {
                                available = 1;
                                if (q.totalCost > East.totalCost)
                                {
                                    openList.Remove(q);
                                    break;
                                }
                                available = 1;
                            }
                        }

                        if (unavail != 1 && available != 1)
                        {
                            East.parent = current;
                            openList.Add(East);
                        }
                    }
                }
            }
            unavail = 0;
            available = 0;
            South.Coordinates.X = current.Coordinates.X;
            // South neighbour at y - 1, stored with Direction "N".
            South.Coordinates.Y = current.Coordinates.Y - 1;
            if (South.Coordinates.X > -1 && South.Coordinates.X < WIDTH)
            {
                if (South.Coordinates.Y > -1 && South.Coordinates.Y < HEIGHT)
                {
                    South.heuristicCost = Math.Abs((int)goal.Coordinates.X - (int)South.Coordinates.X) + Math.Abs((int)goal.Coordinates.Y - (int)South.Coordinates.Y);
                    South.mapVal = map[(int)South.Coordinates.X, (int)South.Coordinates.Y];
                    South.cost = current.cost + South.mapVal + 1;
                    South.totalCost = South.heuristicCost + South.cost;
                    South.Direction = "N";
                    if (South.mapVal == 0)
                    {
                        for (int i = 0; i != openList.Count; i++)
                        {
                            p = openList.ElementAt(i);

                            if (p.Coordinates.X == South.Coordinates.X && p.Coordinates.Y == South.Coordinates.Y)
                            {
                                if (p.totalCost > South.totalCost)
                                {
                                    openList.Remove(p);
                                    break;
                                }
                                unavail = 1;
                            }
                        }
                        for (int i = 0; i != closedList.Count(); i++)
                        {
                            q = closedList.ElementAt(i);
                            if (q.Coordinates.X == South.Coordinates.X && q.Coordinates.Y == South.Coordinates.Y)
                            {
                                available = 1;
                                if (q.totalCost > South.totalCost)
                                {
                                    openList.Remove(q);
                                    break;
                                }
                                available = 1;
                            }
                        }

                        if (unavail != 1 && available != 1)
                        {
                            South.parent = current;
                            openList.Add(South);
                        }
                    }
                }
            }
            unavail = 0;
            available = 0;
            // West neighbour at x - 1, the last of the four.
            West.Coordinates.X = current.Coordinates.X - 1;
            West.Coordinates.Y = current.Coordinates.Y;
            if (West.Coordinates.X > -1 && West.Coordinates.X < WIDTH)
            {
                if (West.Coordinates.Y > -1 && West.Coordinates.Y < HEIGHT)
                {
                    West.heuristicCost = Math.Abs((int)goal.Coordinates.X - (int)West.Coordinates.X) + Math.Abs((int)goal.Coordinates.Y - (int)West.Coordinates.Y);
                    West.mapVal = map[(int)West.Coordinates.X, (int)West.Coordinates.Y];
                    West.cost = current.cost + West.mapVal + 1;
                    West.totalCost = West.heuristicCost + West.cost;
                    West.Direction = "W";
                    if (West.mapVal == 0)
                    {
                        for (int i = 0; i != openList.Count; i++)
                        {
                            p = openList.ElementAt(i);

                            if (p.Coordinates.X == West.Coordinates.X && p.Coordinates.Y == West.Coordinates.Y)
                            {
                                if (p.totalCost > West.totalCost)
                                {
                                    openList.Remove(p);
                                    break;
                                }
                                unavail = 1;
                            }
                        }

                        for (int i = 0; i != closedList.Count(); i++)
                        {
                            q = closedList.ElementAt(i);
                            if (q.Coordinates.X == West.Coordinates.X && q.Coordinates.Y == West.Coordinates.Y)
                            {
                                available = 1;
                                if (q.totalCost > West.totalCost)
                                {
                                    openList.Remove(q);
                                    break;
                                }
                                available = 1;
                            }
                        }

                        if (unavail != 1 && available != 1)
                        {
                            West.parent = current;
                            openList.Add(West);
                        }
                    }
                }
            }

            #endregion
        }
        #endregion


        #region Path List (Get and Set).          

        /// <summary>
        /// Gets the list of coords containing the path
        /// </summary>
        /// <returns></returns>
        public List<coords> getPathList()
        {
            // Goal-first order, including the goal. Empty until CalculatePath reaches the goal.
            return pathList;


        }

        public List<string> getPath()
        {
            // Same goal-first order as getPathList. The start node's entry is null because no
            // Direction is ever set for it.
            return DirList;
        }

        /// <summary>
        /// Get the path Coords
        /// </summary>
        /// <returns></returns>
        public List<Vector2> getPathCoords()
        {
            // Start-first coordinates from CalculatePath, ending one step before the goal.
            return CoordsList;
        }

        #endregion


    }
}
